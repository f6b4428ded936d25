// Stand-in for MonoGame-Android's AndroidGameActivity (the base of the app's activity) and the
// Android-only members MonoGame.Framework.DesktopGL lacks, as C# 14 extension members: Game.Activity
// and GraphicsDevice.IsUintElementsAvailable. It also ties the device's UI thread to the game loop:
// what the device queues (Device.Post) runs on the game's thread between frames, through MonoGame's
// own queue of actions for its main thread (the internal Microsoft.Xna.Framework.Threading). The game's
// view becoming the content (before the game runs) gives its graphics the HiDef profile where the adapter
// has it: MonoGame-Android builds 32-bit index buffers where GL has them, DesktopGL only in HiDef.
// While the activity is paused its game is suspended, as MonoGame-Android stops its game view.
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using Android.App;
using Android.OS;
using Microsoft.Xna.Framework.Graphics;

namespace Microsoft.Xna.Framework
{
	public class AndroidGameActivity : Activity
	{
		internal static AndroidGameActivity Current;
		static readonly FieldInfo mainThreadId;
		static readonly PropertyInfo game = typeof(Game).GetProperty("Instance", BindingFlags.NonPublic | BindingFlags.Static);

		static AndroidGameActivity()
		{
			var threading = typeof(Game).Assembly.GetType("Microsoft.Xna.Framework.Threading", true);
			// Its class constructor takes the thread that runs it for the main thread: run it now, before
			// another thread touches it, so that OnCreate's choice stands.
			RuntimeHelpers.RunClassConstructor(threading.TypeHandle);
			mainThreadId = threading.GetField("_mainThreadId", BindingFlags.NonPublic | BindingFlags.Static);
			var onUiThread = (Action<Action>)threading.GetMethod("OnUIThread", BindingFlags.NonPublic | BindingFlags.Static, new[] { typeof(Action) })
				.CreateDelegate(typeof(Action<Action>));
			Device.ScheduleOnGameLoop = onUiThread;
			Device.ScreenSize = () =>
			{
				var bounds = ((Game)game.GetValue(null))?.Window.ClientBounds ?? Rectangle.Empty;
				return (bounds.Width, bounds.Height);
			};
		}

		protected override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
			Current = this;
			// The activity's thread, the device's UI thread, is the thread the game runs on: MonoGame's main thread.
			mainThreadId.SetValue(null, System.Environment.CurrentManagedThreadId);
		}

		/// <summary>Set by the device's host: takes the window's input while the game is suspended, so that
		/// nothing acts on it.</summary>
		public static Action WhileSuspended;
		bool paused;

		// No Update, no Draw and no touches until the activity resumes; the device's queue still runs. The time
		// away is not handed to the game.
		protected override void OnPause()
		{
			base.OnPause();
			paused = true;
			Device.Post(() =>
			{
				while (paused && !IsFinishing)
				{
					Device.RunPending();
					WhileSuspended?.Invoke();
					Thread.Sleep(10);
				}
				((Game)game.GetValue(null))?.ResetElapsedTime();
			});
		}

		protected override void OnResume()
		{
			base.OnResume();
			paused = false;
		}

		// The game goes with its activity.
		protected override void OnDestroy()
		{
			base.OnDestroy();
			((Game)game.GetValue(null))?.Exit();
		}

		public new void SetContentView(Android.Views.View view)
		{
			var graphics = ((Game)game.GetValue(null))?.Services.GetService(typeof(IGraphicsDeviceManager)) as GraphicsDeviceManager;
			if (graphics != null && GraphicsAdapter.DefaultAdapter.IsProfileSupported(GraphicsProfile.HiDef))
				graphics.GraphicsProfile = GraphicsProfile.HiDef;
			base.SetContentView(view);
		}
	}

	public static class AndroidGameExtensions
	{
		extension(Game)
		{
			/// <summary>The running game activity.</summary>
			public static AndroidGameActivity Activity
			{
				get { return AndroidGameActivity.Current; }
			}
		}

		extension(GraphicsDevice graphicsDevice)
		{
			/// <summary>Whether index buffers may hold 32-bit indices: GL has them, the Reach profile forbids them.</summary>
			public bool IsUintElementsAvailable
			{
				get { return graphicsDevice.GraphicsProfile != GraphicsProfile.Reach; }
			}
		}
	}
}
