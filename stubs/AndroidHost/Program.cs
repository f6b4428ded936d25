// The device that runs the app of 002_CubeXNA: installs it (manifest, resources, data folder under
// $HOME/.cubexna-device/<package>/), starts its launcher activity on this thread, which becomes the UI
// thread and the game's thread, and owns the console: typed lines are read on their own thread and
// handed to the UI thread (Android.App.Device.Command). The game window's left-button drags become
// touches (Touchscreen.cs).
// Settings, from the environment: CUBEXNA_REGION (the device's country, default US), CUBEXNA_SDK
// (API level, default 34), CUBEXNA_NO_PLAY_SERVICES=1 (no Google Play services or Play Store),
// CUBEXNA_APPS (other apps installed, "<package>=<scheme>" separated by commas), CUBEXNA_NIGHT_MODE=1
// (the device's dark theme is on; the console's `night` switches it).
using System;
using System.Reflection;
using System.Threading;
using Android.App;

namespace AndroidHost
{
	public static class Program
	{
		public static void Main(string[] args)
		{
			Device.Region = Environment.GetEnvironmentVariable("CUBEXNA_REGION") ?? Device.Region;
			Device.SdkInt = int.TryParse(Environment.GetEnvironmentVariable("CUBEXNA_SDK"), out int sdk) ? sdk : Device.SdkInt;
			Device.HasPlayServices = Environment.GetEnvironmentVariable("CUBEXNA_NO_PLAY_SERVICES") != "1";
			Device.NightMode = Environment.GetEnvironmentVariable("CUBEXNA_NIGHT_MODE") == "1";
			foreach (string app in (Environment.GetEnvironmentVariable("CUBEXNA_APPS") ?? "").Split(',', StringSplitOptions.RemoveEmptyEntries))
				Device.OtherApps[app.Split('=')[0]] = app.Split('=')[1];
			Device.Install(Assembly.Load("CubeXNA"), AppContext.BaseDirectory);
			Device.Print("[device] " + Device.PackageName + " " + Device.VersionName + " (" + Device.VersionCode + "), API " + Device.SdkInt
				+ ", region " + Device.Region + (Device.HasPlayServices ? "" : ", no Play services"));

			var console = new Thread(ReadConsole) { IsBackground = true, Name = "console" };
			console.Start();
			Device.Post(Touchscreen.Attach);
			// Posted from the first queued actions, so it runs behind the activity's start and resume (queued by Launch).
			Device.Post(() => Device.Post(() => Device.Print("[device] " + Device.PackageName + " resumed")));
			Device.Launch();

			// The game loop has ended: the activity goes, if the app has not finished it itself.
			Device.CurrentActivity.Finish();
			Device.RunPending();
		}

		static void ReadConsole()
		{
			string line;
			while ((line = Console.ReadLine()) != null)
			{
				string typed = line;
				Device.Post(() => Device.Command(typed));
			}
		}
	}
}
