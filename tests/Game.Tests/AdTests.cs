using System;
using System.Reflection;
using System.Threading;
using Android.App;
using Com.Amazon.Device.Ads;
using CubeXNA;
using Microsoft.Xna.Framework;
using Xunit;

namespace Game.Tests;

// Banner, interstitials and the rewarded video (AppLovin MAX with the ad SDK's bids), as Activity1,
// AdManager and Game1's handlers join them; full-screen ads are answered on the device's console.
[Collection("Game window")]
public class AdTests : IDisposable
{
    const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance;

    // Each test leaves the cooldown running, as a shown ad does: no other test's shuffle is covered by an ad.
    public void Dispose() => App.OnGame(AdManager.ResetCooldown);

    internal static object Static(Type type, string name) => type.GetField(name, Private).GetValue(null);
    internal static void SetField(string name, object value) => typeof(Game1).GetField(name, Private).SetValue(App.Game, value);
    static float Cooldown => (float)Static(typeof(AdManager), "cooldown");

    // Types a line and waits until the device prints `expect` after it (or a few frames).
    internal static string Step(string line, string expect = null)
    {
        int mark = App.Printed.Length;
        App.Type(line);
        if (expect == null)
            App.Frames(f => f == 3);
        else
            Assert.True(SpinWait.SpinUntil(() => App.Printed.Substring(mark).Contains(expect), 60_000), "no " + expect);
        return App.Printed.Substring(mark);
    }

    // The notification permission a new game asks for, if it asked.
    internal static void DenyPermission(string printed)
    {
        if (printed.Contains("[permission] Allow"))
            Step("negative", "[permission] denied");
    }

    static void SetUnlockTime(PuzzleType type, long time) =>
        Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(Activity1.me).Edit().PutLong("unlock_time_" + type, time).Apply();

    // Past the first launch and the cooldown, with an interstitial cached by AdManager's own rules.
    static void InterstitialReady()
    {
        App.OnGame(AdManager.ForceInterstitialShow);
        App.Frames(f => AdManager.IsInterstitialPossibleToShow());
    }

    [Fact]
    public void BannerIsBidLoadedShownAndTheGameMakesRoom()
    {
        App.Frames(f => Activity1.bannerShown);
        Assert.Contains("[ad] banner 320x50 bid=amazon_ad_response", App.Printed);
        Assert.True(App.Game.recievingAds);
        Assert.Equal((int)Activity1.bannerHeight, App.Field<Rectangle>("adRectangle").Height);
        Assert.True(Activity1.bannerHeight > 0);
    }

    [Fact]
    public void InterstitialShowsAfterAShuffleOnceTheCooldownHasPassedAndClosingRestartsIt()
    {
        InterstitialReady();
        App.OnGame(() => App.Game.OnNewGame(null, null));
        Step("0", "Choose size");
        Step("1", "Shuffle the puzzle?");
        string printed = Step("positive", "[ad] interstitial Shuffle bid=amazon_ad_response");
        Assert.False(Activity1.activityVisible);
        Step("back", "[ad] interstitial closed");
        Assert.True(Activity1.activityVisible);
        DenyPermission(printed);
        App.Frames(f => Cooldown <= 60_000);
        Assert.True(Cooldown > 50_000);
    }

    [Fact]
    public void BigCubeIsUnlockedByWatchingTheVideoForADay()
    {
        SetUnlockTime(PuzzleType.Cube, 0);
        App.OnGame(() => App.Game.OnNewGame(null, null));
        Step("0", "Choose size");
        Step("neutral", "9x9x9");
        Step("0", "[dialog] Unlock big puzzles");
        Step("positive", "[ad] rewarded bid=amazon_ad_response");
        Step("positive", "watched to the end");
        DenyPermission(Step("back", "Shuffle the puzzle?") + Step("negative"));
        var puzzle = App.Field<Puzzle>("puzzle");
        Assert.Equal((9, PuzzleType.Cube), (puzzle.size, puzzle.GetPuzzleType()));
        Assert.InRange(Activity1.GetCurrentTime() - Activity1.GetUnlockTime(PuzzleType.Cube), 0, 60);

        // Within the day no video is offered.
        App.OnGame(() => App.Game.OnNewGame(null, null));
        Step("0", "Choose size");
        Step("neutral", "9x9x9");
        Assert.DoesNotContain("Unlock", Step("0", "Shuffle the puzzle?"));
        DenyPermission(Step("negative"));
    }

