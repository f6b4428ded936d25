/*
 * Fires and restores scheduled local notifications. ScheduleNotification sets an alarm whose
 * broadcast comes back here with an action that starts with the local-notification prefix;
 * OnReceive then posts the notification unless the game activity is visible. After a reboot, the
 * receiver reads the comma-separated id list and each stored XML entry, and schedules them again.
 * Each delivered notification is marked delivered and its stored entry is removed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Media;
using Android.OS;
using Android.Preferences;
using AndroidX.Core.App;
using Java.Util;

namespace CubeXNA;

[BroadcastReceiver(Enabled = true, Exported = false)]
[IntentFilter(new string[] { "android.intent.action.BOOT_COMPLETED" })]
public class AlarmReceiver : BroadcastReceiver
{
	public const string LOCAL_NOTIFICATION_KEY = "local_notification_";

	public override void OnReceive(Context context, Intent intent)
	{
		// Every broadcast is dropped while the activity is visible, the boot broadcast included.
		if (Activity1.activityVisible)
		{
			return;
		}
		if (intent.Action.Equals("android.intent.action.BOOT_COMPLETED"))
		{
			DeserializeNotifications();
		}
		else if (intent.Action.StartsWith(LOCAL_NOTIFICATION_KEY))
		{
			LaunchNotification(context, intent);
		}
	}

	private void LaunchNotification(Context context, Intent intent)
	{
		try
		{
			string title = intent.GetStringExtra("title");
			string message = intent.GetStringExtra("message");
			string id = intent.GetStringExtra("id");
			global::Android.Net.Uri defaultUri = RingtoneManager.GetDefaultUri(RingtoneType.Notification);
			// The channel id matches the channel that Notificator creates on API 26 and later. The
			// group is the notification id.
			NotificationCompat.Builder builder = new NotificationCompat.Builder(context, "default_channel").SetSmallIcon(2131231213).SetLargeIcon(BitmapFactory.DecodeResource(Application.Context.Resources, 2131231203)).SetContentTitle(title)
				.SetContentText(message)
				.SetSound(defaultUri)
				.SetTicker(message)
				.SetAutoCancel(true)
				.SetGroup(id);
			Intent startIntent = GetStartIntent();
			// Without a launch intent nothing is posted, but the notification is still marked
			// delivered below.
			if (startIntent != null)
			{
				// The request code falls in 1000–9998, because Next(8999) yields 0 to 8998. On API
				// 23 and later it is also the notification id, so posted notifications usually get
				// distinct ids. Older versions use the id parsed from the intent instead.
				int num = new global::System.Random().Next(8999) + 1000;
				if ((int)Build.VERSION.SdkInt >= 23)
				{
					startIntent.SetFlags(ActivityFlags.NewTask | ActivityFlags.ClearTask);
					AndroidX.Core.App.TaskStackBuilder taskStackBuilder = AndroidX.Core.App.TaskStackBuilder.Create(Application.Context);
					taskStackBuilder.AddNextIntent(startIntent);
					PendingIntent contentIntent = taskStackBuilder.GetPendingIntent(num, (int)PendingIntentFlags.Immutable);
					builder.SetContentIntent(contentIntent);
					NotificationManagerCompat.From(Application.Context).Notify(num, builder.Build());
				}
				else
				{
					PendingIntent contentIntent2 = PendingIntent.GetActivity(context, num, startIntent, PendingIntentFlags.UpdateCurrent);
					builder.SetContentIntent(contentIntent2);
					((NotificationManager)context.GetSystemService("notification")).Notify(global::System.Convert.ToInt32(id), builder.Build());
				}
			}
			global::Android.Content.ISharedPreferencesEditor sharedPreferencesEditor = PreferenceManager.GetDefaultSharedPreferences(Application.Context).Edit();
			// Notificator checks this delivered flag, so a retention day that was delivered is not
			// scheduled again.
			sharedPreferencesEditor.PutBoolean("notification_" + id + "_delivered", value: true);
			sharedPreferencesEditor.Remove(LOCAL_NOTIFICATION_KEY + id);
			sharedPreferencesEditor.Apply();
		}
		catch (global::System.Exception ex)
		{
			global::System.Console.WriteLine(ex.Message);
		}
	}

	protected Intent GetStartIntent()
	{
		string packageName = Application.Context.PackageName;
		return Application.Context.PackageManager.GetLaunchIntentForPackage(packageName);
	}

	public static void ScheduleNotification(LocalNotification notification)
	{
		// Converts the absolute notify time into an offset from now and applies it to a calendar
		// that starts at the current time. A past time gives a negative offset.
		int seconds = (int)(notification.NotifyTime - global::System.DateTime.Now).TotalSeconds;
		Calendar instance = Calendar.Instance;
		instance.Add(CalendarField.Second, seconds);
		Intent intent = new Intent(Application.Context, typeof(AlarmReceiver)).SetAction(LOCAL_NOTIFICATION_KEY + notification.Id);
		intent.PutExtra("title", notification.Title);
		intent.PutExtra("message", notification.Message);
		string id = notification.Id;
		// A null id becomes "0". The id is also parsed as the pending intent's request code, so it
		// must be numeric. A repeated id replaces the earlier alarm through UpdateCurrent.
		if (notification.Id == null)
		{
			id = "0";
		}
		intent.PutExtra("id", id);
		AlarmManager alarmManager = Application.Context.GetSystemService("alarm") as AlarmManager;
		if ((int)Build.VERSION.SdkInt >= 23)
		{
			PendingIntent operation = PendingIntent.GetBroadcast(Application.Context, global::System.Convert.ToInt32(id), intent, PendingIntentFlags.Immutable | PendingIntentFlags.UpdateCurrent);
			alarmManager.SetAndAllowWhileIdle(AlarmType.RtcWakeup, instance.TimeInMillis, operation);
		}
		else
		{
			PendingIntent operation2 = PendingIntent.GetBroadcast(Application.Context, global::System.Convert.ToInt32(id), intent, PendingIntentFlags.OneShot | PendingIntentFlags.UpdateCurrent);
			alarmManager.Set(AlarmType.RtcWakeup, instance.TimeInMillis, operation2);
		}
	}

	private LocalNotification DeserializeNotification(string notificationString)
	{
		try
		{
			XmlSerializer xmlSerializer = new XmlSerializer(typeof(LocalNotification));
			using StringReader textReader = new StringReader(notificationString);
			return (LocalNotification)xmlSerializer.Deserialize(textReader);
		}
		catch (global::System.Exception ex)
		{
			global::System.Console.WriteLine(ex.Message);
			return null;
		}
	}

	private void DeserializeNotifications()
	{
		// Entries come from the list that Notificator appends to with a trailing comma, so the
		// blank last piece is skipped.
		string[] array = Helper.StorageGetString(AbstractNotificator.NOTIFICATION_DAYS_KEY).Split(',');
		foreach (string text in array)
		{
			if (!string.IsNullOrWhiteSpace(text))
			{
				string notificationString = Helper.StorageGetString(LOCAL_NOTIFICATION_KEY + text);
				if (!string.IsNullOrWhiteSpace(notificationString))
				{
					// Entries that fail to parse come back as null and are skipped.
					LocalNotification localNotification = DeserializeNotification(notificationString);
					if (localNotification != null)
					{
						ScheduleNotification(localNotification);
					}
				}
			}
		}
	}
}
