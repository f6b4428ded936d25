/*
 * Android implementation of the notification scheduler. It creates the default channel. Each
 * reminder is scheduled by appending its id to the stored id list, saving the notification as XML
 * under a per-id key and setting an alarm through AlarmReceiver, but only when posting is
 * authorized. The next-day reminder uses id 1000, the week-out reminder 70000, and retention
 * reminders their day number.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using Android.App;
using Android.Content;
using Android.Media;
using Android.OS;
using Android.Preferences;
using AndroidX.Core.App;
using AndroidX.Core.Content;

namespace CubeXNA;

public class Notificator : AbstractNotificator
{
	private const string DEFAULT_CHANNEL_ID = "default_channel";

	private const string DEFAULT_CHANNEL_NAME = "General";

	private const string DEFAULT_CHANNEL_DESCRIPTION = "Magic Cube Puzzle 3D";

	private const int NEXT_DAY_NOTIFICATION_ID = 1000;

	private const int WEEKLY_NOTIFICATION_ID = 70000;

	private NotificationManager notificationManager;

	public Notificator()
	{
		notificationManager = (NotificationManager)Activity1.me.GetSystemService("notification");
		if ((int)Build.VERSION.SdkInt >= 26)
		{
			NotificationChannel notificationChannel = new NotificationChannel(DEFAULT_CHANNEL_ID, DEFAULT_CHANNEL_NAME, NotificationImportance.Default);
			notificationChannel.Description = DEFAULT_CHANNEL_DESCRIPTION;
			notificationChannel.SetBypassDnd(bypassDnd: true);
			notificationChannel.LockscreenVisibility = NotificationVisibility.Public;
			notificationManager.CreateNotificationChannel(notificationChannel);
		}
	}

	public override void ScheduleNextDayNotification(string title, string text)
	{
		_nextDayNotificationDateTime = GetFireTime(1);
		ScheduleNotification(_nextDayNotificationDateTime, title, text, NEXT_DAY_NOTIFICATION_ID.ToString());
	}

	public override void ScheduleWeeklyNotifications(string title, string text)
	{
		_firstWeeklyNotificationDateTime = GetFireTime(7);
		ScheduleNotification(_firstWeeklyNotificationDateTime, title, text, WEEKLY_NOTIFICATION_ID.ToString());
	}

	protected override void ScheduleRetentionNotification(int day, string title, string text)
	{
		// A retention day that has already been delivered is never scheduled again.
		if (!PreferenceManager.GetDefaultSharedPreferences(Activity1.me).GetBoolean("notification_" + day + "_delivered", defValue: false))
		{
			DateTime fireTime = GetFireTime(day, fromFirstLaunch: true);
			if (!CanSendRetentionNotification(fireTime))
			{
				// Cancels any shown notification that uses the day number as its id.
				notificationManager.Cancel(day);
			}
			else
			{
				ScheduleNotification(fireTime, title, text, day.ToString());
			}
		}
	}

	public override bool IsAuthorized()
	{
		// Below API 33 no runtime permission is needed. Otherwise both the permission grant (0)
		// and the app-level notification setting are required.
		if ((int)Build.VERSION.SdkInt < 33)
		{
			return true;
		}
		return ContextCompat.CheckSelfPermission(Activity1.me, "android.permission.POST_NOTIFICATIONS") == 0 && notificationManager.AreNotificationsEnabled();
	}

	public override void RequestAuthorization()
	{
		Activity1.RequestNotificationsPermission();
	}

	public override bool CanSendRetentionNotification(DateTime fireTime)
	{
		if (!base.CanSendRetentionNotification(fireTime))
		{
			return false;
		}
		// Also rejects dates that land on the weekly reminder's date or any multiple of 7 days
		// after it. For example, a weekly reminder on day 9 gives 9, 16, 23 and 30, so a day-30
		// retention date is rejected; with the weekly reminder on day 8 the steps are 8, 15, 22
		// and 29, then 36 passes 30, so day 30 is allowed.
		for (DateTime date = _firstWeeklyNotificationDateTime.Date; fireTime.Date >= date; date = date.AddDays(7.0))
		{
			if (fireTime.Date == date)
			{
				return false;
			}
		}
		return true;
	}

	protected override string FormatNotificationString(string src)
	{
		return src;
	}

	private void ScheduleNotification(DateTime time, string title, string message, string notificationId)
	{
		if (IsAuthorized())
		{
			// Ids are kept as a comma-terminated list such as "1000,70000,3,", which AlarmReceiver
			// splits after a reboot.
			string text = Helper.StorageGetString(NOTIFICATION_DAYS_KEY, "");
			text = text + notificationId + ",";
			Helper.StorageSetString(NOTIFICATION_DAYS_KEY, text);
			LocalNotification localNotification = new LocalNotification();
			localNotification.Title = title;
			localNotification.Message = message;
			localNotification.Id = notificationId;
			localNotification.NotifyTime = time;
			Helper.StorageSetString(AlarmReceiver.LOCAL_NOTIFICATION_KEY + notificationId, SerializeNotification(localNotification));
			AlarmReceiver.ScheduleNotification(localNotification);
		}
	}

	private string SerializeNotification(LocalNotification notification)
	{
		XmlSerializer xmlSerializer = new XmlSerializer(notification.GetType());
		using StringWriter stringWriter = new StringWriter();
		xmlSerializer.Serialize(stringWriter, notification);
		return stringWriter.ToString();
	}
}
