// Stand-in for Android.Content.BroadcastReceiver and its [BroadcastReceiver] attribute: the device
// creates the receiver class for each broadcast it gets (Android.App.Device.SendBroadcast).
using System;

namespace Android.Content
{
	public abstract class BroadcastReceiver : Java.Lang.Object
	{
		public abstract void OnReceive(Context context, Intent intent);
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class BroadcastReceiverAttribute : Attribute
	{
		public bool Enabled { get; set; } = true;
		public bool Exported { get; set; }
	}
}
