// The ad SDK binding (001) through its public API, with the ad SDK's Java side stood in (stubs/AdSdkJava).
// The SDK's registration is static state, so every test sets what it reads.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.Runtime;
using Android.Views;
using Com.Amazon.Device.Ads;
using Xunit;
using JavaSide = com.amazon.device.ads;

namespace Ads.Tests
{
    // A bid callback as the game writes one: a Java.Lang.Object made in C#.
    class Callback : Java.Lang.Object, IDTBAdCallback
    {
        /// <summary>
        /// Set by OnSuccess, and Error by OnFailure. The tests read them as soon as the load call
        /// returns, so they rely on the callback having run by then.
        /// </summary>
        public DTBAdResponse Response;
        public AdError Error;

        /// <summary>
        /// A failed request leaves Response null and sets only Error, as the no-sizes request below
        /// shows.
        /// </summary>
        public void OnFailure(AdError adError) => Error = adError;
        public void OnSuccess(DTBAdResponse apsAd) => Response = apsAd;
    }

    // A provider written in C# (a mediation adapter in the app): it takes the bids of its flavor.
    class Provider(string flavor) : Java.Lang.Object, IAdProvider
    {
        /// <summary>
        /// Each field records what the SDK last handed this provider: BidParams from
        /// OnBidRequested, Told from OnBidResponse, Taken from TakeOwnership.
        /// </summary>
        public IDictionary<string, Java.Lang.Object> BidParams;
        public DTBAdResponse Told, Taken;

        public string Flavor => flavor;
        /// <summary>
        /// Returns no proprietary keys, so Matches decides by flavor alone.
        /// </summary>
        public string[] GetProprietaryKeys() => null;
        /// <summary>
        /// Ignores the key and the response: Distribute("distributed", ...) matches a
        /// Provider("distributed"), while "no-provider" matches none, so Distribute returns false.
        /// </summary>
        public bool Matches(string bidFlavor, string proprietaryKey, DTBAdResponse responseBuilder) => bidFlavor == flavor;
        public void OnBidRequested(IDictionary<string, Java.Lang.Object> bidParams) => BidParams = bidParams;
        public void OnBidResponse(DTBAdResponse responseBuilder) => Told = responseBuilder;

        /// <summary>
        /// Records the response it was given and reports a rendered banner back through the
        /// renderer, as an adapter does once it has drawn the ad.
        /// </summary>
        public void TakeOwnership(ViewGroup containerView, DTBAdResponse responseBuilder, DTBRendererObserver observer, DTBRenderer renderer, IDictionary<string, Java.Lang.Object> bidParams)
        {
            Taken = responseBuilder;
            renderer.OnCustomBannerSuccess(new View(new Android.Content.Context()));
        }
    }

    // A provider written in Java (as a mediation adapter would be).
    class JavaProvider : JavaSide.AdProvider
    {
        /// <summary>
        /// Java-side lowercase members. Registered through JavaSide.AdRegistration.addProvider, it
        /// reaches the C# AdProviders list only as a wrapper object, not as this instance.
        /// </summary>
        public string getFlavor() => "java-provider";
        public bool matches(string flavor, string proprietaryKey, JavaSide.DTBAdResponse response) => flavor == getFlavor();
        public void onBidRequested(Dictionary<object, object> bidParams) { }
        public void onBidResponse(JavaSide.DTBAdResponse response) { }
        public void takeOwnership(object container, JavaSide.DTBAdResponse response, JavaSide.DTBRendererObserver observer, JavaSide.DTBRenderer renderer, Dictionary<object, object> bidParams) { }
    }

