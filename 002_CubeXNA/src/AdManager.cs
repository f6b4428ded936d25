/*
 * Paces interstitial and rewarded video ads through static state shared by the game loop and
 * Activity1 callbacks. Update takes the frame time in milliseconds, counts down a cooldown,
 * pre-caches an interstitial, and shows a requested interstitial after a short delay that depends
 * on the placement. ShowInterstitial queues a show only when the cooldown is over and an ad is
 * cached. A rewarded video plays at once if cached; otherwise a wait screen covers loading until
 * the load succeeds, fails or the wait timer ends. When Game1.isNoAds() is true, interstitial work
 * is skipped.
 */
using Android.Runtime;
using System;

namespace CubeXNA
{
    public class AdManager
    {
        /// <summary>
        /// All timers here are in milliseconds: one minute for this one, and delays of 1, 0.5 and 4
        /// seconds for the placements below.
        /// </summary>
        const float COOLDOWN_MAX = 60 * 1000.0f;
        const float DONTLIKE_TIMER = 1.0f * 1000.0f;
        const float SHUFFLE_TIMER = 0.5f * 1000.0f;
        const float WIN_TIMER = 4.0f * 1000.0f;
        /// <summary>
        /// Unlike the timers above, this value is 86,400 seconds, compared directly against the
        /// difference of two Activity1 times.
        /// </summary>
        const int REWARDED_VIDEO_COOLDOWN_IN_SECONDS = 24 * 60 * 60;

        static string nextPlacementTitle = "";
        
        static float cooldown = 0.0f;
        static float preShowTimer = 0.0f;
        /// <summary>
        /// While set, Update does not pre-cache and the next ShowInterstitial call is dropped,
        /// starting only a cooldown.
        /// </summary>
        static bool firstLaunch = false;
        static bool rewardedCaching = false;
        static bool interstitialCaching = false;
        static DateTime pauseTime = DateTime.UtcNow;

        public static bool needShow = false;
        public static bool rewardedVideoStarted = false;

        public delegate void CooldownResetAction();
        public static event CooldownResetAction OnCooldownReset;

        //
        // Common
        //
        public static void SetFirstLaunch()
        {
            firstLaunch = true;
        }

        public static bool IsFirstLaunch()
        {
            return firstLaunch;
        }

        public static void SetPauseTime()
        {
            pauseTime = DateTime.UtcNow;
        }

        public static void GameResumed()
        {
            // Subtracts the wall-clock length of the pause, so a 30-second pause takes 30,000 off
            // the cooldown. A negative result simply means an ad is allowed.
            cooldown -= (float)(DateTime.UtcNow - pauseTime).TotalMilliseconds;
        }

        public static void Update(float dt)
        {
            if (Game1.isNoAds())
                return;

            // A single frame longer than a minute, such as after a stall, clears the cooldown
            // outright.
            if (dt > COOLDOWN_MAX) // just in case
                cooldown = 0.0f;

            if (cooldown > 0.0f)
                cooldown -= dt;

            // Starts a pre-cache only when no load is in flight, the first-launch skip has been
            // used, less than 20 seconds of cooldown remain, the SDK is ready, nothing is cached
            // yet and no shuffle is running.
            if (!interstitialCaching && !rewardedCaching && !firstLaunch && cooldown < 20.0f * 1000 && IsInterstitialInitialized() && !IsInterstitialCached() && !Game1.IsShuffling())
                CacheInterstitial();

            if (needShow)
            {
                preShowTimer -= dt;
                // When the delay runs out, the queued ad is shown and a ten-minute cooldown
                // (600,000 ms) starts, longer than the one-minute value ResetCooldown uses.
                if (preShowTimer <= 0.0f)
                {
                    needShow = false;
                    rewardedVideoStarted = false;
                    cooldown = 10 * 60 * 1000.0f;
                    Activity1.showInterstitial(nextPlacementTitle);
                }
            }
        }

        //
        // Banner
        //
        public static bool IsBannerInitialized()
        {
            return Activity1.IsBannerInitialized();
        }

        //
        // Interstitial
        //
        public static void ResetCooldown()
        {
            cooldown = COOLDOWN_MAX;
            if (OnCooldownReset != null)
                OnCooldownReset.Invoke();
        }

        public static void InterstitialLoaded()
        {
            interstitialCaching = false;
        }

        public static void InterstitialFailedToLoad()
        {
            interstitialCaching = false;
        }

        public static void ForceInterstitialShow()
        {
            cooldown = 0.0f;
            firstLaunch = false;
        }

        public static bool IsInterstitialInitialized()
        {
            return Activity1.IsInterstitialInitialized();
        }

