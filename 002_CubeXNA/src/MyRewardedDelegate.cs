/*
 * Tracks whether a MAX rewarded video earned its reward and publishes that outcome for the game
 * when the ad closes. The reward callback sets a flag. Closing copies the flag into the shared
 * result, raises the game's finished flag and resets for the next video.
 */
using Com.Applovin.Mediation;
using System;
using System.Collections.Generic;

namespace CubeXNA
{
    class MyRewardedDelegate : Java.Lang.Object, IMaxRewardedAdListener
    {
        /// <summary>
        /// The key holds whether the reward was granted; the value is always false here. The field
        /// is static, so all instances share it and every close overwrites it.
        /// </summary>
        public static KeyValuePair<bool, bool> RewardedVideoResult;

        private bool wasFullyWatched;

        public void OnAdClicked(IMaxAd ad)
        {
        }

        public void OnAdDisplayed(IMaxAd ad)
        {
            // Cleared on display, so a reward from an earlier video cannot carry over.
            wasFullyWatched = false;
        }

        public void OnAdDisplayFailed(IMaxAd ad, IMaxError error)
        {
            wasFullyWatched = false;
            Activity1.FailedToShowRewardedVideo();
        }

        public void OnAdHidden(IMaxAd ad)
        {
            AdManager.rewardedVideoStarted = false;
            // The result is stored before the finished flag is raised, so the game reads the right
            // outcome when it reacts to the flag.
            RewardedVideoResult = new KeyValuePair<bool, bool>(wasFullyWatched, false);
            Activity1.MyGame.RewardedVideoFinishedFlag = true;
            wasFullyWatched = false;
        }

        public void OnAdLoaded(IMaxAd ad)
        {
            AdManager.RewardedVideoLoaded();
        }

        public void OnAdLoadFailed(string adUnitId, IMaxError error)
        {
            AdManager.RewardedVideoFailedToLoad();
        }

        public void OnUserRewarded(IMaxAd ad, IMaxReward reward)
        {
            wasFullyWatched = true;
        }
    }
}
