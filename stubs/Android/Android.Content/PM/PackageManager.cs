// Stand-in for Android.Content.PM.PackageManager and PackageInfo: the packages installed on the device
// (the app, from its manifest, and the Play Store and Play services when the device has them).
using System;
using Android.App;

namespace Android.Content.PM
{
	[Flags]
	public enum PackageInfoFlags
	{
	}

	public enum Permission
	{
		Denied = -1,
		Granted = 0,
	}

	[Flags]
	public enum ConfigChanges
	{
		Orientation = 0x80,
		UiMode = 0x200,
		ScreenSize = 0x400,
	}

	public class PackageManager : Java.Lang.Object
	{
		public PackageInfo GetPackageInfo(string packageName, PackageInfoFlags flags)
		{
			if (!Device.IsInstalled(packageName))
				throw new NameNotFoundException(packageName);
			return packageName == Device.PackageName
				? new PackageInfo(packageName, Device.VersionName, Device.VersionCode)
				: new PackageInfo(packageName, "1.0", 1);
		}

		// The app's own launcher activity; null for other packages.
		public Intent GetLaunchIntentForPackage(string packageName)
		{
			if (packageName != Device.PackageName || Device.LauncherActivity == null)
				return null;
			return new Intent(Intent.ActionMain) { Component = Device.LauncherActivity };
		}

		public class NameNotFoundException : Java.Lang.Exception
		{
			public NameNotFoundException(string message) : base(message) { }
		}
	}

	public class PackageInfo : Java.Lang.Object
	{
		internal PackageInfo(string packageName, string versionName, long versionCode)
		{
			PackageName = packageName;
			VersionName = versionName;
			LongVersionCode = versionCode;
		}

		public string PackageName { get; }
		public string VersionName { get; }
		public long LongVersionCode { get; }

		public int VersionCode
		{
			get { return (int)LongVersionCode; }
		}
	}
}
