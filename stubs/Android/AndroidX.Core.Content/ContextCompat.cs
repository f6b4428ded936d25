// Stand-in for AndroidX.Core.Content's ContextCompat (permission checks against the device's state)
// and FileProvider (content:// addresses for files in the app's files folder).
using System;
using System.IO;
using Android.App;
using Android.Content;
using Android.Content.PM;

namespace AndroidX.Core.Content
{
	public class ContextCompat : Java.Lang.Object
	{
		public static Permission CheckSelfPermission(Context context, string permission)
		{
			return Device.IsGranted(permission) ? Permission.Granted : Permission.Denied;
		}
	}

	public class FileProvider : Java.Lang.Object
	{
		public static Android.Net.Uri GetUriForFile(Context context, string authority, Java.IO.File file)
		{
			string root = context.FilesDir.AbsolutePath;
			string path = file.AbsolutePath;
			if (!path.StartsWith(root + "/"))
				throw new ArgumentException("Failed to find configured root that contains " + path);
			return Android.Net.Uri.Parse("content://" + authority + "/files/" + path.Substring(root.Length + 1));
		}
	}
}
