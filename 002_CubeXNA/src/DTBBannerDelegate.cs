/*
 * Sends one Amazon banner bid request sized to the MAX banner format and reports the outcome to
 * Activity1.OnDTBBannerResponse with a tag. The tag is "amazon_ad_response" with the response, or
 * "amazon_ad_error" with the error. Every LoadAd call after the first skips the request and at
 * once reports an empty tag with null.
 */
using Android.App;
using Com.Amazon.Device.Ads;
using Com.Applovin.Mediation;
using Com.Applovin.Sdk;
using System;

namespace CubeXNA
{
    class DTBBannerDelegate : Java.Lang.Object, IDTBAdCallback
    {
        private bool isRequestSent = false;

        public void LoadAd()
        {
            if (isRequestSent)
            {
                Activity1.OnDTBBannerResponse("", null);
            }
            else
            {
                // The flag is set before the request goes out, so a second LoadAd never sends
                // another one, whether the first is still pending or has failed.
                isRequestSent = true;

                string slotUuid;
                MaxAdFormat adFormat;
                // Tablets get the leader format and its slot; phones get the standard banner.
                if (AppLovinSdkUtils.IsTablet(Application.Context))
                {
                    slotUuid = "YOUR_APS_LEADER_SLOT_UUID";
                    adFormat = MaxAdFormat.Leader;
                }
                else
                {
                    slotUuid = "YOUR_APS_BANNER_SLOT_UUID";
                    adFormat = MaxAdFormat.Banner;
                }

                var appLovinAdSize = adFormat.Size;
                // Width and height come from the MAX format chosen above, so the Amazon slot is
                // the same size as that format.
                var dtbAdSize = new DTBAdSize(appLovinAdSize.Width, appLovinAdSize.Height, slotUuid);

                var adRequest = new DTBAdRequest();
                adRequest.SetSizes(dtbAdSize);
                adRequest.LoadAd(this);
            }
        }

        public void OnFailure(AdError p0)
        {
            Activity1.OnDTBBannerResponse("amazon_ad_error", p0);
        }

        public void OnSuccess(DTBAdResponse p0)
        {
            Activity1.OnDTBBannerResponse("amazon_ad_response", p0);
        }
    }
}
