// Stand-in for the platform Android.App.AlertDialog and its Builder (see Dialog.cs for how a dialog
// shows on the device's console).
using System;
using Android.Content;

namespace Android.App
{
	public class AlertDialog : Dialog
	{
		AlertDialog(DialogContent content) : base(content) { }

		public class Builder : Java.Lang.Object
		{
			readonly DialogContent content;

			public Builder(Context context)
			{
				content = new DialogContent(context);
			}

			public Builder SetTitle(int titleId)
			{
				content.Title = content.Text(titleId);
				return this;
			}

			public Builder SetMessage(string message)
			{
				content.Message = message;
				return this;
			}

			public Builder SetPositiveButton(int textId, EventHandler<DialogClickEventArgs> handler)
			{
				content.Buttons[0] = (content.Text(textId), handler);
				return this;
			}

			public Builder SetNegativeButton(int textId, EventHandler<DialogClickEventArgs> handler)
			{
				content.Buttons[1] = (content.Text(textId), handler);
				return this;
			}

			public Builder SetOnKeyListener(IDialogInterfaceOnKeyListener onKeyListener)
			{
				content.OnKey = onKeyListener;
				return this;
			}

			public AlertDialog Show()
			{
				var dialog = new AlertDialog(content.Copy());
				dialog.Show();
				return dialog;
			}
		}
	}
}
