// Stand-in for Android.OS.Build: the device's maker, model and Android version (the host's settings).
namespace Android.OS
{
	public enum BuildVersionCodes
	{
		Q = 29,
	}

	public static class Build
	{
		public static string Manufacturer
		{
			get { return Android.App.Device.Manufacturer; }
		}

		public static string Model
		{
			get { return Android.App.Device.Model; }
		}

		public static class VERSION
		{
			public static BuildVersionCodes SdkInt
			{
				get { return (BuildVersionCodes)Android.App.Device.SdkInt; }
			}

			// The release that goes with the API level (API 31 and 32 are both Android 12).
			public static string Release
			{
				get
				{
					int sdk = Android.App.Device.SdkInt;
					return sdk >= 33 ? (sdk - 20).ToString() : sdk >= 31 ? "12" : sdk >= 29 ? (sdk - 19).ToString()
						: sdk == 28 ? "9" : sdk >= 26 ? "8." + (sdk - 26) : sdk >= 24 ? "7." + (sdk - 24) : sdk == 23 ? "6.0" : "5." + (sdk - 21);
				}
			}
		}
	}
}
