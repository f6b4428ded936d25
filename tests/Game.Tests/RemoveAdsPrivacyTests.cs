using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Android.App;
using Android.BillingClient.Api;
using Com.Applovin.Sdk;
using CubeXNA;
using Microsoft.Xna.Framework;
using Xunit;
using static Game.Tests.AdTests;

namespace Game.Tests;

// Remove ads (billing answers unpaid; only these tests set it paid) and the privacy settings for the user's region.
[Collection("Game window")]
public class RemoveAdsPrivacyTests
{
    static string OpenSettings()
    {
        int mark = App.Printed.Length;
        App.OnGame(() => App.Game.OnSettings(null, null));
        return App.Printed.Substring(mark);
    }

    // The number of a dialog item, as the device printed it.
    static string Item(string printed, string text) => Regex.Match(printed, @"(\d+): (✓ )?" + Regex.Escape(text)).Groups[1].Value;

    // The app's next start on the device (the host as its own process, HOME a copy of this app's files and
    // preferences), quit with back once it has resumed and its ads have started: what it printed, and its HOME.
    static (string printed, string home) NextStart()
    {
        string home = Directory.CreateTempSubdirectory().FullName;
        foreach (string file in Directory.GetFiles(App.Home, "*", SearchOption.AllDirectories))
        {
            string copy = Path.Combine(home, Path.GetRelativePath(App.Home, file));
            Directory.CreateDirectory(Path.GetDirectoryName(copy));
            File.Copy(file, copy);
        }
        using var host = new StartTests.Host(home);
        host.WaitFor("[device] com.norvilix.cuber resumed");
        host.WaitFor("[ad] SDK initialised");
        host.Type("back");
        host.Exits();
        Assert.Contains("[app] finished", host.Output);
        return (host.Output, home);
    }

    [Fact]
    public void RemoveAdsUnpaidChangesNothing()
    {
        Step(Item(OpenSettings(), "Remove ads"), "[billing] the purchase was cancelled");
        Assert.False(Game1.isNoAds());
        Assert.Contains("Remove ads", OpenSettings());
        Step("negative");
    }

    // Paid: the banner goes, the option leaves the settings, a big puzzle needs no video, and the next start
    // shows no banner.
    [Fact]
    public void RemoveAdsPaidStopsTheAdsAndSurvivesARestart()
    {
        BillingClient.Paid = true;
        try
        {
            int mark = App.Printed.Length;
            App.OnGame(Activity1.ShowPurchaseDialog);
            App.Frames(f => Game1.isNoAds());
            Assert.Contains("[ad] banner hidden", App.Printed.Substring(mark));
            Assert.Equal(0, App.Field<Rectangle>("adRectangle").Height);
            Assert.DoesNotContain("Remove ads", OpenSettings());
            Step("negative");

            Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(Activity1.me).Edit().PutLong("unlock_time_Pyramid", 0).Apply();
            SetField("newPuzzleType", PuzzleType.Pyramid);
            SetField("forceShuffle", false);
            mark = App.Printed.Length;
            App.OnGame(() => App.Game.PuzzleSizeSelected(9));
            Assert.Equal(9, App.Field<Puzzle>("puzzle").size);
            Assert.DoesNotContain("Unlock", App.Printed.Substring(mark));
            DenyPermission(Step("negative"));

            var (printed, home) = NextStart();
            Assert.DoesNotContain("[ad] banner", printed);
            Assert.Contains("\"NoAds\":true", Helper.EncryptOrDecrypt(Helper.Base64Decode(File.ReadAllText(Path.Combine(home, "game.sav"))), "game.sav"));
        }
        finally
        {
            BillingClient.Paid = false;
            App.OnGame(() =>
            {
                App.Game.setNoAds(false);
                ((Android.Views.View)Static(typeof(Activity1), "bannerView")).Visibility = Android.Views.ViewStates.Visible;
                Activity1.bannerShown = true;
                Activity1.AdLoaded();
            });
        }
    }

    // The user's region as the region service answers it to Helper.FetchUserState, the country as MAX sees it.
    static void SetRegion(string country, string state)
    {
        Device.Region = country;
        App.OnGame(() => AppLovinSdk.GetInstance(Activity1.me).InitializeSdk(c => { }));
        Helper.IsAllowedLDU = false;
        var tcp = new TcpListener(IPAddress.Loopback, 0);
        tcp.Start();
        string url = "http://127.0.0.1:" + ((IPEndPoint)tcp.LocalEndpoint).Port + "/";
        tcp.Stop();
        using var http = new HttpListener();
        http.Prefixes.Add(url);
        http.Start();
        Helper.StorageSetString("regionUrl", url + "region_code/");
        var request = http.GetContextAsync();
        Helper.FetchUserState();
        var response = request.Result.Response;
        response.OutputStream.Write(Encoding.UTF8.GetBytes(state));
        response.Close();
        SpinWait.SpinUntil(() => Helper.IsAllowedLDU, 1000);
        App.OnGame(() => { });
    }

    // What the settings and their privacy settings show for a country and region.
    static (string settings, string privacy) PrivacyItems(string country, string state)
    {
        SetRegion(country, state);
        string settings = OpenSettings();
        if (!settings.Contains(": Privacy settings"))
            return (settings, Step("negative"));
        return (settings, Step(Item(settings, "Privacy settings"), "negative: Cancel"));
    }

    [Fact]
    public void PrivacySettingsFollowTheRegion()
    {
        try
        {
            var (settings, privacy) = PrivacyItems("DE", "Undefined");
            Assert.Contains("0: Privacy policy\n  1: Consent settings\n  negative", privacy);
            Step(Item(privacy, "Consent settings"), "[consent]");
            Step("positive");
            Assert.True(AppLovinPrivacySettings.HasUserConsent(Activity1.me));

            (settings, privacy) = PrivacyItems("US", "CA");
            Assert.Contains("0: Privacy policy\n  1: Do not sell my personal information\n  negative", privacy);
            Step("negative");

            (settings, privacy) = PrivacyItems("JP", "13");
            Assert.Contains(": Privacy policy", settings);
            Assert.DoesNotContain("Privacy settings", settings);
        }
        finally
        {
            SetRegion("US", "NY");
            Helper.StorageSetString("regionUrl", "http://127.0.0.1:9/");
        }
    }

    // "Do not sell" toggles (✓, kept in the preferences), each change tells to restart, and the next start applies it.
    [Fact]
    public void DoNotSellTogglesWithTheRestartNotice()
    {
        try
        {
            Helper.StorageSetBool("ldu", false);
            foreach (bool on in new[] { true, false })
            {
                var (_, privacy) = PrivacyItems("US", "CA");
                Step(Item(privacy, "Do not sell"), "[dialog] Restart the app to apply the change.");
                Step("positive");
                Assert.Equal(on, Helper.StorageGetBool("ldu"));
                Assert.Equal(on, PrivacyItems("US", "CA").privacy.Contains("✓ Do not sell"));
                Step("negative");
                // On, it is applied at the next start: handed to the ad SDK before it initialises.
                if (on)
                    Assert.Contains("[ad] SDK initialised, do not sell: yes", NextStart().printed);
            }
        }
        finally
        {
            Helper.IsAllowedLDU = false;
            Helper.StorageSetString("regionUrl", "http://127.0.0.1:9/");
        }
    }
}
