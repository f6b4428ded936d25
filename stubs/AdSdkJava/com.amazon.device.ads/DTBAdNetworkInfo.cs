// Stand-in for the ad SDK's DTBAdNetworkInfo (Java side): the mediation network the app uses and the
// properties set for it (setAdNetworkProperties answers the same info, getAdNetworkProperties reads one).
using System.Collections.Generic;
using AdSdkJava;

namespace com.amazon.device.ads
{
    public class DTBAdNetworkInfo : JavaBag
    {
        readonly Dictionary<string, string> properties = new Dictionary<string, string>();

        public DTBAdNetworkInfo(DTBAdNetwork network)
        {
            this["AdNetwork"] = network;
        }

        public DTBAdNetworkInfo setAdNetworkProperties(string name, string value)
        {
            properties[name] = value;
            return this;
        }

        public string getAdNetworkProperties(string name) => properties.GetValueOrDefault(name);
    }
}
