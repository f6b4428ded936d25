/*
 * Passes MAX interstitial load results on to AdManager and restarts AdManager's cooldown when the
 * ad is closed.
 */
using Com.Applovin.Mediation;
using System;

namespace CubeXNA
{
    class MyInterDelegate : Java.Lang.Object, IMaxAdListener
    {
        public void OnAdClicked(IMaxAd ad)
        {
        }

        public void OnAdDisplayed(IMaxAd ad)
        {
        }

        public void OnAdDisplayFailed(IMaxAd ad, IMaxError error)
        {
            // AdManager.ForceInterstitialShow runs first and the two flags are cleared after it.
            // Because of this order, needShow and rewardedVideoStarted end up false whatever
            // ForceInterstitialShow set.
            AdManager.ForceInterstitialShow();
            AdManager.needShow = false;
            AdManager.rewardedVideoStarted = false;
        }

        public void OnAdHidden(IMaxAd ad)
        {
            AdManager.ResetCooldown();
        }

        public void OnAdLoaded(IMaxAd ad)
        {
            AdManager.InterstitialLoaded();
        }

        public void OnAdLoadFailed(string adUnitId, IMaxError error)
        {
            AdManager.InterstitialFailedToLoad();
        }
    }
}
