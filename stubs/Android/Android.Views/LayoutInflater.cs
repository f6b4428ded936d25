// Stand-in for Android.Views.LayoutInflater: builds views from the app's layout files
// (Resources/layout/<name>.xml): TextView and ImageView elements become those views, elements with
// children view groups; android:id, android:text, android:src and android:background are read.
using System.Xml.Linq;
using Android.Content;
using Android.Content.Res;
using Android.Widget;

namespace Android.Views
{
	public class LayoutInflater : Java.Lang.Object
	{
		static readonly XNamespace android = "http://schemas.android.com/apk/res/android";
		readonly Context context;

		internal LayoutInflater(Context context)
		{
			this.context = context;
		}

		public View Inflate(int resource, ViewGroup root)
		{
			var view = Build(XDocument.Load(Resources.FileOf(resource)).Root);
			view.LayoutName = Resources.Find(resource).Name;
			if (root == null)
				return view;
			root.Add(view);
			return root;
		}

		View Build(XElement e)
		{
			View view;
			switch (e.Name.LocalName)
			{
			case "TextView":
			case "Button":
				view = new TextView(context) { Text = Value((string)e.Attribute(android + "text")) };
				break;
			case "ImageView":
				var image = new ImageView(context);
				int src = Reference((string)e.Attribute(android + "src"));
				if (src != 0)
					image.SetImageResource(src);
				view = image;
				break;
			// Android instantiates the class an element names and fails on an unknown one; here
			// any other element becomes a View, or a ViewGroup when it has children.
			default:
				view = e.HasElements ? new ViewGroup(context) : new View(context);
				break;
			}
			view.Id = Reference((string)e.Attribute(android + "id"));
			int background = Reference((string)e.Attribute(android + "background"));
			if (background != 0)
				view.SetBackgroundResource(background);
			foreach (var child in e.Elements())
				((ViewGroup)view).Add(Build(child));
			return view;
		}

		// The id of "@+id/name", "@string/name", "@drawable/name", "@anim/name"; 0 for anything else.
		int Reference(string value)
		{
			if (value == null || !value.StartsWith("@") || !value.Contains("/"))
				return 0;
			string[] parts = value.TrimStart('@', '+').Split('/');
			return context.Resources.GetIdentifier(parts[1], parts[0], context.PackageName);
		}

		string Value(string text)
		{
			int id = text != null && text.StartsWith("@string/") ? Reference(text) : 0;
			return id != 0 ? context.Resources.GetString(id) : text;
		}
	}
}
