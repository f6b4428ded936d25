// Stand-in for Google Play services availability (Android.Gms.Common.GoogleApiAvailability and
// ConnectionResult): the device's setting says whether it has Google Play services.
using Android.App;
using Android.Content;

namespace Android.Gms.Common
{
	public class ConnectionResult
	{
		public const int Success = 0;
		public const int ServiceMissing = 1;
	}

	public class GoogleApiAvailability
	{
		public static GoogleApiAvailability Instance { get; } = new GoogleApiAvailability();

		public int IsGooglePlayServicesAvailable(Context context)
		{
			return Device.HasPlayServices ? ConnectionResult.Success : ConnectionResult.ServiceMissing;
		}
	}
}
