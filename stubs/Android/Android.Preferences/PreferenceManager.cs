// Stand-in for Android.Preferences.PreferenceManager: the app's default preferences file,
// shared_prefs/<package>_preferences.xml in the app's data folder.
using System.IO;
using Android.App;
using Android.Content;

namespace Android.Preferences
{
	public class PreferenceManager : Java.Lang.Object
	{
		public static ISharedPreferences GetDefaultSharedPreferences(Context context)
		{
			return SharedPreferencesFile.Get(Path.Combine(Device.DataFolder, "shared_prefs", Device.PackageName + "_preferences.xml"));
		}
	}
}
