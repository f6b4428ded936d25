// Stand-in for the ad SDK's DTBAdRequest (Java side): a bid request for the sizes set on it or those of
// the slot group it names, with its custom targets and refresh state (getRefreshDuration is 0 unless
// refresh is on and not paused). loadAd and loadSmartBanner answer at once on the calling thread: the
// registered providers hear of the bid and onSuccess gets a response for the sizes, or onFailure an
// AdError that says why.
using System.Collections.Generic;
using AdSdkJava;
using Java.Interop;

namespace com.amazon.device.ads
{
    public class DTBAdRequest : JavaBag
    {
        readonly Dictionary<object, object> customTargets = new Dictionary<object, object>();

        public DTBAdRequest() { }

        public void setSizes(object[] sizes) => this["AdSizes"] = new List<object>(sizes);

        public void setSlotGroup(string name) => this["SlotGroupName"] = name;

        public void putCustomTarget(string key, string value) => customTargets[key] = value;

        public void setAutoRefresh() => this["AutoRefresh"] = true;

        public void setAutoRefresh(int seconds)
        {
            this["RefreshSeconds"] = seconds;
            setAutoRefresh();
        }

        public void pauseAutoRefresh() => this["Paused"] = true;

        public void resumeAutoRefresh() => this["Paused"] = false;

        public void stop() => this["AutoRefresh"] = false;

        public int getRefreshDuration() => this["AutoRefresh"] is true && this["Paused"] is not true ? (int)(this["RefreshSeconds"] ?? 0) : 0;

        public void loadSmartBanner(object callback) => loadAd(callback);

        public void loadAd(object callback)
        {
            var group = (string)this["SlotGroupName"];
            IReadOnlyCollection<object> sizes = group == null ? (List<object>)this["AdSizes"] : AdRegistration.getSlotGroup(group)?.Sizes;
            if (!AdRegistration.Initialized)
                Fail(callback, AdError.ErrorCode.INTERNAL_ERROR, "The SDK is not initialised: AdRegistration.getInstance(appKey, context) was not called.");
            else if (sizes == null || sizes.Count == 0)
                Fail(callback, AdError.ErrorCode.REQUEST_ERROR, group == null ? "The request has no ad sizes: setSizes was not called."
                    : "The request's slot group " + group + " has no ad sizes: AdRegistration.addSlotGroup or addSlot was not called.");
            else
            {
                TellProviders("onBidRequested", "(Ljava/util/Map;)V", new Dictionary<object, object>(customTargets));
                var response = new DTBAdResponse(this, sizes);
                TellProviders("onBidResponse", "(Lcom/amazon/device/ads/DTBAdResponse;)V", response);
                JavaBridge.Call(callback, "onSuccess", "(Lcom/amazon/device/ads/DTBAdResponse;)V", response);
            }
        }

        static void TellProviders(string name, string signature, object argument)
        {
            foreach (var provider in AdRegistration.Providers)
                JavaBridge.Call(provider, name, signature, argument);
        }

        void Fail(object callback, AdError.ErrorCode code, string message)
            => JavaBridge.Call(callback, "onFailure", "(Lcom/amazon/device/ads/AdError;)V", new AdError(code, message, this));
    }
}
