// Stand-in for AppLovin MAX's rewarded ad (Com.Applovin.Mediation.MaxRewardedAd): one per ad unit.
using System.Collections.Generic;
using Android.App;

namespace Com.Applovin.Mediation
{
	public class MaxRewardedAd : Java.Lang.Object
	{
		static readonly Dictionary<string, MaxRewardedAd> instances = new Dictionary<string, MaxRewardedAd>();
		readonly MaxFullscreenAd ad;

		MaxRewardedAd(string adUnitId, Activity activity)
		{
			ad = new MaxFullscreenAd(adUnitId, MaxAdFormat.Rewarded, activity);
		}

		public static MaxRewardedAd GetInstance(string adUnitId, Activity activity)
		{
			MaxRewardedAd rewardedAd;
			if (!instances.TryGetValue(adUnitId, out rewardedAd))
				instances[adUnitId] = rewardedAd = new MaxRewardedAd(adUnitId, activity);
			return rewardedAd;
		}

		public bool IsReady
		{
			get { return ad.Loaded != null; }
		}

		public void SetListener(IMaxRewardedAdListener listener)
		{
			ad.Listener = listener;
		}

		public void SetLocalExtraParameter(string key, Java.Lang.Object value)
		{
			ad.SetLocalExtraParameter(key, value);
		}

		public object GetLocalExtraParameter(string key)
		{
			return ad.GetLocalExtraParameter(key);
		}

		public void LoadAd()
		{
			// In this stub a load fails only before the SDK initialises, unlike MAX, where a load
			// can also find no fill.
			ad.LoadAd(null);
		}

		public void ShowAd()
		{
			ad.ShowAd(null);
		}
	}
}
