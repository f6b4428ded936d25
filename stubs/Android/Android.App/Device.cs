// Stand-in for the Android device itself: the console that shows everything but the game window,
// the UI thread's queue, and the stack of screens (dialogs, full-screen ads, permission requests)
// that take the typed answers. stubs/AndroidHost drives it.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Xml.Linq;
using Android.Content;

namespace Android.App
{
	// Something on screen that answers typed lines ("0", "positive", "back", ...) before anything below it.
	public interface IDeviceScreen
	{
		// true when the screen took the line.
		bool OnCommand(string line);
	}

	public static class Device
	{
		//
		// The console
		//

		/// <summary>Where the console's lines go (the standard output unless a test swaps it).</summary>
		public static TextWriter Output = Console.Out;

		/// <summary>Prints one line on the device's console, the screen for everything but the game window.</summary>
		public static void Print(string line)
		{
			lock (Output)
				Output.WriteLine(line);
		}

		//
		// The UI thread: the game's thread. Other threads hand it work through Post.
		//

		static readonly ConcurrentQueue<Action> pending = new ConcurrentQueue<Action>();
		static int uiThreadId = -1;
		static int drainScheduled;
		[ThreadStatic] static bool draining;

		/// <summary>Set by the MonoGame stand-in: makes the game loop call the given action once on its
		/// thread between frames.</summary>
		public static Action<Action> ScheduleOnGameLoop;

		/// <summary>Makes the calling thread the UI thread.</summary>
		public static void BecomeUiThread()
		{
			uiThreadId = Environment.CurrentManagedThreadId;
		}

		/// <summary>Whether the calling thread is the UI thread.</summary>
		public static bool IsUiThread
		{
			get { return Environment.CurrentManagedThreadId == uiThreadId; }
		}

		/// <summary>Queues an action for the UI thread: it runs between frames, after what is queued before it.</summary>
		public static void Post(Action action)
		{
			pending.Enqueue(action);
			if (draining || ScheduleOnGameLoop == null)
				return;
			if (Interlocked.Exchange(ref drainScheduled, 1) == 0)
				ScheduleOnGameLoop(RunPending);
		}

		/// <summary>Runs every queued action on the calling thread, also those queued meanwhile. While it
		/// runs, other threads' actions only join the queue: the UI thread may wait in an action (a suspended
		/// game) and still take them, and no thread waits on the game loop.</summary>
		public static void RunPending()
		{
			bool outer = !draining;
			draining = true;
			try
			{
				Action action;
				while (true)
				{
					while (pending.TryDequeue(out action))
						action();
					// The outer drain ends once nothing came in before it was declared over; what comes after
					// schedules a new one.
					if (!outer)
						break;
					Interlocked.Exchange(ref drainScheduled, 0);
					if (pending.IsEmpty || Interlocked.Exchange(ref drainScheduled, 1) == 1)
						break;
				}
			}
			finally
			{
				if (outer)
					draining = false;
			}
		}

		//
		// The screens that take typed lines before the app does
		//

		static readonly List<IDeviceScreen> screens = new List<IDeviceScreen>();

		/// <summary>Puts a screen on top: typed lines go to it first until it is popped.</summary>
		public static void PushScreen(IDeviceScreen screen)
		{
			lock (screens)
				screens.Add(screen);
		}

		/// <summary>Takes a screen off the stack, wherever it is.</summary>
		public static void PopScreen(IDeviceScreen screen)
		{
			lock (screens)
				screens.Remove(screen);
		}

		//
		// The device's settings (the host sets them before the app starts)
		//

		public static int SdkInt = 34;
		public static string Region = "US";
		public static bool HasPlayServices = true;
		public static int DensityDpi = 320;
		public static bool NightMode;
		public static string Manufacturer = "Google";
		public static string Model = "sdk_gphone64_x86_64";

		/// <summary>The size of the screen in pixels (the game window; the MonoGame stand-in sets it).</summary>
		public static Func<(int Width, int Height)> ScreenSize = () => (0, 0);

