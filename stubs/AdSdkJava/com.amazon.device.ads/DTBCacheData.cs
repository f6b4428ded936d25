// Stand-in for the ad SDK's DTBCacheData (Java side): a bid kept for later under its request's id
// (getRequestId); addResponse and updateResponse keep the response (getAdResponse) and when it came
// (getResponseTimeStamp, in milliseconds).
using System;
using AdSdkJava;

namespace com.amazon.device.ads
{
    public class DTBCacheData : JavaBag
    {
        public DTBCacheData(string requestId, DTBAdRequest adRequest)
        {
            this["RequestId"] = requestId;
            this["AdRequest"] = adRequest;
        }

        public void addResponse(DTBAdResponse response) => updateResponse(response);

        public void updateResponse(DTBAdResponse response)
        {
            this["AdResponse"] = response;
            this["ResponseTimeStamp"] = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
        }
    }
}
