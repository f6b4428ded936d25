// The device's touchscreen: the game window, moved to the screen's top-left corner, and its left-button
// presses, drags and releases turned into touches on MonoGame's TouchPanel (through its internal
// TouchPanel.AddEvent), as an emulator does. They are taken from SDL's own events (an SDL event watch,
// on the game's thread), which see every move made while the button is held. While the game is suspended
// (its activity paused) the window's mouse events are taken and dropped, and a touch in progress ends.
using System;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input.Touch;

namespace AndroidHost
{
	static unsafe class Touchscreen
	{
		const uint MouseMotion = 0x400, MouseButtonDown = 0x401, MouseButtonUp = 0x402, MouseWheel = 0x403;
		const byte LeftButton = 1;
		const int TouchId = 1;
		static Action<int, TouchLocationState, Vector2> addEvent;
		static bool down, dropping;
		static Vector2 last;
		static delegate* unmanaged[Cdecl]<void> pumpEvents;
		static delegate* unmanaged[Cdecl]<uint, uint, void> flushEvents;

		// Call it on the game's thread once the game runs.
		public static void Attach()
		{
			var game = (Game)typeof(Game).GetProperty("Instance", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
			addEvent = (Action<int, TouchLocationState, Vector2>)typeof(TouchPanel)
				.GetMethod("AddEvent", BindingFlags.NonPublic | BindingFlags.Static, new[] { typeof(int), typeof(TouchLocationState), typeof(Vector2) })
				.CreateDelegate(typeof(Action<int, TouchLocationState, Vector2>));
			string bundled = Path.Combine(AppContext.BaseDirectory, "runtimes", "linux-x64", "native", "libSDL2-2.0.so.0");
			IntPtr sdl = NativeLibrary.Load(File.Exists(bundled) ? bundled : "libSDL2-2.0.so.0");
			var addEventWatch = (delegate* unmanaged[Cdecl]<delegate* unmanaged[Cdecl]<IntPtr, byte*, int>, IntPtr, void>)NativeLibrary.GetExport(sdl, "SDL_AddEventWatch");
			addEventWatch(&OnEvent, IntPtr.Zero);
			pumpEvents = (delegate* unmanaged[Cdecl]<void>)NativeLibrary.GetExport(sdl, "SDL_PumpEvents");
			flushEvents = (delegate* unmanaged[Cdecl]<uint, uint, void>)NativeLibrary.GetExport(sdl, "SDL_FlushEvents");
			AndroidGameActivity.WhileSuspended = DropInput;
			MoveToCorner(sdl, game.Window.Handle);
		}

		// A full-screen window that no window manager has placed stays where SDL first centred it: X11
		// moves it (SDL_SysWMinfo: the version at byte 0, the subsystem at 4, X11's display and window at 8, 16).
		static void MoveToCorner(IntPtr sdl, IntPtr window)
		{
			byte* info = stackalloc byte[128];
			info[0] = 2;
			var getWindowWMInfo = (delegate* unmanaged[Cdecl]<IntPtr, byte*, int>)NativeLibrary.GetExport(sdl, "SDL_GetWindowWMInfo");
			if (getWindowWMInfo(window, info) == 0 || *(int*)(info + 4) != 2)
				return;
			IntPtr x11 = NativeLibrary.Load("libX11.so.6");
			IntPtr display = *(IntPtr*)(info + 8);
			((delegate* unmanaged[Cdecl]<IntPtr, IntPtr, int, int, int>)NativeLibrary.GetExport(x11, "XMoveWindow"))(display, *(IntPtr*)(info + 16), 0, 0);
			((delegate* unmanaged[Cdecl]<IntPtr, int>)NativeLibrary.GetExport(x11, "XFlush"))(display);
		}

		static void DropInput()
		{
			if (down)
			{
				down = false;
				addEvent(TouchId, TouchLocationState.Released, last);
			}
			dropping = true;
			pumpEvents();
			flushEvents(MouseMotion, MouseWheel);
			dropping = false;
		}

		// SDL_MouseButtonEvent: button at byte 16, x and y at 20 and 24; SDL_MouseMotionEvent: the button
		// state at 16, x and y at 20 and 24.
		[UnmanagedCallersOnly(CallConvs = new[] { typeof(CallConvCdecl) })]
		static int OnEvent(IntPtr userdata, byte* e)
		{
			uint type = *(uint*)e;
			var position = new Vector2(*(int*)(e + 20), *(int*)(e + 24));
			if (dropping)
				return 0;
			if (type == MouseButtonDown && e[16] == LeftButton && !down)
			{
				down = true;
				addEvent(TouchId, TouchLocationState.Pressed, last = position);
			}
			else if (type == MouseMotion && down)
				addEvent(TouchId, TouchLocationState.Moved, last = position);
			else if (type == MouseButtonUp && e[16] == LeftButton && down)
			{
				down = false;
				addEvent(TouchId, TouchLocationState.Released, position);
			}
			return 0;
		}
	}
}
