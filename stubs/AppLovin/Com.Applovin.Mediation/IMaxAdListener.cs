// Stand-in for the AppLovin MAX ad listener interfaces (Com.Applovin.Mediation). They hold only the
// members the game's delegates implement.
namespace Com.Applovin.Mediation
{
	public interface IMaxAdListener
	{
		void OnAdLoaded(IMaxAd ad);
		void OnAdLoadFailed(string adUnitId, IMaxError error);
		void OnAdDisplayed(IMaxAd ad);
		void OnAdDisplayFailed(IMaxAd ad, IMaxError error);
		void OnAdClicked(IMaxAd ad);
		void OnAdHidden(IMaxAd ad);
	}

	public interface IMaxAdViewAdListener : IMaxAdListener
	{
		void OnAdExpanded(IMaxAd ad);
		void OnAdCollapsed(IMaxAd ad);
	}

	public interface IMaxRewardedAdListener : IMaxAdListener
	{
		void OnUserRewarded(IMaxAd ad, IMaxReward reward);
	}
}