        public static void CacheInterstitial()
        {
            if (Game1.isNoAds() || !IsInterstitialInitialized() || IsInterstitialCached() || interstitialCaching)
                return;

            Activity1.CacheInterstitial();
            interstitialCaching = true;
        }

        private static bool IsInterstitialCached()
        {
            if (Game1.isNoAds())
                return false;

            return Activity1.IsInterstitialCached();
        }

        public static bool IsInterstitialPossibleToShow()
        {
            return cooldown <= 0.0f && IsInterstitialCached();
        }

        public static void ShowInterstitial(AdPlacement placement)
        {
            if (Game1.isNoAds())
                return;

            // A DontLike request clears the cooldown and the first-launch skip through
            // ForceInterstitialShow before the checks below run.
            if (placement == AdPlacement.DontLike)
                ForceInterstitialShow();

            // The first request after SetFirstLaunch is consumed: nothing is shown and a
            // one-minute cooldown starts.
            if (firstLaunch)
            {
                firstLaunch = false;
                needShow = false;
                cooldown = COOLDOWN_MAX;
                return;
            }

            // Queues rather than shows. Update fires the ad after the delay chosen here, e.g.
            // 4,000 ms for a win; placements not listed use the shuffle delay.
            if (IsInterstitialPossibleToShow())
            {
                interstitialCaching = false;
                needShow = true;
                nextPlacementTitle = placement.ToString();
                switch (placement)
                {
                    case AdPlacement.DontLike: preShowTimer = DONTLIKE_TIMER; break;
                    case AdPlacement.Shuffle: preShowTimer = SHUFFLE_TIMER; break;
                    case AdPlacement.Win: preShowTimer = WIN_TIMER; break;
                    default: preShowTimer = SHUFFLE_TIMER; break;
                }
            }
        }

        //
        // Rewarded Video
        //
        public static void RewardedVideoLoaded()
        {
            rewardedCaching = false;
            // A loaded video is shown only if the wait screen opened by ShowRewardedVideo is still
            // up; otherwise it stays cached for a later call.
            if (!Game1.IsWaiting())
                return;

            ShowRewardedVideoInternal();
            Game1.HideWaitScreen();
            // Unsubscribing stops the wait screen's timeout from later reporting a failure for
            // this request.
            WaitScreen.OnTimerOver -= RewardedVideoFailedToLoad;
        }

        public static void RewardedVideoFailedToLoad()
        {
            rewardedCaching = false;
            if (!Game1.IsWaiting())
                return;

            Game1.HideWaitScreen();
            WaitScreen.OnTimerOver -= RewardedVideoFailedToLoad;
            // Both the load-failure callback and the wait screen's timeout end here, closing the
            // wait screen and reporting the failure to Activity1.
            Activity1.FailedToShowRewardedVideo();
        }

        public static bool IsRewardedVideoInitialized()
        {
            return Activity1.IsRewardedVideoInitialized();
        }

        private static bool IsRewardedVideoCached()
        {
            return Activity1.IsRewardedVideoCached();
        }

        public static void CacheRewardedVideo()
        {
            // Skips when ads are off, the SDK is not ready, a video is cached or a load is in
            // flight, so repeated calls start at most one load.
            if (Game1.isNoAds() || !IsRewardedVideoInitialized() || IsRewardedVideoCached() || rewardedCaching)
                return;

            rewardedCaching = true;
            Activity1.CacheRewardedVideo();
        }

        private static void ShowRewardedVideoInternal()
        {
            Activity1.showRewardedVideo();
        }

        public static void ShowRewardedVideo()
        {
            rewardedVideoStarted = true;
            if (IsRewardedVideoCached())
            {
                rewardedCaching = false;
                ShowRewardedVideoInternal();
            }
            else if (!Game1.IsWaiting())
            {
                // With no cached video, opens the wait screen, starts a load and makes the timer's
                // expiry count as a failed load. If a wait screen is already up, the call does
                // nothing more.
                Game1.ShowWaitScreen();
                CacheRewardedVideo();
                WaitScreen.OnTimerOver += RewardedVideoFailedToLoad;
            }
        }

        public static bool IsRewardedVideoCooldownFinished(PuzzleType type)
        {
            long last = Activity1.GetUnlockTime(type);
            long current = Activity1.GetCurrentTime();
            // A stored unlock time later than now, as after the clock is set back, counts as
            // finished instead of blocking.
            if (last > current)
                return true;
            // Strictly more than 24 hours is needed. With last = 1000 and current = 87,400 the gap
            // is exactly 86,400, so the cooldown is still running; one more second ends it.
            if ((current - last) > REWARDED_VIDEO_COOLDOWN_IN_SECONDS)
                return true;
            return false;
        }

        public static void SaveUnlockTime(PuzzleType type)
        {
            Activity1.SetUnlockTime(type);
        }
    }
}
