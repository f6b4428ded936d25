// Stand-ins for Android.App.ActionBar and Android.App.Assist.AssistStructure: the app only names them
// in `using static` directives and uses none of their members.
namespace Android.App
{
	public class ActionBar : Java.Lang.Object
	{
	}
}

namespace Android.App.Assist
{
	public class AssistStructure : Java.Lang.Object
	{
	}
}
