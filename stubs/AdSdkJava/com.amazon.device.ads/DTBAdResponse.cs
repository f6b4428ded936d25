// Stand-in for the ad SDK's DTBAdResponse (Java side): a bid for a request's sizes (getDTBAds,
// getAdCount, getAdLoader).
using System.Collections.Generic;
using AdSdkJava;

namespace com.amazon.device.ads
{
    public class DTBAdResponse : JavaBag
    {
        internal DTBAdResponse(DTBAdRequest request, List<object> sizes)
        {
            this["AdLoader"] = request;
            this["DTBAds"] = new List<object>(sizes);
            this["AdCount"] = sizes.Count;
        }
    }
}
