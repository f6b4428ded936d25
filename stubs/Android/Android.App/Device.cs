// Stand-in for the Android device itself: the console that shows everything but the game window,
// the UI thread's queue, and the stack of screens (dialogs, full-screen ads, permission requests)
// that take the typed answers. stubs/AndroidHost drives it.
using System;

namespace Android.App
{
    // Something on screen that answers typed lines ("0", "positive", "back", ...) before anything below it.
    public interface IDeviceScreen
    {
        // true when the screen took the line.
        bool OnCommand(string line);
    }

    public static partial class Device
    {
    }
}
