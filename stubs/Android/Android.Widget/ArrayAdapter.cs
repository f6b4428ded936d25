// Stand-in for Android.Widget.ArrayAdapter and IListAdapter: the rows of a dialog's list. By default a
// row is the item layout with the item's text in its text view; a dialog prints what each row shows.
using System.Collections;
using Android.Content;
using Android.Views;

namespace Android.Widget
{
	public interface IListAdapter
	{
		int Count { get; }
		View GetView(int position, View convertView, ViewGroup parent);
	}

	public class ArrayAdapter : Java.Lang.Object, IListAdapter
	{
		readonly int resource, textViewResourceId;
		readonly IList objects;

		public ArrayAdapter(Context context, int resource, int textViewResourceId, IList objects)
		{
			Context = context;
			this.resource = resource;
			this.textViewResourceId = textViewResourceId;
			this.objects = objects;
		}

		public Context Context { get; }

		public int Count
		{
			get { return objects.Count; }
		}

		public virtual View GetView(int position, View convertView, ViewGroup parent)
		{
			var row = convertView ?? ((LayoutInflater)Context.GetSystemService(Context.LayoutInflaterService)).Inflate(resource, null);
			((TextView)row.FindViewById(textViewResourceId)).Text = objects[position]?.ToString();
			return row;
		}
	}
}
