// Stand-in for AndroidX.Lifecycle.ILifecycleOwner: what a back-press callback is tied to (an activity).
namespace AndroidX.Lifecycle
{
	public interface ILifecycleOwner
	{
	}
}
