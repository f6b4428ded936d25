/*
 * Fetches the device's advertising id info off the main thread through an AsyncTask. It hands the
 * result, or null on failure, to a listener on the main thread. Start it with Execute, passing a
 * Context.
 */
using Android.Content;
using Android.OS;
using System;

using Google.Ads.Identifier;

namespace CubeXNA
{
    public class AdvertisingInfo : AsyncTask<Context, int, AdvertisingIdClient.Info>
    {
        AdvertisingInfoListener advertisingInfoListener;

        public AdvertisingInfo(AdvertisingInfoListener advertisingInfoListener) {
            this.advertisingInfoListener = advertisingInfoListener;
        }

        protected override AdvertisingIdClient.Info RunInBackground(params Context[] @params)
        {
            try
            {
                // Only the first Context is used. An empty argument list throws, and the catch
                // turns that into a null result.
                return AdvertisingIdClient.GetAdvertisingIdInfo(@params[0]);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                return null;
            }
        }

        protected override void OnPostExecute(AdvertisingIdClient.Info info)
        {
            base.OnPostExecute(info);
            // The listener is called even when info is null, so it must handle a failed lookup.
            advertisingInfoListener.OnInfoReceived(info);
        }
    }
}
