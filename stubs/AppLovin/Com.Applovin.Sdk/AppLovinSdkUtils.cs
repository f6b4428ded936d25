// Stand-in for AppLovin's AppLovinSdkUtils (Com.Applovin.Sdk): whether the device is a tablet and
// dp-to-pixel conversion, from the device's screen: a tablet's shorter side is at least 600 dp.
using System;
using Android.App;

namespace Com.Applovin.Sdk
{
	public class AppLovinSdkUtils
	{
		public class Size
		{
			public int Width { get; }
			public int Height { get; }

			public Size(int width, int height)
			{
				Width = width;
				Height = height;
			}
		}

		public static bool IsTablet(Android.Content.Context context)
		{
			var size = Device.ScreenSize();
			return Math.Min(size.Width, size.Height) * 160 >= 600 * Device.DensityDpi;
		}

		public static int DpToPx(Android.Content.Context context, int dp)
		{
			return (int)Math.Round(dp * Device.DensityDpi / 160.0);
		}
	}
}
