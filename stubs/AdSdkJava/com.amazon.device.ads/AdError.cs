// Stand-in for the ad SDK's AdError (Java side): why a bid request failed (getCode, getMessage, getAdLoader).
using AdSdkJava;

namespace com.amazon.device.ads
{
    public class AdError : JavaBag
    {
        public AdError(ErrorCode code, string message)
        {
            this["Code"] = code;
            this["Message"] = message;
        }

        public AdError(ErrorCode code, string message, DTBAdRequest adLoader) : this(code, message)
        {
            this["AdLoader"] = adLoader;
        }

        public sealed class ErrorCode : JavaEnum
        {
            public static readonly ErrorCode INTERNAL_ERROR = new(), REQUEST_ERROR = new(), NETWORK_ERROR = new(), NO_FILL = new(), NETWORK_TIMEOUT = new(), NO_ERROR = new();
        }
    }
}
