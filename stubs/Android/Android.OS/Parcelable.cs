// Stand-in for Android.OS.IParcelable: what an Intent extra can carry (an Android.Net.Uri here), and
// Android.OS.Environment, which the app only names in a `using static` directive.
namespace Android.OS
{
	public interface IParcelable
	{
	}

	public class Environment : Java.Lang.Object
	{
	}
}
