// Stand-in for the ad SDK's AdRegistration (Java side): the SDK's settings are the class's bag
// (setAppKey/getAppKey, setMRAIDPolicy/getMRAIDPolicy ...); getInstance(appKey, context) initialises
// the SDK, after which isInitialized() is true.
using System.Collections.Generic;
using AdSdkJava;

namespace com.amazon.device.ads
{
    public class AdRegistration : JavaBag
    {
        static readonly AdRegistration instance = new AdRegistration();

        static AdRegistration()
        {
            settings["AdProviders"] = new HashSet<object>();
        }

        AdRegistration() { }

        static Dictionary<string, object> settings => ClassBag(typeof(AdRegistration));

        internal static bool Initialized => settings.GetValueOrDefault("Initialized") is true;

        public static AdRegistration getInstance(string appKey, object context)
        {
            settings["AppKey"] = appKey;
            settings["Context"] = context;
            settings["Initialized"] = true;
            return instance;
        }

        public static void enableTesting(bool enable) => settings["TestMode"] = enable;

        public static void addProvider(object provider) => ((HashSet<object>)settings["AdProviders"]).Add(provider);

        public sealed class CMPFlavor : JavaEnum
        {
            public static readonly CMPFlavor ADMOB_CMP = new(), CMP_NOT_DEFINED = new(), GOOGLE_CMP = new(), MOPUB_CMP = new();
        }

        public sealed class ConsentStatus : JavaEnum
        {
            public static readonly ConsentStatus CONSENT_NOT_DEFINED = new(), EXPLICIT_NO = new(), EXPLICIT_YES = new(), UNKNOWN = new();
        }
    }
}
