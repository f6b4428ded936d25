// Stand-in for Android.Text.Html and ISpanned: HTML turned into its plain text.
using System.Net;
using System.Text.RegularExpressions;

namespace Android.Text
{
	public interface ISpanned : Java.Lang.ICharSequence
	{
	}

	public class Html : Java.Lang.Object
	{
		/// <summary>
		/// Android keeps styling as spans; this stub keeps only plain text.
		/// </summary>
		public static ISpanned FromHtml(string source)
		{
			string text = Regex.Replace(source, @"<br\s*/?>|</p>", "\n", RegexOptions.IgnoreCase);
			return new Spanned(WebUtility.HtmlDecode(Regex.Replace(text, "<[^>]*>", "")));
		}

		sealed class Spanned : Java.Lang.Object, ISpanned
		{
			readonly string text;

			public Spanned(string text)
			{
				this.text = text;
			}

			public override string ToString()
			{
				return text;
			}
		}
	}
}
