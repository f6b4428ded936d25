// Stand-in for AndroidX.Core.App's NotificationCompat.Builder, NotificationManagerCompat and
// TaskStackBuilder: notifications built and posted through the device's NotificationManager.
using Android.App;
using Android.Content;

namespace AndroidX.Core.App
{
	public class NotificationCompat : Java.Lang.Object
	{
		public class Builder : Java.Lang.Object
		{
			readonly Notification notification = new Notification();

			public Builder(Context context, string channelId)
			{
				notification.ChannelId = channelId;
			}

			/// <summary>
			/// These three ignore their argument, whereas AndroidX stores each in the notification
			/// it builds.
			/// </summary>
			public Builder SetSound(Android.Net.Uri sound) { return this; }
			public Builder SetTicker(string tickerText) { return this; }
			public Builder SetAutoCancel(bool autoCancel) { return this; }

			public Builder SetSmallIcon(int icon)
			{
				notification.SmallIcon = icon;
				return this;
			}

			public Builder SetLargeIcon(Android.Graphics.Bitmap icon)
			{
				notification.LargeIcon = icon;
				return this;
			}

			public Builder SetGroup(string groupKey)
			{
				notification.Group = groupKey;
				return this;
			}

			public Builder SetContentTitle(string title)
			{
				notification.Title = title;
				return this;
			}

			public Builder SetContentText(string text)
			{
				notification.Text = text;
				return this;
			}

			public Builder SetContentIntent(PendingIntent intent)
			{
				notification.ContentIntent = intent;
				return this;
			}

			public Notification Build()
			{
				// AndroidX makes a new Notification on each build; here every call returns the
				// same one, which later setter calls keep changing.
				return notification;
			}
		}
	}

	public class NotificationManagerCompat : Java.Lang.Object
	{
		readonly NotificationManager manager;

		NotificationManagerCompat(NotificationManager manager)
		{
			this.manager = manager;
		}

		public static NotificationManagerCompat From(Context context)
		{
			return new NotificationManagerCompat((NotificationManager)context.GetSystemService("notification"));
		}

		public void Notify(int id, Notification notification)
		{
			manager.Notify(id, notification);
		}
	}

	public class TaskStackBuilder : Java.Lang.Object
	{
		Intent last;

		public static TaskStackBuilder Create(Context context)
		{
			return new TaskStackBuilder();
		}

		public TaskStackBuilder AddNextIntent(Intent nextIntent)
		{
			last = nextIntent;
			return this;
		}

		// Sending it starts the last intent added (the activity on top of the stack).
		public PendingIntent GetPendingIntent(int requestCode, int flags)
		{
			return PendingIntent.GetActivity(null, requestCode, last, (PendingIntentFlags)flags);
		}
	}
}
