// Example: registers the ad SDK, requests a banner bid and prints the outcome, worked out from the request.
using System;
using System.Linq;
using Com.Amazon.Device.Ads;

namespace Example
{
    // Gets the bid's answer; the SDK calls it on the thread that asked.
    class BannerBid : Java.Lang.Object, IDTBAdCallback
    {
        readonly DTBAdSize size;
        readonly string description;

        public BannerBid(DTBAdSize size, string description)
        {
            this.size = size;
            this.description = description;
        }

        public void OnFailure(AdError adError)
        {
            Console.WriteLine($"No bid for {description}: {adError.Code} - {adError.Message}");
        }

        public void OnSuccess(DTBAdResponse apsAd)
        {
            Console.WriteLine($"Bid for {description}: {apsAd.AdCount} ad(s); it is for the requested size: {apsAd.DTBAds.Contains(size)}");
        }
    }

    static class Program
    {
        static void Main()
        {
            AdRegistration.GetInstance("example-app-key", new Android.Content.Context());
            Console.WriteLine($"SDK initialised: {AdRegistration.IsInitialized} (app key {AdRegistration.AppKey})");

            const int width = 320, height = 50;
            const string slot = "example-banner-slot";
            var size = new DTBAdSize(width, height, slot);
            var request = new DTBAdRequest();
            request.SetSizes(size);
            request.LoadAd(new BannerBid(size, $"a {width}x{height} banner in slot {slot}"));
        }
    }
}
