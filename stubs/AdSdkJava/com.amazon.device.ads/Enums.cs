// Stand-in for the ad SDK's Java enums (the nested ones are in AdError and AdRegistration).
using AdSdkJava;

namespace com.amazon.device.ads
{
    public sealed class AdType : JavaEnum
    {
        public static readonly AdType DISPLAY = new(), INTERSTITIAL = new(), VIDEO = new();
    }

    public sealed class DTBAdNetwork : JavaEnum
    {
        public static readonly DTBAdNetwork ADMOB = new(), AD_GENERATION = new(), GOOGLE_AD_MANAGER = new(), IRON_SOURCE = new(), MAX = new(), NIMBUS = new(), OTHER = new();
    }

    public sealed class DTBLogLevel : JavaEnum
    {
        public static readonly DTBLogLevel All = new(), Debug = new(), Error = new(), Fatal = new(), Info = new(), Off = new(), Trace = new(), Warn = new();
    }

    public sealed class DTBSlotType : JavaEnum
    {
        public static readonly DTBSlotType SLOT_300_250 = new(), SLOT_320_50 = new(), SLOT_728_90 = new(), SLOT_SMART = new();
    }

    public sealed class MRAIDPolicy : JavaEnum
    {
        public static readonly MRAIDPolicy AUTO_DETECT = new(), CUSTOM = new(), DFP = new(), NONE = new();
    }
}