		//
		// The installed app
		//

		public static Assembly AppAssembly;
		// The app's output folder: its assets (Content/...), Resources/ and Properties/AndroidManifest.xml.
		public static string AppFolder;
		// The app's private folder: shared_prefs/, files/.
		public static string DataFolder;
		public static string PackageName;
		public static string VersionName;
		public static int VersionCode;
		public static string Label;
		public static string[] Permissions = new string[0];
		internal static XElement Manifest;
		public static Type LauncherActivity;
		public static Application Application;
		public static Activity CurrentActivity;

		static readonly string[] runtimePermissions = { "android.permission.POST_NOTIFICATIONS" };
		static readonly HashSet<string> granted = new HashSet<string>();

		/// <summary>Installs the app: reads its manifest, finds its launcher activity and creates its Application.</summary>
		public static void Install(Assembly app, string appFolder)
		{
			AppAssembly = app;
			AppFolder = appFolder;
			XNamespace android = "http://schemas.android.com/apk/res/android";
			var manifest = Manifest = XDocument.Load(Path.Combine(appFolder, "Properties", "AndroidManifest.xml")).Root;
			PackageName = (string)manifest.Attribute("package");
			VersionName = (string)manifest.Attribute(android + "versionName") ?? "1.0";
			VersionCode = int.Parse((string)manifest.Attribute(android + "versionCode") ?? "1");
			Label = (string)manifest.Element("application")?.Attribute(android + "label") ?? PackageName;
			Permissions = manifest.Elements("uses-permission").Select(p => (string)p.Attribute(android + "name")).ToArray();
			LauncherActivity = app.GetTypes().FirstOrDefault(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
			DataFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile, Environment.SpecialFolderOption.DoNotVerify), ".cubexna-device", PackageName);
			Directory.CreateDirectory(DataFolder);
			granted.Clear();
			string grants = Path.Combine(DataFolder, "permissions");
			if (File.Exists(grants))
				granted.UnionWith(File.ReadAllLines(grants));
			Application = new Application();
		}

		/// <summary>Starts the launcher activity on the calling thread, which becomes the UI thread. Its OnCreate
		/// runs now (the game's loop runs inside it); OnStart and OnResume are queued behind it.</summary>
		public static void Launch()
		{
			BecomeUiThread();
			var activity = (Activity)Activator.CreateInstance(LauncherActivity);
			CurrentActivity = activity;
			Post(activity.PerformStartAndResume);
			activity.PerformCreate(null);
		}

		/// <summary>Another activity (a full-screen ad) covers the app's: the app's pauses and stops until Uncover.</summary>
		public static void Cover()
		{
			CurrentActivity?.PerformPauseAndStop();
		}

		public static void Uncover()
		{
			CurrentActivity?.PerformRestart();
		}

		//
		// Permissions
		//

		// Runtime permissions came with API 33 (POST_NOTIFICATIONS); the others the manifest names are granted at install.
		internal static bool IsGranted(string permission)
		{
			return Permissions.Contains(permission)
				&& (!runtimePermissions.Contains(permission) || SdkInt >= 33 && granted.Contains(permission));
		}

		// Whether a request for the permission shows the question.
		internal static bool NeedsAsking(string permission)
		{
			return Permissions.Contains(permission) && runtimePermissions.Contains(permission) && SdkInt >= 33 && !granted.Contains(permission);
		}

		internal static void SetGranted(string permission)
		{
			granted.Add(permission);
			File.WriteAllLines(Path.Combine(DataFolder, "permissions"), granted);
		}

		//
		// Packages installed on the device: the app, the other apps (package name -> the link scheme that opens
		// it), and the Play Store and Play services when the device has them.
		//

		public static readonly Dictionary<string, string> OtherApps = new Dictionary<string, string>();

		internal static bool IsInstalled(string packageName)
		{
			return packageName == PackageName || OtherApps.ContainsKey(packageName)
				|| HasPlayServices && (packageName == "com.android.vending" || packageName == "com.google.android.gms");
		}

