// Stand-in for Android.App.PendingIntent: an intent the device sends later for the app, to an activity
// or as a broadcast.
using System;
using System.Linq;
using Android.Content;

namespace Android.App
{
	[Flags]
	public enum PendingIntentFlags
	{
		OneShot = 0x40000000,
		UpdateCurrent = 0x8000000,
		Immutable = 0x4000000,
	}

	public class PendingIntent : Java.Lang.Object
	{
		internal Intent Intent;
		readonly bool broadcast;
		readonly int requestCode;

		internal PendingIntent(Intent intent, bool broadcast, int requestCode)
		{
			Intent = intent;
			this.broadcast = broadcast;
			this.requestCode = requestCode;
		}

		public static PendingIntent GetActivity(Context context, int requestCode, Intent intent, PendingIntentFlags flags)
		{
			return new PendingIntent(intent, false, requestCode);
		}

		// One that a set alarm still holds is handed back, with its own extras unless UpdateCurrent is given.
		public static PendingIntent GetBroadcast(Context context, int requestCode, Intent intent, PendingIntentFlags flags)
		{
			var made = new PendingIntent(intent, true, requestCode);
			var held = Device.Alarms.Select(a => a.Operation).FirstOrDefault(made.SameAs);
			if (held != null && (flags & PendingIntentFlags.UpdateCurrent) != 0)
				held.Intent = intent;
			return held ?? made;
		}

		// The same pending intent as another: same kind, request code and intent (extras aside).
		internal bool SameAs(PendingIntent other)
		{
			return broadcast == other.broadcast && requestCode == other.requestCode && Intent.FilterEquals(other.Intent);
		}

		internal void Send()
		{
			if (broadcast)
				Device.SendBroadcast(Intent);
			else
				Device.StartActivity(Intent);
		}
	}
}
