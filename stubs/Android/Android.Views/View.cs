// Stand-in for Android.Views.View and ViewGroup: a tree of views built from the app's layout files,
// found by id; the window's decor view has the size of the game window.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Content.Res;
using Android.Graphics.Drawables;
using Android.Runtime;

namespace Android.Views
{
	public enum ViewStates
	{
		Visible = 0,
		Invisible = 4,
		Gone = 8,
	}

	public class View : Java.Lang.Object
	{
		internal int Id;
		internal ViewGroup Parent;
		// The layout the view was inflated from (its root view only).
		internal string LayoutName;

		public View(Context context) { }
		protected View(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

		public ViewStates Visibility { get; set; }
		public Drawable Background { get; private set; }

		public virtual int Width
		{
			get { return 0; }
		}

		public virtual int Height
		{
			get { return 0; }
		}

		public View RootView
		{
			get { return Parent == null ? this : Parent.RootView; }
		}

		// The insets of the window the view is in; null when it is in none.
		public WindowInsets RootWindowInsets
		{
			get { return RootView is Window.Decor ? new WindowInsets() : null; }
		}

		public View FindViewById(int id)
		{
			return Views().FirstOrDefault(v => v.Id == id);
		}

		public T FindViewById<T>(int id) where T : View
		{
			return (T)FindViewById(id);
		}

		public void SetBackgroundResource(int resid)
		{
			Background = Drawable.FromResource(resid);
		}

		internal virtual IEnumerable<View> Views()
		{
			yield return this;
		}

		// The texts and pictures the view shows, as the console prints them.
		internal string Describe()
		{
			return string.Join(" ", Views().Select(v => v.Shows()).Where(s => !string.IsNullOrEmpty(s)));
		}

		internal virtual string Shows()
		{
			// A running frame animation shows as its name and frames.
			return Background is AnimationDrawable animation && animation.Running
				? "[" + animation.Name + " playing " + string.Join(" ", animation.Frames.Select(f => f.Drawable)) + "]"
				: null;
		}
	}

	public class ViewGroup : View
	{
		internal readonly List<View> Children = new List<View>();

		public ViewGroup(Context context) : base(context) { }
		protected ViewGroup(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

		internal void Add(View child)
		{
			child.Parent = this;
			Children.Add(child);
		}

		internal override IEnumerable<View> Views()
		{
			return base.Views().Concat(Children.SelectMany(c => c.Views()));
		}
	}

	public class WindowInsets : Java.Lang.Object
	{
		// This device's screen has no cut-out.
		public DisplayCutout DisplayCutout
		{
			get { return null; }
		}
	}

	public class DisplayCutout : Java.Lang.Object
	{
		public int SafeInsetLeft { get; }
		public int SafeInsetTop { get; }
		public int SafeInsetRight { get; }
		public int SafeInsetBottom { get; }
	}

	public class Window : Java.Lang.Object
	{
		readonly Decor decor = new Decor();

		public View DecorView
		{
			get { return decor; }
		}

		// The window's top view: as big as the game window; the activity's content view goes inside it.
		internal class Decor : ViewGroup
		{
			public Decor() : base(null) { }

			public override int Width
			{
				get { return Android.App.Device.ScreenSize().Width; }
			}

			public override int Height
			{
				get { return Android.App.Device.ScreenSize().Height; }
			}

			internal void SetContent(View content)
			{
				Children.Clear();
				if (content != null)
					Add(content);
			}
		}
	}
}
