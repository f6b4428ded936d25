// Stand-in for Android.Widget.Toast: a short message printed on the device's console.
using Android.App;
using Android.Content;

namespace Android.Widget
{
	public enum ToastLength
	{
		Short = 0,
		Long = 1,
	}

	public class Toast : Java.Lang.Object
	{
		readonly string text;

		Toast(string text)
		{
			this.text = text;
		}

		public static Toast MakeText(Context context, string text, ToastLength duration)
		{
			return new Toast(text);
		}

		public void Show()
		{
			Device.Print("[toast] " + text);
		}
	}
}
