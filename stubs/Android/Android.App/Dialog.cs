// Stand-in for Android.App.Dialog, the base of both AlertDialog flavours, and what their builders
// gather. A shown dialog prints on the device's console and takes the typed lines: a number taps an
// item, positive/negative/neutral a button, back is the back key (the key listener, else the dialog is
// cancelled). Dismiss listeners are called on the UI thread after the dialog has gone, as on Android.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace Android.App
{
	public class Dialog : Java.Lang.Object, IDialogInterface, IDeviceScreen
	{
		internal readonly DialogContent Content;
		bool showing;

		/// <summary>
		/// Dialogs here are made only from builder content, unlike Android, where Dialog also has a
		/// public constructor taking a Context.
		/// </summary>
		internal Dialog(DialogContent content)
		{
			Content = content;
		}

		/// <summary>
		/// A title set after Show is not printed again in this stub, while on Android it changes
		/// the dialog already on screen.
		/// </summary>
		public void SetTitle(int titleId)
		{
			Content.Title = Content.Text(titleId);
		}

		public void SetOnDismissListener(IDialogInterfaceOnDismissListener listener)
		{
			Content.OnDismiss = listener;
		}

		public void Show()
		{
			if (showing)
				return;
			showing = true;
			Content.Print();
			Device.PushScreen(this);
		}

		public void Dismiss()
		{
			if (!showing)
				return;
			showing = false;
			Device.PopScreen(this);
			var listener = Content.OnDismiss;
			if (listener != null)
				Device.Post(() => listener.OnDismiss(this));
		}

		bool IDeviceScreen.OnCommand(string line)
		{
			int index;
			if (int.TryParse(line, out index) && Content.ItemCount > 0)
			{
				if (index < 0 || index >= Content.ItemCount)
				{
					Device.Print("[dialog] no item " + index);
					return true;
				}
				if (Content.SingleChoice)
					Content.CheckedItem = index;
				Content.OnItem(this, new DialogClickEventArgs(index));
				if (!Content.SingleChoice)
					Dismiss();
				return true;
			}
			int which = Array.IndexOf(DialogContent.ButtonNames, line);
			if (which >= 0 && Content.Buttons[which].Text != null)
			{
				Content.Buttons[which].Handler?.Invoke(this, new DialogClickEventArgs(-1 - which));
				Dismiss();
				return true;
			}
			if (line != "back")
				return false;
			var keys = Content.OnKey;
			bool down = keys != null && keys.OnKey(this, Keycode.Back, new KeyEvent(KeyEventActions.Down, Keycode.Back));
			bool up = keys != null && keys.OnKey(this, Keycode.Back, new KeyEvent(KeyEventActions.Up, Keycode.Back));
			// The back key only dismisses here, while Android cancels the dialog, which calls its
			// cancel listener before the dismiss.
			if (!down && !up && Content.Cancelable)
				Dismiss();
			return true;
		}
	}

	// What an AlertDialog shows, gathered by its builder.
	sealed class DialogContent
	{
		internal static readonly string[] ButtonNames = { "positive", "negative", "neutral" };
		readonly Context context;
		public string Title, Message;
		public string[] Items;
		public IListAdapter Adapter;
		public bool SingleChoice;
		public int CheckedItem = -1;
		public EventHandler<DialogClickEventArgs> OnItem;
		public View View;
		public (string Text, EventHandler<DialogClickEventArgs> Handler)[] Buttons = new (string, EventHandler<DialogClickEventArgs>)[3];
		public bool Cancelable = true;
		public IDialogInterfaceOnDismissListener OnDismiss;
		public IDialogInterfaceOnKeyListener OnKey;

		public DialogContent(Context context)
		{
			this.context = context;
		}

		public string Text(int resId)
		{
			return context.Resources.GetString(resId);
		}

		public DialogContent Copy()
		{
			var copy = (DialogContent)MemberwiseClone();
			copy.Buttons = ((string, EventHandler<DialogClickEventArgs>)[])Buttons.Clone();
			return copy;
		}

		public int ItemCount
		{
			get { return Items?.Length ?? Adapter?.Count ?? 0; }
		}

		public void Print()
		{
			Device.Print("[dialog] " + Title);
			if (Message != null)
				Device.Print("  " + Message.Replace("\n", "\n  "));
			for (int i = 0; i < ItemCount; i++)
				Device.Print("  " + i + ": " + (i == CheckedItem ? "✓ " : "") + (Items != null ? Items[i] : Adapter.GetView(i, null, null).Describe()));
			if (View != null)
				Device.Print(("  view: " + View.LayoutName + " " + View.Describe()).TrimEnd());
			for (int i = 0; i < 3; i++)
				if (Buttons[i].Text != null)
					Device.Print("  " + ButtonNames[i] + ": " + Buttons[i].Text);
		}
	}
}
