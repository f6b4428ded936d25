// Stand-in for Android.Media.RingtoneManager: the device's default sounds.
namespace Android.Media
{
	public enum RingtoneType
	{
		Notification = 2,
	}

	public class RingtoneManager : Java.Lang.Object
	{
		public static Android.Net.Uri GetDefaultUri(RingtoneType type)
		{
			// Any other type gives the ringtone address here. Android gives null for an unknown
			// type.
			return Android.Net.Uri.Parse("content://settings/system/" + (type == RingtoneType.Notification ? "notification_sound" : "ringtone"));
		}
	}
}
