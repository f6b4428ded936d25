// Stand-in for AppLovin MAX's interstitial ad (Com.Applovin.Mediation.MaxInterstitialAd).
using Android.App;

namespace Com.Applovin.Mediation
{
	public class MaxInterstitialAd : Java.Lang.Object
	{
		readonly MaxFullscreenAd ad;

		public MaxInterstitialAd(string adUnitId, Activity activity)
		{
			ad = new MaxFullscreenAd(adUnitId, MaxAdFormat.Interstitial, activity);
		}

		public bool IsReady
		{
			get { return ad.Loaded != null; }
		}

		public void SetListener(IMaxAdListener listener)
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

		/// <summary>
		/// Fails only before SDK initialisation, unlike MAX, which can also find no fill.
		/// </summary>
		public void LoadAd()
		{
			ad.LoadAd(null);
		}

		public void ShowAd(string placement)
		{
			ad.ShowAd(placement);
		}
	}
}
