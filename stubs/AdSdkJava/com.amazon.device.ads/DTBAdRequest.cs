// Stand-in for the ad SDK's DTBAdRequest (Java side): a bid request for the sizes set on it. loadAd
// answers at once on the calling thread: onSuccess with a response for the request's sizes when the SDK
// is initialised and sizes were set, else onFailure with an AdError that says why.
using System.Collections.Generic;
using AdSdkJava;
using Java.Interop;

namespace com.amazon.device.ads
{
    public class DTBAdRequest : JavaBag
    {
        public DTBAdRequest() { }

        public void setSizes(object[] sizes) => this["AdSizes"] = new List<object>(sizes);

        public void loadAd(object callback)
        {
            var sizes = (List<object>)this["AdSizes"];
            if (!AdRegistration.Initialized)
                Fail(callback, AdError.ErrorCode.INTERNAL_ERROR, "The SDK is not initialised: AdRegistration.getInstance(appKey, context) was not called.");
            else if (sizes == null || sizes.Count == 0)
                Fail(callback, AdError.ErrorCode.REQUEST_ERROR, "The request has no ad sizes: setSizes was not called.");
            else
                JavaBridge.Call(callback, "onSuccess", "(Lcom/amazon/device/ads/DTBAdResponse;)V", new DTBAdResponse(this, sizes));
        }

        void Fail(object callback, AdError.ErrorCode code, string message)
            => JavaBridge.Call(callback, "onFailure", "(Lcom/amazon/device/ads/AdError;)V", new AdError(code, message, this));
    }
}
