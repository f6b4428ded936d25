// Stand-in for Android.App.AlarmManager: the device keeps the alarms; the console's "alarms" fires them
// all (Device.FireAlarms). An alarm set again for the same PendingIntent replaces the earlier one.
namespace Android.App
{
	public enum AlarmType
	{
		RtcWakeup = 0,
	}

	public class AlarmManager : Java.Lang.Object
	{
		internal AlarmManager() { }

		public void Set(AlarmType type, long triggerAtMillis, PendingIntent operation)
		{
			Device.SetAlarm(triggerAtMillis, operation);
		}

		public void SetAndAllowWhileIdle(AlarmType type, long triggerAtMillis, PendingIntent operation)
		{
			Device.SetAlarm(triggerAtMillis, operation);
		}
	}
}
