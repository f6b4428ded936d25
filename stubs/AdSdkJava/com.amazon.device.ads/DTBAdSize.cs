// Stand-in for the ad SDK's DTBAdSize (Java side): a slot and its size; DTBVideo a video slot,
// DTBInterstitialAdSize a full-screen one (the AdType each is made as).
using AdSdkJava;

namespace com.amazon.device.ads
{
    public class DTBAdSize : JavaBag
    {
        public DTBAdSize(int width, int height, string slotUUID) : this(slotUUID)
        {
            this["Width"] = width;
            this["Height"] = height;
        }

        protected DTBAdSize(string slotUUID)
        {
            this["SlotUUID"] = slotUUID;
        }

        internal string SlotUUID => (string)this["SlotUUID"];

        internal AdType Type => this is DTBVideo ? AdType.VIDEO : this is DTBInterstitialAdSize ? AdType.INTERSTITIAL : AdType.DISPLAY;

        internal bool Is(int width, int height) => Equals(this["Width"], width) && Equals(this["Height"], height);

        public class DTBVideo : DTBAdSize
        {
            public DTBVideo(int width, int height, string slotUUID) : base(width, height, slotUUID) { }
        }

        public class DTBInterstitialAdSize : DTBAdSize
        {
            public DTBInterstitialAdSize(string slotUUID) : base(slotUUID) { }
        }
    }
}
