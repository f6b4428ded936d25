// Stand-in for the ad SDK's AdProvider interface (Java side), as far as it is called: a provider's flavor,
// the bids it is told of (onBidRequested, onBidResponse) and those it takes (matches, takeOwnership).
using System.Collections.Generic;

namespace com.amazon.device.ads
{
    public interface AdProvider
    {
        string getFlavor();
        bool matches(string flavor, string proprietaryKey, DTBAdResponse response);
        void onBidRequested(Dictionary<object, object> bidParams);
        void onBidResponse(DTBAdResponse response);
        void takeOwnership(object container, DTBAdResponse response, DTBRendererObserver observer, DTBRenderer renderer, Dictionary<object, object> bidParams);
    }
}
