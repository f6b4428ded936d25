// Stand-in for Android.Widget's TextView and ImageView: views that keep the text or picture they show.
using Android.Content;
using Android.Content.Res;
using Android.Views;

namespace Android.Widget
{
	public class TextView : View
	{
		public TextView(Context context) : base(context) { }

		public string Text { get; set; }

		internal override string Shows()
		{
			return Text;
		}
	}

	public class ImageView : View
	{
		string picture;

		public ImageView(Context context) : base(context) { }

		public void SetImageResource(int resId)
		{
			// 0 is no picture, as on Android.
			picture = resId == 0 ? null : Resources.Find(resId).Name;
		}

		internal override string Shows()
		{
			return picture == null ? base.Shows() : "[" + picture + "]";
		}
	}
}
