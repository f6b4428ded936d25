// Stand-in for Android.Graphics.Drawables.Drawable and AnimationDrawable: a picture from the app's
// resources; an <animation-list> resource (Resources/anim/) becomes an AnimationDrawable of its frames.
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Android.Content.Res;

namespace Android.Graphics.Drawables
{
	public class Drawable : Java.Lang.Object
	{
		internal string Name;

		internal static Drawable FromResource(int id)
		{
			string file = Resources.FileOf(id);
			var drawable = file.EndsWith(".xml") && XDocument.Load(file).Root.Name.LocalName == "animation-list"
				? new AnimationDrawable(XDocument.Load(file).Root)
				: new Drawable();
			drawable.Name = Resources.Find(id).Name;
			return drawable;
		}
	}

	public class AnimationDrawable : Drawable
	{
		static readonly XNamespace android = "http://schemas.android.com/apk/res/android";
		// Each frame's drawable and how long it shows, in milliseconds.
		internal readonly List<(string Drawable, int Duration)> Frames;
		internal bool Running;

		internal AnimationDrawable(XElement list)
		{
			Frames = list.Elements("item").Select(i => (((string)i.Attribute(android + "drawable")).Split('/').Last(), (int?)i.Attribute(android + "duration") ?? 0)).ToList();
		}

		public void Start()
		{
			Running = true;
		}
	}
}