    public class AdsTests
    {
        [Fact]
        public void Registration_initialises_the_sdk_and_keeps_its_configuration()
        {
            // GetInstance with a key and context is what later makes IsInitialized true and AppKey
            // read back "app-key".
            Assert.NotNull(AdRegistration.GetInstance("app-key", new Android.Content.Context()));
            AdRegistration.EnableLogging(true);
            AdRegistration.EnableLogging(true, DTBLogLevel.Debug);
            AdRegistration.UseGeoLocation(true);
            AdRegistration.AddCustomAttribute("kept", "1");
            AdRegistration.AddCustomAttribute("removed", "2");
            AdRegistration.RemoveCustomAttribute("removed");
            // ExplicitYes makes the status known; ResetNonIAB then returns it to unknown, which
            // the assertion further down checks.
            AdRegistration.SetConsentStatus(AdRegistration.ConsentStatus.ExplicitYes);
            Assert.False(AdRegistration.IsConsentStatusUnknown);
            AdRegistration.ResetNonIAB();
            // The same cache goes in under two keys and one key is removed, so only "kept" remains
            // in AdMobCacheData.
            var cache = new DTBCacheData("request-id", new DTBAdRequest());
            cache.AddResponse(new DTBAdResponse());
            AdRegistration.AddAdMobCache("kept", cache);
            AdRegistration.AddAdMobCache("removed", cache);
            AdRegistration.RemoveAdMobCache("removed");

            Assert.True(AdRegistration.IsInitialized);
            Assert.Equal("app-key", AdRegistration.AppKey);
            Assert.True(AdRegistration.IsLocationEnabled);
            Assert.Equal(new Dictionary<string, string> { ["kept"] = "1" }, AdRegistration.CustomDictionary);
            Assert.True(AdRegistration.IsConsentStatusUnknown);
            Assert.Same(cache, AdRegistration.GetAdMobCache("kept"));
            Assert.Equal(["kept"], AdRegistration.AdMobCacheData.Keys);
            // SetAdNetworkProperties returns the info object itself, so the chained getter reads
            // back the value just set.
            Assert.Equal("max", new DTBAdNetworkInfo(DTBAdNetwork.Max).SetAdNetworkProperties("mediation", "max").GetAdNetworkProperties("mediation"));
        }

        [Fact]
        public void A_bid_request_answers_through_its_callback()
        {
            AdRegistration.GetInstance("app-key", new Android.Content.Context());
            // Three sizes in this order: a 320x50 banner, a 320x480 video and an interstitial. The
            // lookups below depend on this order.
            var sizes = new DTBAdSize[] { new DTBAdSize(320, 50, "banner"), new DTBAdSize.DTBVideo(320, 480, "video"), new DTBAdSize.DTBInterstitialAdSize("interstitial") };
            var group = new AdRegistration.SlotGroup("slots");
            foreach (var size in sizes)
                group.AddSlot(size);
            AdRegistration.AddSlotGroup(group);
            var request = new DTBAdRequest();
            request.SetSlotGroup("slots");
            request.SetAutoRefresh(30);
            var bid = new Callback();
            request.LoadSmartBanner(bid);

            // Slot32050 finds the 320x50 banner; width 320 and height 480 finds the video. Asking
            // for 320x480 as Display finds nothing, because the only 320x480 size is a video.
            Assert.Same(sizes[0], AdRegistration.GetSlotGroup("slots").GetSizeBySlotType(DTBSlotType.Slot32050));
            Assert.Same(sizes[0], group.GetSizeByBannerType(null));
            Assert.Same(sizes[1], group.GetSizeByWidthAndHeight(320, 480));
            Assert.Null(group.GetSizeByWidthHeightType(320, 480, AdType.Display));
            // The response lists every size of the slot group in order and points back to the
            // request that loaded it; the price points of the banner equal the name given to that
            // size.
            Assert.Equal(sizes, bid.Response.DTBAds);
            Assert.Same(request, bid.Response.AdLoader);
            Assert.Equal("banner", bid.Response.GetPricePoints(sizes[0]));
            // A response rebuilt from its rendering bundle, copied or parsed from JSON keeps its
            // sizes, its count of 3 or its BidId.
            Assert.Equal(sizes, new DTBAdResponse(bid.Response.GetRenderingBundle(true, "label")).DTBAds);
            Assert.Equal(3, new DTBAdResponse(bid.Response).AdCount);
            Assert.Equal("bid", new DTBAdResponse("{\"BidId\": \"bid\"}").BidId);
            // SetAutoRefresh(30) is read back as RefreshDuration, and Stop sets it to 0.
            Assert.Equal(30, request.RefreshDuration);
            request.Stop();
            Assert.Equal(0, request.RefreshDuration);

            // A request with neither sizes nor a slot group fails through OnFailure with
            // RequestError and a "no ad sizes" message, and never sets Response.
            var noSizes = new Callback();
            new DTBAdRequest().LoadAd(noSizes);

            Assert.Null(noSizes.Response);
            Assert.Same(AdError.ErrorCode.RequestError, noSizes.Error.Code);
            Assert.Contains("no ad sizes", noSizes.Error.Message);
        }

