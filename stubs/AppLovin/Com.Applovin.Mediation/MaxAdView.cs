// Stand-in for AppLovin MAX's banner view (Com.Applovin.Mediation.MaxAdView): a banner (a leader on
// tablets) that is displayed once it has loaded and is visible. The device's console shows it, and its hiding.
using Android.App;
using Android.Content;
using Android.Views;
using Com.Applovin.Sdk;

namespace Com.Applovin.Mediation
{
	public class MaxAdView : View
	{
		readonly MaxAdBase ad;
		MaxAd displayed;

		public MaxAdView(string adUnitId, Context context) : base(context)
		{
			ad = new MaxAdBase(adUnitId, AppLovinSdkUtils.IsTablet(context) ? MaxAdFormat.Leader : MaxAdFormat.Banner, context);
		}

		public new ViewStates Visibility
		{
			get { return base.Visibility; }
			set
			{
				if (value != ViewStates.Visible && base.Visibility == ViewStates.Visible && displayed != null)
					Device.Print("[ad] " + ad.Format + " hidden");
				base.Visibility = value;
				Display();
			}
		}

		public void SetListener(IMaxAdViewAdListener listener)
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
			ad.LoadAd(Display);
		}

		// A loaded banner is displayed when it is visible; each loaded banner is displayed once.
		void Display()
		{
			MaxAd loaded = ad.Loaded;
			if (base.Visibility != ViewStates.Visible || loaded == null || loaded == displayed)
				return;
			displayed = loaded;
			Device.Print("[ad] " + ad.Format + " " + ad.Format.Size.Width + "x" + ad.Format.Size.Height + " bid=" + ad.Bid());
			Device.Post(() => ad.Listener?.OnAdDisplayed(loaded));
		}
	}
}
