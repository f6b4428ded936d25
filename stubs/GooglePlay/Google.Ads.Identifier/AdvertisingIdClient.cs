// Stand-in for the Google Play services advertising id (AdvertisingIdClient, in the namespace the
// game's code spells, Google.Ads.Identifier). The device's id is made once per run and ad tracking
// is not limited. Without Google Play services it throws.
using System;
using Android.Gms.Common;

namespace Google.Ads.Identifier
{
	public class AdvertisingIdClient
	{
		static readonly string deviceId = Guid.NewGuid().ToString();

		public class Info : Java.Lang.Object
		{
			public string Id { get; }
			public bool IsLimitAdTrackingEnabled { get; }

			internal Info(string id, bool isLimitAdTrackingEnabled)
			{
				Id = id;
				IsLimitAdTrackingEnabled = isLimitAdTrackingEnabled;
			}
		}

		public static Info GetAdvertisingIdInfo(global::Android.Content.Context context)
		{
			if (GoogleApiAvailability.Instance.IsGooglePlayServicesAvailable(context) != ConnectionResult.Success)
				throw new InvalidOperationException("Google Play services is not available on this device");
			return new Info(deviceId, false);
		}
	}
}
