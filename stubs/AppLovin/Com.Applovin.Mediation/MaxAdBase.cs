// Stand-in for what AppLovin MAX's ad objects share (Com.Applovin.Mediation): the ad unit, the local
// extra parameters the app hands to the ad, and loading. A load succeeds once the SDK is initialised.
// Listener calls come on the UI thread.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Com.Applovin.Sdk;

namespace Com.Applovin.Mediation
{
	class MaxAdBase
	{
		readonly Context context;
		readonly Dictionary<string, object> localExtras = new Dictionary<string, object>();
		public readonly string AdUnitId;
		public readonly MaxAdFormat Format;
		public IMaxAdListener Listener;
		public MaxAd Loaded;

		public MaxAdBase(string adUnitId, MaxAdFormat format, Context context)
		{
			AdUnitId = adUnitId;
			Format = format;
			this.context = context;
		}

		public void SetLocalExtraParameter(string key, object value)
		{
			localExtras[key] = value;
		}

		public object GetLocalExtraParameter(string key)
		{
			object value;
			return localExtras.TryGetValue(key, out value) ? value : null;
		}

		// The bid the ad carries: the keys of its local extra parameters.
		public string Bid()
		{
			return localExtras.Count == 0 ? "none" : string.Join(",", localExtras.Keys);
		}

		public void LoadAd(Action onLoaded)
		{
			Device.Post(() =>
			{
				if (!AppLovinSdk.GetInstance(context).IsInitialized)
				{
					Loaded = null;
					Device.Print("[ad] " + Format + " failed to load: the SDK is not initialised");
					Listener?.OnAdLoadFailed(AdUnitId, new MaxError("The SDK is not initialised"));
					return;
				}
				Loaded = new MaxAd(AdUnitId, Format);
				Listener?.OnAdLoaded(Loaded);
				onLoaded?.Invoke();
			});
		}
	}

	// A full-screen ad: shown, it covers the app (another activity: the app's pauses) until "back" closes
	// it; a rewarded video is watched to the end with "positive".
	class MaxFullscreenAd : MaxAdBase
	{
		public MaxFullscreenAd(string adUnitId, MaxAdFormat format, Context context) : base(adUnitId, format, context)
		{
		}

		public void ShowAd(string placement)
		{
			MaxAd ad = Loaded;
			if (ad == null)
			{
				Device.Post(() => Listener?.OnAdDisplayFailed(new MaxAd(AdUnitId, Format), new MaxError("The ad is not ready")));
				return;
			}
			Loaded = null;
			Device.Print("[ad] " + Format + (string.IsNullOrEmpty(placement) ? "" : " " + placement) + " bid=" + Bid());
			Device.Print(Format == MaxAdFormat.Rewarded ? "positive: watch to the end  back: close" : "back: close");
			Device.PushScreen(new Screen(this, ad));
			Device.Cover();
			Device.Post(() => Listener?.OnAdDisplayed(ad));
		}

		class Screen : IDeviceScreen
		{
			readonly MaxFullscreenAd owner;
			readonly MaxAd ad;
			bool watched;

			public Screen(MaxFullscreenAd owner, MaxAd ad)
			{
				this.owner = owner;
				this.ad = ad;
			}

			public bool OnCommand(string line)
			{
				if (line == "positive" && owner.Format == MaxAdFormat.Rewarded)
				{
					if (!watched)
					{
						watched = true;
						Device.Print("[ad] rewarded video watched to the end");
						Device.Post(() => (owner.Listener as IMaxRewardedAdListener)?.OnUserRewarded(ad, new MaxReward()));
					}
					return true;
				}
				if (line != "back")
					return false;
				Device.PopScreen(this);
				Device.Print("[ad] " + owner.Format + " closed");
				Device.Uncover();
				Device.Post(() => owner.Listener?.OnAdHidden(ad));
				return true;
			}
		}
	}
}