    // Closed early: the "not loaded / not finished" dialog. Next time no video is cached: the wait screen,
    // whose timeout ends in the same dialog, now with remove ads; the game takes touches again.
    [Fact]
    public void VideoClosedEarlyOrNotLoadedEndsInTheDialogAndASecondRefusalOffersRemoveAds()
    {
        SetUnlockTime(PuzzleType.Pyramid, 0);
        SetField("rewardedVideoCancelCount", 0);
        App.OnGame(() => App.Game.PuzzleTypeSelected(PuzzleType.Pyramid));
        Step("neutral", "9x9x9");
        Assert.DoesNotContain("Remove ads", Step("0", "[dialog] Unlock big puzzles"));
        Step("positive", "[ad] rewarded");
        Assert.DoesNotContain("Remove ads", Step("back", "[dialog] Sorry"));
        Step("positive");

        SetField("newPuzzleType", PuzzleType.Pyramid);
        App.OnGame(() => App.Game.PuzzleSizeSelected(9));
        int mark = App.Printed.Length;
        App.OnGame(() =>
        {
            Device.Command("positive");
            Assert.True(Game1.IsWaiting());
            var waitScreen = App.Field<WaitScreen>("waitScreen");
            waitScreen.Update(new GameTime(TimeSpan.Zero, TimeSpan.FromSeconds(15.1)));
            waitScreen.Update(new GameTime());
        });
        Assert.False(Game1.IsWaiting());
        Assert.Contains("[dialog] Sorry", App.Printed.Substring(mark));
        Assert.Contains("neutral: Remove ads", App.Printed.Substring(mark));
        Step("neutral", "[billing] the purchase was cancelled");
        Assert.False(AdManager.rewardedVideoStarted);
    }

    // Each MAX ad carries the response its DTB delegate got; a repeat load asks for no new bid (empty tag).
    [Fact]
    public void MaxAdsCarryTheirBidAndRepeatLoadsKeepIt()
    {
        foreach (var (cache, field) in new (Action, string)[] { (Activity1.CacheInterstitial, "interstitialAd"), (Activity1.CacheRewardedVideo, "rewardedAd") })
        {
            dynamic ad = Static(typeof(Activity1), field);
            App.OnGame(cache);
            App.Frames(f => ad.IsReady);
            object first = ad.GetLocalExtraParameter("amazon_ad_response");
            Assert.IsType<DTBAdResponse>(first);
            App.OnGame(cache);
            App.Frames(f => ad.IsReady);
            Assert.Same(first, ad.GetLocalExtraParameter("amazon_ad_response"));
            Assert.Null(ad.GetLocalExtraParameter("amazon_ad_error"));
        }
    }

    // The first launch's first chance is skipped and starts the cooldown; within it nothing shows.
    [Fact]
    public void NoInterstitialOnTheFirstLaunchsFirstChanceNorWithinTheCooldown()
    {
        InterstitialReady();
        App.OnGame(() =>
        {
            AdManager.SetFirstLaunch();
            AdManager.ShowInterstitial(AdPlacement.Shuffle);
            Assert.False(AdManager.needShow || AdManager.IsFirstLaunch());
            AdManager.Update(59_000);
            AdManager.ShowInterstitial(AdPlacement.NextPuzzle);
            Assert.False(AdManager.needShow);
            AdManager.Update(1_001);
            AdManager.ShowInterstitial(AdPlacement.NextPuzzle);
            Assert.True(AdManager.needShow);
            AdManager.needShow = false;
        });
    }

    // Each placement waits its own pre-show delay; "don't like" ignores the cooldown.
    [Fact]
    public void InterstitialWaitsThePreShowDelayOfItsPlacement()
    {
        foreach (var (placement, delay) in new[] { (AdPlacement.Shuffle, 500), (AdPlacement.Win, 4000), (AdPlacement.DontLike, 1000), (AdPlacement.SolverStart, 500) })
        {
            InterstitialReady();
            int mark = App.Printed.Length;
            App.OnGame(() =>
            {
                if (placement == AdPlacement.DontLike)
                    AdManager.ResetCooldown();
                AdManager.ShowInterstitial(placement);
                AdManager.Update(delay - 20);
                Assert.True(AdManager.needShow);
                AdManager.Update(40);
                Assert.False(AdManager.needShow);
            });
            Step("back", "[ad] interstitial closed");
            Assert.Contains("[ad] interstitial " + placement + " ", App.Printed.Substring(mark));
        }
    }

    [Fact]
    public void NoAdsShowsNoInterstitial()
    {
        InterstitialReady();
        App.OnGame(() =>
        {
            App.Game.setNoAds(true);
            AdManager.ShowInterstitial(AdPlacement.Shuffle);
            App.Game.setNoAds(false);
            Activity1.AdLoaded();
            Assert.False(AdManager.needShow);
        });
    }

    // A day after the unlock the video is offered again, and so it is when the clock was set back.
    [Fact]
    public void UnlockLastsADayAndEndsWhenTheClockIsSetBack()
    {
        long now = Activity1.GetCurrentTime();
        foreach (var (unlocked, finished) in new[] { (now - 25 * 3600, true), (now + 3600, true) })
        {
            SetUnlockTime(PuzzleType.Dodecahedron, unlocked);
            Assert.Equal(finished, AdManager.IsRewardedVideoCooldownFinished(PuzzleType.Dodecahedron));
        }
    }
}
