// Stand-in for Android.App.Application: the app's process-wide context (Application.Context).
using Android.Content;

namespace Android.App
{
	public class Application : Context
	{
		public static Context Context
		{
			get { return Device.Application; }
		}
	}
}
