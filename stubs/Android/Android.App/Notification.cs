// Stand-in for Android.App's notifications: Notification, NotificationChannel and the device's
// NotificationManager, which prints each posted notification (title, text, icons, group, tap) on the console.
using System.Collections.Generic;
using Android.Content;

namespace Android.App
{
	public enum NotificationImportance
	{
		Default = 3,
	}

	public enum NotificationVisibility
	{
		Public = 1,
	}

	public class Notification : Java.Lang.Object
	{
		internal string ChannelId, Title, Text, Group;
		internal int SmallIcon;
		internal Android.Graphics.Bitmap LargeIcon;
		internal PendingIntent ContentIntent;
	}

	public class NotificationChannel : Java.Lang.Object
	{
		internal readonly string Id, Name;
		internal bool BypassDnd;

		/// <summary>
		/// This stub ignores the importance, while Android's channel keeps it (getImportance).
		/// </summary>
		public NotificationChannel(string id, string name, NotificationImportance importance)
		{
			Id = id;
			Name = name;
		}

		public string Description { get; set; }
		public NotificationVisibility LockscreenVisibility { get; set; }

		public void SetBypassDnd(bool bypassDnd)
		{
			BypassDnd = bypassDnd;
		}
	}

	public class NotificationManager : Java.Lang.Object
	{
		readonly Dictionary<string, NotificationChannel> channels = new Dictionary<string, NotificationChannel>();
		readonly HashSet<int> shown = new HashSet<int>();

		internal NotificationManager() { }

		public void CreateNotificationChannel(NotificationChannel channel)
		{
			channels[channel.Id] = channel;
		}

		// Notifications need the POST_NOTIFICATIONS permission from API 33 on.
		public bool AreNotificationsEnabled()
		{
			// Below API 33 this stub always answers true, while Android also answers false when
			// the user has turned the app's notifications off.
			return Device.SdkInt < 33 || Device.IsGranted("android.permission.POST_NOTIFICATIONS");
		}

		public void Notify(int id, Notification notification)
		{
			if (!AreNotificationsEnabled())
				return;
			if (Device.SdkInt >= 26 && !channels.ContainsKey(notification.ChannelId ?? ""))
			{
				Device.Print("[notification] dropped #" + id + ": no channel " + notification.ChannelId);
				return;
			}
			shown.Add(id);
			Device.Print("[notification] #" + id + " " + notification.Title + ": " + notification.Text
				+ " (icon " + (notification.SmallIcon != 0 ? Android.Content.Res.Resources.Find(notification.SmallIcon).Name : "none")
				+ (notification.LargeIcon != null ? ", large icon " + notification.LargeIcon.Pixels.Width + "x" + notification.LargeIcon.Pixels.Height : "")
				+ (notification.Group != null ? ", group " + notification.Group : "") + ")"
				+ (notification.ContentIntent != null ? " (tap: " + notification.ContentIntent.Intent + ")" : ""));
		}

		public void Cancel(int id)
		{
			if (shown.Remove(id))
				Device.Print("[notification] #" + id + " cancelled");
		}
	}
}
