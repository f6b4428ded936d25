// The ad SDK binding (001) through its public API, with the ad SDK's Java side stood in (stubs/AdSdkJava).
// The SDK's registration is static state, so every test sets what it reads.
using System;
using System.Linq;
using System.Reflection;
using Android.Runtime;
using Com.Amazon.Device.Ads;
using Xunit;

namespace Ads.Tests
{
    // A bid callback as the game writes one: a Java.Lang.Object made in C#.
    class Callback : Java.Lang.Object, IDTBAdCallback
    {
        public DTBAdResponse Response;
        public AdError Error;

        public void OnFailure(AdError adError) => Error = adError;
        public void OnSuccess(DTBAdResponse apsAd) => Response = apsAd;
    }

    // A provider written in Java (as a mediation adapter would be).
    class JavaProvider : com.amazon.device.ads.AdProvider
    {
        public string getFlavor() => "java-provider";
    }

    public class AdsTests
    {
        [Fact]
        public void Registration_initialises_the_sdk_and_keeps_its_settings()
        {
            Assert.NotNull(AdRegistration.GetInstance("app-key", new Android.Content.Context()));
            AdRegistration.EnableTesting(true);
            AdRegistration.MRAIDPolicy = MRAIDPolicy.Custom;

            Assert.True(AdRegistration.IsInitialized);
            Assert.True(AdRegistration.IsTestMode);
            Assert.Equal("app-key", AdRegistration.AppKey);
            Assert.Same(MRAIDPolicy.Custom, AdRegistration.MRAIDPolicy);
        }

        [Fact]
        public void A_bid_request_answers_through_its_callback()
        {
            AdRegistration.GetInstance("app-key", new Android.Content.Context());
            var sizes = new DTBAdSize[] { new DTBAdSize(320, 50, "banner"), new DTBAdSize.DTBVideo(320, 480, "video"), new DTBAdSize.DTBInterstitialAdSize("interstitial") };
            var request = new DTBAdRequest();
            request.SetSizes(sizes);
            var bid = new Callback();
            request.LoadAd(bid);

            Assert.Null(bid.Error);
            Assert.Equal(sizes, bid.Response.DTBAds);
            Assert.Same(request, bid.Response.AdLoader);

            var noSizes = new Callback();
            new DTBAdRequest().LoadAd(noSizes);

            Assert.Null(noSizes.Response);
            Assert.Same(AdError.ErrorCode.RequestError, noSizes.Error.Code);
            Assert.Contains("no ad sizes", noSizes.Error.Message);
        }

        [Fact]
        public void Each_enum_has_its_constants_in_Values_and_ValueOf()
        {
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
            var context = new Android.Content.Context();
            AdRegistration.Context = context;
            Assert.Same(context, AdRegistration.Context);

            com.amazon.device.ads.AdRegistration.addProvider(new JavaProvider());
            var provider = Assert.Single(AdRegistration.AdProviders);
            Assert.Equal("IAdProviderInvoker", provider.GetType().Name);
            Assert.Equal("java-provider", provider.Flavor);
        }
    }
}
