// Stand-in for the ad SDK's AdProvider interface (Java side), as far as it is called: a provider's flavor.
namespace com.amazon.device.ads
{
    public interface AdProvider
    {
        string getFlavor();
    }
}
