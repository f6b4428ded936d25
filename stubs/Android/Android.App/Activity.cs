// Stand-in for Android.App.Activity: the lifecycle calls the device makes (create, start, resume,
// pause, stop, restart, destroy, configuration changes), the back-press dispatcher, permission
// requests (asked on the console), the window and the UI thread.
using System;
using System.Linq;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.Views;
using AndroidX.Activity;

namespace Android.App
{
	public class Activity : Context, AndroidX.Lifecycle.ILifecycleOwner
	{
		bool resumed, started;
		Window window;
		OnBackPressedDispatcher onBackPressedDispatcher;

		public Activity() { }
		protected Activity(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

		public bool IsFinishing { get; private set; }

		public Window Window
		{
			get { return window ??= new Window(); }
		}

		public LayoutInflater LayoutInflater
		{
			get { return new LayoutInflater(this); }
		}

		// Back presses go to the enabled callbacks, newest first; with none, the activity finishes.
		public OnBackPressedDispatcher OnBackPressedDispatcher
		{
			get { return onBackPressedDispatcher ??= new OnBackPressedDispatcher(Finish); }
		}

		protected virtual void OnCreate(Bundle savedInstanceState) { }
		protected virtual void OnStart() { }
		protected virtual void OnRestart() { }
		protected virtual void OnResume() { }
		protected virtual void OnPause() { }
		protected virtual void OnStop() { }
		protected virtual void OnDestroy() { }
		public virtual void OnConfigurationChanged(Configuration newConfig) { }
		public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults) { }

		public void SetContentView(View view)
		{
			((Window.Decor)Window.DecorView).SetContent(view);
		}

		// Runs the action now on the UI thread, else queues it there.
		public void RunOnUiThread(Action action)
		{
			if (Device.IsUiThread)
				action();
			else
				Device.Post(action);
		}

		// The activity goes: paused, stopped and destroyed on the UI thread.
		public void Finish()
		{
			if (IsFinishing)
				return;
			IsFinishing = true;
			Device.Post(() =>
			{
				PerformPauseAndStop();
				Device.Print("[app] finished");
				OnDestroy();
			});
		}

		// Permissions the device asks about show a question on the console ("positive" allows, "negative"
		// or "back" denies); the answer comes to OnRequestPermissionsResult on the UI thread.
		public void RequestPermissions(string[] permissions, int requestCode)
		{
			var ask = permissions.Where(Device.NeedsAsking).ToList();
			Func<Permission[]> results = () => permissions.Select(p => Device.IsGranted(p) ? Permission.Granted : Permission.Denied).ToArray();
			if (ask.Count == 0)
			{
				var answer = results();
				Device.Post(() => OnRequestPermissionsResult(requestCode, permissions, answer));
				return;
			}
			Device.Print("[permission] Allow " + Device.Label + " to " + string.Join(", ", ask) + "?");
			Device.Print("  positive: Allow");
			Device.Print("  negative: Don't allow");
			Question question = null;
			question = new Question(line =>
			{
				if (line != "positive" && line != "negative" && line != "back")
					return false;
				Device.PopScreen(question);
				if (line == "positive")
					ask.ForEach(Device.SetGranted);
				Device.Print("[permission] " + (line == "positive" ? "allowed" : "denied"));
				OnRequestPermissionsResult(requestCode, permissions, results());
				return true;
			});
			Device.PushScreen(question);
		}

		internal void PerformCreate(Bundle savedInstanceState)
		{
			OnCreate(savedInstanceState);
		}

		internal void PerformStartAndResume()
		{
			if (IsFinishing || resumed)
				return;
			if (!started)
				OnStart();
			started = resumed = true;
			OnResume();
		}

		internal void PerformPauseAndStop()
		{
			if (!started)
				return;
			if (resumed)
				OnPause();
			resumed = started = false;
			OnStop();
		}

		internal void PerformRestart()
		{
			if (started || IsFinishing)
				return;
			OnRestart();
			PerformStartAndResume();
		}

		sealed class Question(Func<string, bool> answer) : IDeviceScreen
		{
			public bool OnCommand(string line)
			{
				return answer(line);
			}
		}
	}
}
