// Stand-in for Android.Content's dialog interfaces (IDialogInterface and its listeners) and
// DialogClickEventArgs, what a dialog hands to its click handlers.
using System;
using Android.Views;

namespace Android.Content
{
	public interface IDialogInterface
	{
		void Dismiss();
	}

	public interface IDialogInterfaceOnDismissListener
	{
		void OnDismiss(IDialogInterface dialog);
	}

	public interface IDialogInterfaceOnKeyListener
	{
		bool OnKey(IDialogInterface dialog, Keycode keyCode, KeyEvent e);
	}

	public class DialogClickEventArgs : EventArgs
	{
		public DialogClickEventArgs(int which)
		{
			Which = which;
		}

		// The item's index, or -1 positive, -2 negative, -3 neutral for a button.
		public int Which { get; }
	}
}
