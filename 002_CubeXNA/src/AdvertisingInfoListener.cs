/*
 * Declares the callback through which advertising identifier info is delivered, via
 * OnInfoReceived.
 */
using Android.App;
using Android.OS;
using Android.Preferences;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Google.Ads.Identifier;
using Java.Lang;

namespace CubeXNA
{
    public interface AdvertisingInfoListener
    {
        void OnInfoReceived(AdvertisingIdClient.Info info);
    }
}
