using System;
using Android.Content;
using Android.Widget;
using Android.Views;

namespace CubeXNA
{
	internal class BackButtonListener : Java.Lang.Object, IDialogInterfaceOnDismissListener
	{
		public void OnDismiss(IDialogInterface dialog)
		{
			Activity1.DialogDismiss();
		}
	}

	internal class PuzzleSelectFlowListener : Java.Lang.Object, IDialogInterfaceOnDismissListener
	{
		private EventHandler handler;
		public PuzzleSelectFlowListener(EventHandler h)
		{
			handler = h;
		}

		public void OnDismiss(IDialogInterface dialog)
		{
			if (handler != null)
				handler(this, null);
			Activity1.DialogDismiss();
		}
	}

	public class PuzzleAdapter : ArrayAdapter
	{
		int itemLayout, textId, imageId;
		System.Collections.IList puzzleList, pictureList;

		public PuzzleAdapter(Context context, int resource, int textViewResourceId, int imageViewResourceId,
					System.Collections.IList objects, System.Collections.IList subObjects)
			: base(context, resource, textViewResourceId, objects)
		{
			itemLayout = resource;
			textId = textViewResourceId;
			imageId = imageViewResourceId;
			puzzleList = objects;
			pictureList = subObjects;
		}

		public override Android.Views.View GetView(int position, Android.Views.View convertView, ViewGroup parent)
		{
			Android.Views.View puzzleRow = convertView;
			if (null == puzzleRow)
			{
				Android.Views.LayoutInflater inflater = (Android.Views.LayoutInflater)Context.GetSystemService(Context.LayoutInflaterService);
				puzzleRow = inflater.Inflate(itemLayout, null);
			}

			TextView puzzleText = (TextView)puzzleRow.FindViewById(textId);
			puzzleText.Text = (string)puzzleList[position];
			ImageView puzzlePic = (ImageView)puzzleRow.FindViewById(imageId);
			puzzlePic.SetImageResource((int)pictureList[position]);

			return puzzleRow;
		}
	}
}
