/*
 * Lets the Back key close the new-app dialog: on key release it dismisses the dialog, undoes the
 * Game1.Pause increment made when the dialog opened, and consumes the event.
 */
using Android.App;
using Android.Content;
using Android.Views;
using CubeXNA;
using Java.Lang;
using static Android.App.ActionBar;

namespace CubeXNA
{
    class BackButtonNewAppDialogListener : Java.Lang.Object, IDialogInterfaceOnKeyListener
    {
        public bool OnKey(IDialogInterface dialog, Keycode keyCode, KeyEvent e)
        {
            if (keyCode == Keycode.Back && e.Action == KeyEventActions.Up)
            {
                dialog.Dismiss();
                Game1.Pause--;
                return true;
            }
            return false;
        }
    }
}
