// Stand-in for AndroidX.AppCompat.App.AlertDialog and its Builder (see Android.App/Dialog.cs for how a
// dialog shows on the device's console).
using System;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace AndroidX.AppCompat.App
{
	public class AlertDialog : Dialog
	{
		AlertDialog(DialogContent content) : base(content) { }

		public void SetMessage(string message)
		{
			Content.Message = message;
		}

		public class Builder : Java.Lang.Object
		{
			readonly DialogContent content;

			public Builder(Context context)
			{
				content = new DialogContent(context);
			}

			public Builder SetTitle(string title)
			{
				content.Title = title;
				return this;
			}

			public Builder SetTitle(int titleId)
			{
				return SetTitle(content.Text(titleId));
			}

			public Builder SetMessage(string message)
			{
				content.Message = message;
				return this;
			}

			public Builder SetMessage(int messageId)
			{
				return SetMessage(content.Text(messageId));
			}

			public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler)
			{
				content.Buttons[0] = (text, handler);
				return this;
			}

			public Builder SetPositiveButton(int textId, EventHandler<DialogClickEventArgs> handler)
			{
				return SetPositiveButton(content.Text(textId), handler);
			}

			public Builder SetNegativeButton(int textId, EventHandler<DialogClickEventArgs> handler)
			{
				content.Buttons[1] = (content.Text(textId), handler);
				return this;
			}

			public Builder SetNeutralButton(string text, EventHandler<DialogClickEventArgs> handler)
			{
				content.Buttons[2] = (text, handler);
				return this;
			}

			public Builder SetNeutralButton(int textId, EventHandler<DialogClickEventArgs> handler)
			{
				return SetNeutralButton(content.Text(textId), handler);
			}

			public Builder SetItems(string[] items, EventHandler<DialogClickEventArgs> handler)
			{
				content.Items = items;
				content.OnItem = handler;
				// Android's setItems leaves an earlier single-choice setting in place; here it
				// turns the list back into a plain one with no checked row.
				content.SingleChoice = false;
				content.CheckedItem = -1;
				return this;
			}

			public Builder SetSingleChoiceItems(string[] items, int checkedItem, EventHandler<DialogClickEventArgs> handler)
			{
				SetItems(items, handler);
				content.SingleChoice = true;
				content.CheckedItem = checkedItem;
				return this;
			}

			public Builder SetAdapter(IListAdapter adapter, EventHandler<DialogClickEventArgs> handler)
			{
				content.Adapter = adapter;
				content.OnItem = handler;
				return this;
			}

			public Builder SetView(View view)
			{
				content.View = view;
				return this;
			}

			public Builder SetCancelable(bool cancelable)
			{
				content.Cancelable = cancelable;
				return this;
			}

			public Builder SetOnDismissListener(IDialogInterfaceOnDismissListener onDismissListener)
			{
				content.OnDismiss = onDismissListener;
				return this;
			}

			// Each dialog gets its own copy of what the builder has gathered so far.
			public AlertDialog Create()
			{
				return new AlertDialog(content.Copy());
			}
		}
	}
}
