// Stand-in for Material Components' bottom sheet (Google.Android.Material.BottomSheet). The game only
// imports the namespace, so this placeholder type is all there is.
namespace Google.Android.Material.BottomSheet
{
	public class BottomSheetDialog
	{
	}
}
