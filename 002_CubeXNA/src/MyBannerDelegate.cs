/*
 * Listens to MAX banner events and forwards only two of them. A load goes to
 * Activity1.OnBannerLoaded, and a display sets Activity1.bannerShown and calls Activity1.AdLoaded.
 * Every other event, load and display failures included, is ignored.
 */
using Com.Applovin.Mediation;
using System;

namespace CubeXNA
{
    class MyBannerDelegate : Java.Lang.Object, IMaxAdViewAdListener
    {
        public void OnAdClicked(IMaxAd ad)
        {
        }

        public void OnAdCollapsed(IMaxAd ad)
        {
        }

        public void OnAdDisplayed(IMaxAd ad)
        {
            Activity1.bannerShown = true;
            Activity1.AdLoaded();
        }

        public void OnAdDisplayFailed(IMaxAd ad, IMaxError error)
        {
        }

        public void OnAdExpanded(IMaxAd ad)
        {
        }

        public void OnAdHidden(IMaxAd ad)
        {
        }

        public void OnAdLoaded(IMaxAd ad)
        {
            Activity1.OnBannerLoaded();
        }

        public void OnAdLoadFailed(string adUnitId, IMaxError error)
        {
        }
    }
}
