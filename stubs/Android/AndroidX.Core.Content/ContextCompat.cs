// Stand-in for AndroidX.Core.Content's ContextCompat (permission checks against the device's state)
// and FileProvider (content:// addresses for the app's files, by the provider the manifest declares
// and its files-path roots).
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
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
		static readonly XNamespace android = "http://schemas.android.com/apk/res/android";

		public static Android.Net.Uri GetUriForFile(Context context, string authority, Java.IO.File file)
		{
			var provider = Device.Manifest.Descendants("provider").FirstOrDefault(p => ((string)p.Attribute(android + "authorities"))?.Split(';').Contains(authority) == true)
				?? throw new ArgumentException("Couldn't find meta-data for provider with authority " + authority);
			string paths = ((string)provider.Element("meta-data").Attribute(android + "resource")).Split('/').Last();
			string path = file.AbsolutePath;
			// Only files-path roots are read; Android's FileProvider also maps roots such as
			// cache-path and external-path.
			foreach (var root in XDocument.Load(Path.Combine(Device.AppFolder, "Resources", "xml", paths + ".xml")).Root.Elements("files-path"))
			{
				string folder = Path.GetFullPath(Path.Combine(context.FilesDir.AbsolutePath, (string)root.Attribute("path") ?? "."));
				// Android percent-encodes the root name and the path; this stub joins them as they
				// are.
				if (path.StartsWith(folder.TrimEnd('/') + "/"))
					return Android.Net.Uri.Parse("content://" + authority + "/" + (string)root.Attribute("name") + "/" + path.Substring(folder.TrimEnd('/').Length + 1));
			}
			throw new ArgumentException("Failed to find configured root that contains " + path);
		}
	}
}
