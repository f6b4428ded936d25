// Stand-in for the ad SDK's AdRegistration (Java side): the SDK's settings are the class's bag
// (setAppKey/getAppKey, setMRAIDPolicy/getMRAIDPolicy ...); getInstance(appKey, context) initialises
// the SDK, after which isInitialized() is true. Custom attributes, AdMob cache data and slot groups are
// kept by key (a slot group by its name); resetNonIAB forgets the consent set without IAB.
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
            settings["CustomDictionary"] = new Dictionary<object, object>();
            settings["AdMobCacheData"] = new Dictionary<object, object>();
            settings["SlotGroups"] = new Dictionary<object, object>();
        }

        AdRegistration() { }

        static Dictionary<string, object> settings => ClassBag(typeof(AdRegistration));

        static Dictionary<object, object> Map(string name) => (Dictionary<object, object>)settings[name];

        internal static bool Initialized => settings.GetValueOrDefault("Initialized") is true;

        internal static HashSet<object> Providers => (HashSet<object>)settings["AdProviders"];

        public static AdRegistration getInstance(string appKey, object context)
        {
            settings["AppKey"] = appKey;
            settings["Context"] = context;
            settings["Initialized"] = true;
            return instance;
        }

        public static void enableTesting(bool enable) => settings["TestMode"] = enable;

        public static void enableLogging(bool enable) => settings["Logging"] = enable;

        public static void enableLogging(bool enable, DTBLogLevel logLevel)
        {
            enableLogging(enable);
            settings["LogLevel"] = logLevel;
        }

        public static void useGeoLocation(bool enable) => settings["LocationEnabled"] = enable;

        public static void addCustomAttribute(string key, string value) => Map("CustomDictionary")[key] = value;

        public static void removeCustomAttribute(string key) => Map("CustomDictionary").Remove(key);

        public static void resetNonIAB()
        {
            settings.Remove("ConsentStatus");
            settings.Remove("CMPFlavor");
        }

        public static bool isConsentStatusUnknown() => (settings.GetValueOrDefault("ConsentStatus") ?? ConsentStatus.UNKNOWN) == ConsentStatus.UNKNOWN;

        public static void addProvider(object provider) => Providers.Add(provider);

        public static void addSlotGroup(SlotGroup group) => Map("SlotGroups")[group.Name] = group;

        public static SlotGroup getSlotGroup(string name) => (SlotGroup)Map("SlotGroups").GetValueOrDefault(name);

        public static void addAdMobCache(string key, DTBCacheData cacheData) => Map("AdMobCacheData")[key] = cacheData;

        public static DTBCacheData getAdMobCache(string key) => (DTBCacheData)Map("AdMobCacheData").GetValueOrDefault(key);

        public static void removeAdMobCache(string key) => Map("AdMobCacheData").Remove(key);

        // A named group of slots; a size in it is found by what it was made with.
        public class SlotGroup : JavaBag
        {
            internal readonly string Name;
            internal readonly List<DTBAdSize> Sizes = new List<DTBAdSize>();

            public SlotGroup(string name)
            {
                Name = name;
            }

            public void addSlot(DTBAdSize size) => Sizes.Add(size);

            public DTBAdSize getSizeByWidthAndHeight(int width, int height) => Sizes.Find(size => size.Is(width, height));

            public DTBAdSize getSizeByWidthHeightType(int width, int height, AdType type) => Sizes.Find(size => size.Is(width, height) && size.Type == type);

            // SLOT_<width>_<height> is the banner of that size; SLOT_SMART, the banner that fits the screen,
            // is the group's banner.
            public DTBAdSize getSizeBySlotType(DTBSlotType type)
            {
                var name = type.ToString().Split('_');
                return name.Length == 3 ? getSizeByWidthHeightType(int.Parse(name[1]), int.Parse(name[2]), AdType.DISPLAY) : getSizeByBannerType(null);
            }

            // The binding gives no way to have a banner type (DTBBannerType has no constants), so any stands
            // for the group's banner: its first display size.
            public DTBAdSize getSizeByBannerType(object type) => Sizes.Find(size => size.Type == AdType.DISPLAY);
        }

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
