// Stand-in for Play Core's listeners (Com.Google.Android.Play.Core.Listeners). The game only imports
// the namespace, so this placeholder type is all there is.
namespace Com.Google.Android.Play.Core.Listeners
{
	public interface IStateUpdatedListener
	{
	}
}
