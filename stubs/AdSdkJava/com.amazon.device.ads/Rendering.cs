// Stand-in for the ad SDK's rendering side (Java side): EventDistributor hands a bid to the first
// registered provider that matches it (matches, then takeOwnership) and answers whether one did; the
// DTBRenderer it hands along (a new one when it is given none) hears how the provider's custom banner
// went; DTBRendererObserver is only made and handed along.
using System.Collections.Generic;
using System.Linq;
using AdSdkJava;
using Java.Interop;

namespace com.amazon.device.ads
{
    public class EventDistributor : JavaBag
    {
        public bool distribute(string flavor, string proprietaryKey, object container, DTBAdResponse response, DTBRendererObserver observer, DTBRenderer renderer, Dictionary<object, object> bidParams)
        {
            var provider = AdRegistration.Providers.FirstOrDefault(candidate => (bool)JavaBridge.Call(candidate, "matches",
                "(Ljava/lang/String;Ljava/lang/String;Lcom/amazon/device/ads/DTBAdResponse;)Z", flavor, proprietaryKey, response));
            if (provider != null)
                JavaBridge.Call(provider, "takeOwnership",
                    "(Landroid/view/ViewGroup;Lcom/amazon/device/ads/DTBAdResponse;Lcom/amazon/device/ads/DTBRendererObserver;Lcom/amazon/device/ads/DTBRenderer;Ljava/util/Map;)V",
                    container, response, observer, renderer ?? new DTBRenderer(), bidParams);
            return provider != null;
        }
    }

    public class DTBRenderer : JavaBag
    {
        internal DTBRenderer() { }

        public void onCustomBannerSuccess(object view) => this["CustomBanner"] = view;

        public void onCustomBannerFailure(object view) => this["CustomBanner"] = null;
    }

    public class DTBRendererObserver : JavaBag { }
}
