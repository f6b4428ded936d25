// Stand-in for Android.Net.Uri: a parsed address (scheme and the text as given).
using Android.OS;

namespace Android.Net
{
	public class Uri : Java.Lang.Object, IParcelable
	{
		readonly string text;

		Uri(string text)
		{
			this.text = text;
		}

		public static Uri Parse(string uriString)
		{
			return new Uri(uriString);
		}

		// The part before the first ':' (null for a relative address).
		public string Scheme
		{
			get
			{
				int colon = text.IndexOf(':');
				return colon > 0 && text.IndexOfAny(new[] { '/', '?', '#' }, 0, colon) < 0 ? text.Substring(0, colon) : null;
			}
		}

		public override string ToString()
		{
			return text;
		}
	}
}