		//
		// Activities: only http(s), mailto and market links, the other apps' schemes, the chooser, the Play Games
		// screens and the app's own intents have a handler.
		//

		// Whether a store app takes market links (a test may take it away).
		public static bool MarketLinks = true;

		internal static void StartActivity(Intent intent)
		{
			string scheme = intent.Data?.Scheme;
			bool handled = intent.Component != null && intent.Component.Assembly == AppAssembly
				|| intent.Action == Intent.ActionChooser
				|| scheme == "http" || scheme == "https" || scheme == "mailto" || scheme == "market" && MarketLinks
				|| scheme != null && OtherApps.ContainsValue(scheme)
				|| HasPlayServices && intent.Action != null && intent.Action.StartsWith("com.google.android.gms.games.");
			if (!handled)
				throw new ActivityNotFoundException("No Activity found to handle " + intent.Describe());
			Print("[activity] " + intent);
		}

		//
		// Broadcasts: explicit ones go to their receiver class, the others to the receivers whose
		// [IntentFilter] names the action.
		//

		public static void SendBroadcast(Intent intent)
		{
			var receivers = intent.Component != null
				? new[] { intent.Component }
				: AppAssembly.GetTypes().Where(t => t.GetCustomAttribute<BroadcastReceiverAttribute>()?.Enabled == true
					&& t.GetCustomAttributes<IntentFilterAttribute>().Any(f => f.Actions.Contains(intent.Action)));
			foreach (var type in receivers)
				((BroadcastReceiver)Activator.CreateInstance(type)).OnReceive(Application, intent);
		}

		//
		// Alarms set through AlarmManager
		//

		internal static readonly List<(long TriggerAtMillis, PendingIntent Operation)> Alarms = new List<(long, PendingIntent)>();

		internal static void SetAlarm(long triggerAtMillis, PendingIntent operation)
		{
			Alarms.RemoveAll(a => a.Operation.SameAs(operation));
			Alarms.Add((triggerAtMillis, operation));
		}

		/// <summary>Fires every alarm now, as if its time had come, earliest first.</summary>
		public static void FireAlarms()
		{
			var due = Alarms.OrderBy(a => a.TriggerAtMillis).ToList();
			Alarms.Clear();
			Print("[alarm] " + due.Count + " alarm(s)");
			foreach (var alarm in due)
			{
				Print("[alarm] " + DateTimeOffset.FromUnixTimeMilliseconds(alarm.TriggerAtMillis).LocalDateTime.ToString("yyyy-MM-dd HH:mm:ss") + " " + alarm.Operation.Intent.Action);
				alarm.Operation.Send();
			}
		}

		//
		// Typed lines (the host queues them to the UI thread)
		//

		/// <summary>Takes one typed line: the top screen first, then the device's own commands.</summary>
		public static void Command(string line)
		{
			line = line.Trim();
			if (line.Length == 0)
				return;
			IDeviceScreen top;
			lock (screens)
				top = screens.LastOrDefault();
			if (top != null && top.OnCommand(line))
				return;
			var activity = CurrentActivity;
			switch (line)
			{
			case "back":
				activity?.OnBackPressedDispatcher.OnBackPressed();
				break;
			case "pause":
				Print("[app] in the background");
				activity?.PerformPauseAndStop();
				break;
			case "resume":
				Print("[app] in the foreground");
				activity?.PerformRestart();
				break;
			case "night":
				NightMode = !NightMode;
				Print("[device] dark theme " + (NightMode ? "on" : "off"));
				activity?.OnConfigurationChanged(activity.Resources.Configuration);
				break;
			case "alarms":
				FireAlarms();
				break;
			case "boot":
				Print("[broadcast] android.intent.action.BOOT_COMPLETED");
				SendBroadcast(new Intent("android.intent.action.BOOT_COMPLETED"));
				break;
			default:
				Print("[device] unknown: " + line + " (numbers, positive, negative, neutral, back, pause, resume, night, alarms, boot)");
				break;
			}
		}
	}
}
