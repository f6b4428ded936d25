/*
 * A back-press callback that quits the game through Activity1 whenever it is enabled.
 */
using AndroidX.Activity;

namespace CubeXNA
{
    public class CustomOnBackPressed : OnBackPressedCallback
    {
        public CustomOnBackPressed(bool enabled) : base(enabled) { }

        public override void HandleOnBackPressed()
        {
            Activity1.Quit();
        }
    }
}
