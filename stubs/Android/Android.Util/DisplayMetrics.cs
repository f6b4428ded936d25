// Stand-in for Android.Util.DisplayMetrics: the screen's density (a setting of the device).
namespace Android.Util
{
	public enum DisplayMetricsDensity
	{
		Xhigh = 320,
	}

	public class DisplayMetrics : Java.Lang.Object
	{
		public DisplayMetricsDensity DensityDpi
		{
			get { return (DisplayMetricsDensity)Android.App.Device.DensityDpi; }
		}
	}
}
