// Stand-in for Android.Views.KeyEvent, Keycode and KeyEventActions: the key events a dialog's key
// listener gets when the console's "back" presses the back key.
namespace Android.Views
{
	public enum Keycode
	{
		Back = 4,
	}

	public enum KeyEventActions
	{
		Down = 0,
		Up = 1,
	}

	public class KeyEvent : Java.Lang.Object
	{
		public KeyEvent(KeyEventActions action, Keycode code)
		{
			Action = action;
			KeyCode = code;
		}

		public KeyEventActions Action { get; }
		public Keycode KeyCode { get; }
	}
}
