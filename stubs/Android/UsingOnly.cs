// Stand-ins for types and namespaces the app only names in `using` / `using static` directives:
// Android.Icu.Text.CaseMap and IDNA, Android.Icu.Util.LocaleData, Android.Provider.Contacts,
// Android.Telephony, Android.Text.Method and Google.Android.Material.BottomSheet. None of their
// members is used.
namespace Android.Icu.Text
{
	public class CaseMap : Java.Lang.Object { }
	public class IDNA : Java.Lang.Object { }
}

namespace Android.Icu.Util
{
	public class LocaleData : Java.Lang.Object { }
}

namespace Android.Provider
{
	public class Contacts : Java.Lang.Object { }
}

namespace Android.Telephony
{
	public class TelephonyManager : Java.Lang.Object { }
}

namespace Android.Text.Method
{
	public class LinkMovementMethod : Java.Lang.Object { }
}

namespace Google.Android.Material.BottomSheet
{
	public class BottomSheetDialog : global::Java.Lang.Object { }
}
