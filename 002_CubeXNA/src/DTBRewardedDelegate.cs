/*
 * Sends a single Amazon rewarded-video bid request for a 320×480 video slot. It passes the
 * response or the error to Activity1.OnDTBRewardedResponse, tagged "amazon_ad_response" or
 * "amazon_ad_error".
 */
using Com.Amazon.Device.Ads;

namespace CubeXNA
{
    class DTBRewardedDelegate : Java.Lang.Object, IDTBAdCallback
    {
        private bool isRequestSent = false;

        public void LoadAd()
        {
            // Repeat calls send nothing and report an empty tag with a null result, so the caller
            // gets a reply either way.
            if (isRequestSent)
            {
                Activity1.OnDTBRewardedResponse("", null);
            }
            else
            {
                isRequestSent = true;

                var slotUuid = "YOUR_APS_REWARDED_VIDEO_SLOT_UUID";

                var adRequest = new DTBAdRequest();
                var size = new DTBAdSize.DTBVideo(320, 480, slotUuid);
                adRequest.SetSizes(size);
                adRequest.LoadAd(this);
            }
        }

        public void OnFailure(AdError p0)
        {
            Activity1.OnDTBRewardedResponse("amazon_ad_error", p0);
        }

        public void OnSuccess(DTBAdResponse p0)
        {
            Activity1.OnDTBRewardedResponse("amazon_ad_response", p0);
        }
    }
}
