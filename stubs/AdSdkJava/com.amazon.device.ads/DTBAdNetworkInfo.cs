// Stand-in for the ad SDK's DTBAdNetworkInfo (Java side): the mediation network the app uses.
using AdSdkJava;

namespace com.amazon.device.ads
{
    public class DTBAdNetworkInfo : JavaBag
    {
        public DTBAdNetworkInfo(DTBAdNetwork network)
        {
            this["AdNetwork"] = network;
        }
    }
}
