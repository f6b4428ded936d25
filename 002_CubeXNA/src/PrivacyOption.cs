/*
 * Lists privacy menu entries; Count equals three, the number of real entries.
 */
using Android.App;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Util;
using Android.Widget;
using AndroidX.AppCompat.App;

namespace CubeXNA
{
    internal enum PrivacyOption
    {
        Policy,
        Consent,
        LDU,
        Count,
    }
}
