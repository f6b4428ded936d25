// Stand-in for Java.IO.File: a path on the device's file system.
namespace Java.IO
{
	public class File : Java.Lang.Object
	{
		public static readonly string Separator = "/";

		public File(string pathname)
		{
			Path = pathname;
		}

		internal string Path { get; }

		public string AbsolutePath
		{
			get { return System.IO.Path.GetFullPath(Path); }
		}
	}
}