        [Fact]
        public void Each_enum_has_its_constants_in_Values_and_ValueOf()
        {
            // Every Java.Lang.Enum subclass in the binding assembly, 8 in all. Each public static
            // property is one constant: Values must list every one of them, and ValueOf with the
            // Java name from RegisterAttribute must return that same instance.
            var enums = typeof(AdType).Assembly.GetTypes().Where(type => type.IsSubclassOf(typeof(Java.Lang.Enum))).ToList();
            Assert.Equal(8, enums.Count);
            foreach (var type in enums)
            {
                var constants = type.GetProperties(BindingFlags.Public | BindingFlags.Static);
                var values = ((Array)type.GetMethod("Values").Invoke(null, null)).Cast<object>().ToList();
                Assert.Equal(constants.Length, values.Count);
                foreach (var constant in constants)
                {
                    var value = constant.GetValue(null);
                    Assert.Contains(value, values);
                    Assert.Same(value, type.GetMethod("ValueOf").Invoke(null, new object[] { constant.GetCustomAttribute<RegisterAttribute>().Name }));
                }
            }
        }

        [Fact]
        public void Managed_objects_come_back_as_themselves_and_Java_ones_through_invokers()
        {
            var provider = new Provider("managed-provider");
            AdRegistration.AddProvider(provider);
            JavaSide.AdRegistration.addProvider(new JavaProvider());

            Assert.Contains(provider, AdRegistration.AdProviders);
            // Single with a filter, because AdProviders is shared static state to which other
            // tests add their own providers.
            var javaProvider = Assert.Single(AdRegistration.AdProviders, found => found.Flavor == "java-provider");
            Assert.Equal("IAdProviderInvoker", javaProvider.GetType().Name);
        }

        [Fact]
        public void A_bid_goes_to_the_registered_provider_that_matches_it()
        {
            AdRegistration.GetInstance("app-key", new Android.Content.Context());
            var provider = new Provider("distributed");
            AdRegistration.AddProvider(provider);
            var request = new DTBAdRequest();
            request.SetSizes(new DTBAdSize(320, 50, "banner"));
            request.PutCustomTarget("slot", "banner");
            var bid = new Callback();
            request.LoadAd(bid);
            var distributor = new EventDistributor();

            // OnBidRequested received the custom targets set on the request, and OnBidResponse
            // received the same response object that the callback got.
            Assert.Equal("banner", provider.BidParams["slot"].ToString());
            Assert.Same(bid.Response, provider.Told);
            // Distribute picks a provider by flavor. With no match it returns false; with a match
            // it returns true and hands the response to TakeOwnership.
            Assert.False(distributor.Distribute("no-provider", "key", null, bid.Response, new DTBRendererObserver(), null, null));
            Assert.True(distributor.Distribute("distributed", "key", null, bid.Response, new DTBRendererObserver(), null, null));
            Assert.Same(bid.Response, provider.Taken);
        }
    }
}
