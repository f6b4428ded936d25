// Stand-in for Android.Content.Context: the app's resources, assets, files, package, system services
// and the starting of activities, all answered by the device (Android.App.Device).
using System;
using System.IO;
using Android.App;
using Android.Content.PM;
using Android.Content.Res;
using Android.Runtime;
using Android.Views;

namespace Android.Content
{
	public class Context : Java.Lang.Object
	{
		public const string LayoutInflaterService = "layout_inflater";
		static NotificationManager notificationManager;
		static AlarmManager alarmManager;
		Resources resources;

		public Context() { }
		protected Context(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

		public string PackageName
		{
			get { return Device.PackageName; }
		}

		public PackageManager PackageManager
		{
			get { return new PackageManager(); }
		}

		public Resources Resources
		{
			get { return resources ??= new Resources(); }
		}

		public AssetManager Assets
		{
			get { return new AssetManager(); }
		}

		public Java.IO.File FilesDir
		{
			get
			{
				string path = Path.Combine(Device.DataFolder, "files");
				Directory.CreateDirectory(path);
				return new Java.IO.File(path);
			}
		}

		// "notification", "alarm" and "layout_inflater"; null for a service this device does not have.
		public Java.Lang.Object GetSystemService(string name)
		{
			switch (name)
			{
			case "notification":
				return notificationManager ??= new NotificationManager();
			case "alarm":
				return alarmManager ??= new AlarmManager();
			case LayoutInflaterService:
				return new LayoutInflater(this);
			default:
				return null;
			}
		}

		public virtual void StartActivity(Intent intent)
		{
			Device.StartActivity(intent);
		}
	}
}
