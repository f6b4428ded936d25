/*
 * Requests an Amazon interstitial bid, trying the video slot and the display slot one after the
 * other in random order. It reports the first success, or the final failure, to
 * Activity1.OnDTBInterResponse. Only the first LoadAd sends requests; later calls report an empty
 * tag and null.
 */
using Com.Amazon.Device.Ads;
using System;
using System.Linq;

namespace CubeXNA
{
    class DTBInterDelegate : Java.Lang.Object, IDTBAdCallback
    {
        private bool isRequestSent = false;

        private DTBAdSize[] sizes = new DTBAdSize[]
        {
            new DTBAdSize.DTBVideo(320, 480, "YOUR_APS_INTERSTITIAL_VIDEO_SLOT_UUID"),
            new DTBAdSize.DTBInterstitialAdSize("YOUR_APS_INTERSTITIAL_SLOT_UUID"),
        };

        /// <summary>
        /// Index of the size being tried. It only grows, so once every size has failed the delegate
        /// never retries.
        /// </summary>
        private int sizeId;

        public void LoadAd()
        {
            if (isRequestSent)
            {
                Activity1.OnDTBInterResponse("", null);
            }
            else
            {
                isRequestSent = true;

                var random = new Random();
                // A coin flip picks which slot goes first: video half the time, display the other
                // half.
                if (random.Next(2) > 0)
                {
                    sizes = Enumerable.Reverse(sizes).ToArray();
                }

                LoadAdSize();
            }
        }

        private void LoadAdSize()
        {
            var adRequest = new DTBAdRequest();
            adRequest.SetSizes(sizes[sizeId]);
            adRequest.LoadAd(this);
        }

        public void OnFailure(AdError p0)
        {
            // Each failure moves on to the next size. With two sizes, the second failure is the
            // one reported, carrying that request's error.
            if (++sizeId < sizes.Length)
            {
                LoadAdSize();
            }
            else
            {
                Activity1.OnDTBInterResponse("amazon_ad_error", p0);
            }
        }

        public void OnSuccess(DTBAdResponse p0)
        {
            Activity1.OnDTBInterResponse("amazon_ad_response", p0);
        }
    }
}
