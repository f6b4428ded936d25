// Stand-in for AppLovin MAX's ad formats (Com.Applovin.Mediation.MaxAdFormat): the label and, for
// the view formats, the size in dp.
using Com.Applovin.Sdk;

namespace Com.Applovin.Mediation
{
	public class MaxAdFormat : Java.Lang.Object
	{
		public static readonly MaxAdFormat Banner = new MaxAdFormat("banner", 320, 50);
		public static readonly MaxAdFormat Leader = new MaxAdFormat("leader", 728, 90);
		public static readonly MaxAdFormat Interstitial = new MaxAdFormat("interstitial", 0, 0);
		public static readonly MaxAdFormat Rewarded = new MaxAdFormat("rewarded", 0, 0);

		public string Label { get; }
		public AppLovinSdkUtils.Size Size { get; }

		MaxAdFormat(string label, int width, int height)
		{
			Label = label;
			Size = new AppLovinSdkUtils.Size(width, height);
		}

		public override string ToString()
		{
			return Label;
		}
	}
}
