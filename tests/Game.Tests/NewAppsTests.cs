/*
 * Runs NewAppsServer on port 18571 over a temporary folder and points the game's newAppsUrl at it,
 * then checks how the served menu apps, promo and forced update appear in the new-puzzle type
 * dialog, the promo dialog, the new-app button and the kept preferences. Fetch writes the served
 * JSON, deletes the cached newApps.json and waits for the game to write it again, so each test
 * sees the data it just served. Other tests set the manager's fields directly and call
 * OnNewAppDataReceived, or copy the cache and read it as a next start would.
 */
using System;
using System.IO;
using System.Threading;
using Android.App;
using CubeXNA;
using Microsoft.Xna.Framework.Graphics;
using Xunit;

namespace Game.Tests;

// The new-apps data (menu apps, promo, forced update) as the game fetches it from the replacement server on 127.0.0.1.
[Collection("Game window")]
public class NewAppsTests
{
    const string Server = "http://127.0.0.1:18571/";
    /// <summary>
    /// Shared by the static constructor, which fills it and serves it, and by Fetch, which writes
    /// the JSON files into it.
    /// </summary>
    static readonly string folder = Directory.CreateTempSubdirectory().FullName;

    static NewAppsTests()
    {
        // A game drawable copied as promo.png gives the server an image to hand out as a promo
        // icon.
        File.Copy(Path.Combine(AppContext.BaseDirectory, "Resources", "drawable", "ic_btn_cube.png"), Path.Combine(folder, "promo.png"));
        // A background thread, so the server does not keep the test process alive after the tests
        // end.
        new Thread(() => NewAppsServer.Program.Main(["18571", folder])) { IsBackground = true }.Start();
    }

    static NewAppsManager Manager => App.Field<NewAppsManager>("newAppsManager");

    /// <summary>
    /// One entry in the server's format, with the tag used as title, inside the fancy title, as
    /// version tag and as the store link's id; the scheme is always x.
    /// </summary>
    static string Entry(string tag, string icon = "ic_btn_cube") =>
        $"{{\"Title\":\"{tag}\",\"FancyTitles\":[\"★ {tag} ★\"],\"Scheme\":\"x\",\"VersionTag\":\"{tag}\",\"Link\":\"market://details?id={tag}\",\"Icon\":\"{icon}\"}}";

    // The server's data; the game fetches it as on start, keeps it and hands it to Game1.OnNewAppDataReceived.
    static void Fetch(string forcedUpdate, string promo, string menuApps)
    {
        // The game reads its data from the android section of the served object.
        File.WriteAllText(Path.Combine(folder, "new_app.json"), $"{{\"android\":{{\"ForcedUpdate\":{forcedUpdate},\"Promo\":{promo},\"MenuApps\":[{menuApps}]}}}}");
        string cached = Path.Combine(App.Home, "newApps.json");
        // Deleted first, so the file appearing again marks the end of this fetch and not an
        // earlier one.
        File.Delete(cached);
        App.OnGame(() =>
        {
            Helper.StorageSetString("newAppsUrl", Server + "new_app/v3_cube");
            // Removing before adding keeps the handler subscribed once however many times Fetch
            // runs; removing a handler that is not subscribed does nothing.
            NewAppsManager.OnNewAppDataReceived -= App.Game.OnNewAppDataReceived;
            NewAppsManager.OnNewAppDataReceived += App.Game.OnNewAppDataReceived;
            Manager.FetchFromServer();
        });
        App.Frames(f => File.Exists(cached));
    }

    // The new-puzzle type dialog, then its item typed.
    static string ChooseType(string line)
    {
        int shown = App.Printed.Length;
        // StartNewGame opens the type dialog, whose item is then typed; only what these two steps
        // printed is returned.
        App.OnGame(() => App.Game.StartNewGame(null));
        App.Type(line);
        return App.Printed.Substring(shown);
    }

    [Fact]
    public void MenuAppJoinsTheTypeDialogAndOpensItsStoreLinkThenLosesTheNewMark()
    {
        Fetch("null", "null", Entry("com.test.menu"));

        // Item 3 is the first menu app after the puzzle types: the first opening shows the fancy
        // title with the new mark and opens its store link with a referrer, and once the app is
        // watched the dialog shows the plain title.
        string first = ChooseType("3");
        string second = ChooseType("negative");

        Assert.Contains("3: [ic_btn_cube] ★ com.test.menu ★ 🆕\n", first);
        Assert.Contains("[activity] android.intent.action.VIEW market://details?id=com.test.menu&referrer=utm_source%3Dcube_menu\n", first);
        Assert.True(Helper.IsAppWatched("com.test.menu"));
        Assert.Contains("3: [ic_btn_cube] com.test.menu\n", second);
    }

    [Fact]
    public void MenuAppOpensByItsSchemeWhenInstalledAndByTheHttpsStoreLinkWithoutMarketHandler()
    {
        // The menu app is set on the manager directly, without the server.
        App.OnGame(() => Manager.MenuApps = [new NewApp { Title = "M", FancyTitles = [], Scheme = "mapp", VersionTag = "com.test.m", Link = "market://details?id=com.test.m", Icon = "ic_btn_cube" }]);

        Device.OtherApps["com.test.m"] = "mapp";
        string installed = ChooseType("3");
        Device.OtherApps.Remove("com.test.m");
        Device.MarketLinks = false;
        string noStore = ChooseType("3");
        Device.MarketLinks = true;

        Assert.Contains("[activity] android.intent.action.VIEW mapp://\n", installed);
        Assert.Contains("[activity] android.intent.action.VIEW https://play.google.com/store/apps/details?id=com.test.m&referrer=utm_source%3Dcube_menu\n", noStore);
    }

    [Fact]
    public void ServerDataIsKeptAndReadOnTheNextStartWithoutTheServer()
    {
        // An answer without the android section first: it is left, the game goes on and takes the next one.
        File.WriteAllText(Path.Combine(folder, "no_android.json"), "{\"ios\":{}}");
        // This fetch has no android section, and the Fetch that follows must still be taken and
        // cached.
        App.OnGame(() => { Helper.StorageSetString("newAppsUrl", Server + "no_android.json"); Manager.FetchFromServer(); });
        Fetch("null", "null", Entry("com.test.kept"));
        NewAppsManager next = null;

        // CreateFromLocalData reads only the cached file, as a start without the server would.
        App.OnGame(() => next = NewAppsManager.CreateFromLocalData(App.Game.Content));

        Assert.Equal("com.test.kept", Assert.Single(next.MenuApps).Title);
    }

    [Fact]
    public void PromoIsCountedOfferedAfterItsTimeoutAndItsIconBecomesTheNewAppButton()
    {
        var review = App.Field<Review>("review");
        App.OnGame(() => { review.askReviewCount = 0; App.Game.reviewTimerShort = false; });
        int shown = App.Printed.Length;

        // The promo's icon is served as promo.png; being received counts one appearance.
        Fetch("null", Entry("com.test.promo", Server + "promo.png"), "");
        Assert.Equal(1, Helper.AppAppearedCount("com.test.promo"));
        // Waits until the promo offer is printed after the fetch; positive then opens its market
        // link.
        App.Frames(f => App.Printed.IndexOf("new app available: com.test.promo\n", shown) > 0);
        App.Type("positive");
        Assert.Contains("[activity] android.intent.action.VIEW market://details?id=com.test.promo\n", App.Printed.Substring(shown));
        // The dialog is shown again and answered with negative and with back; neither answer may
        // leave Game1.Pause changed.
        foreach (string answer in new[] { "negative", "back" })
        {
            int pause = Game1.Pause;
            App.OnGame(NewAppDialog.show);
            App.Type(answer);
            Assert.Equal(pause, Game1.Pause);
        }

        var button = App.Field<SpriteButton>("newAppBtn");
        // The button is enabled once the icon is downloaded; it then holds the texture loaded from
        // downloaded.png and opens the promo link, which marks the app watched.
        App.Frames(f => button.enabled);
        Assert.True(File.Exists(Path.Combine(App.Home, "downloaded.png")));
        Assert.Same(App.Field<Texture2D>("newAppIconFromServer"), button.texture);
        shown = App.Printed.Length;
        App.OnGame(() => button.action(button, null));
        Assert.Contains("[activity] android.intent.action.VIEW market://details?id=com.test.promo\n", App.Printed.Substring(shown));
        Assert.True(Helper.IsAppWatched("com.test.promo"));
        App.OnGame(() => review.askReviewCount = 3);
    }

    [Fact]
    public void PromoInstalledWatchedOrShownThreeTimesIsNeitherCountedNorOffered()
    {
        Device.OtherApps["com.test.installed"] = "installed";
        App.OnGame(() => { Helper.SetAppWatched("com.test.watched", true); Helper.StorageSetInt("com.test.three_count", 3); });
        // An installed, a watched and a three-times-counted promo are each handed to
        // OnNewAppDataReceived; none becomes the dialog's title, and no count changes.
        foreach (string tag in new[] { "com.test.installed", "com.test.watched", "com.test.three" })
        {
            App.OnGame(() =>
            {
                Manager.ForcedUpdate = null;
                Manager.Promo = new NewApp { VersionTag = tag, Link = "market://details?id=" + tag };
                App.Game.OnNewAppDataReceived();
            });
            Assert.NotEqual(tag, NewAppDialog.title);
        }
        Device.OtherApps.Remove("com.test.installed");

        Assert.Equal(0, Helper.AppAppearedCount("com.test.installed"));
        Assert.Equal(0, Helper.AppAppearedCount("com.test.watched"));
        Assert.Equal(3, Helper.AppAppearedCount("com.test.three"));
    }

    [Fact]
    public void PromoMarkedRemoveClearsItsWatchedFlagAndCount()
    {
        App.OnGame(() =>
        {
            Helper.SetAppWatched("com.test.removed", true);
            Helper.StorageSetInt("com.test.removed_count", 2);
            Manager.ForcedUpdate = null;
            // A promo marked Remove clears the watched flag and resets the count from 2 to 0.
            Manager.Promo = new NewApp { VersionTag = "com.test.removed", Remove = true };
            App.Game.OnNewAppDataReceived();
        });

        Assert.False(Helper.IsAppWatched("com.test.removed"));
        Assert.Equal(0, Helper.AppAppearedCount("com.test.removed"));
    }

    [Fact]
    public void ForcedUpdateAboveTheVersionCodeShowsTheUpdateDialogAtOrBelowItNothing()
    {
        int shown = App.Printed.Length;
        // Version tag 2 is taken as above the version code, so the update dialog shows and
        // positive opens the link; with 1 it is at or below, and no dialog follows.
        Fetch("{\"VersionTag\":\"2\",\"Link\":\"market://details?id=com.norvilix.cuber\"}", "null", "");
        App.Type("positive");
        string above = App.Printed.Substring(shown);
        shown = App.Printed.Length;

        App.OnGame(() => { Manager.ForcedUpdate.VersionTag = "1"; App.Game.OnNewAppDataReceived(); });

        Assert.Contains("[dialog] \n  A new version is available. Please update the game.\n", above);
        Assert.Contains("[activity] android.intent.action.VIEW market://details?id=com.norvilix.cuber\n", above);
        Assert.DoesNotContain("[dialog]", App.Printed.Substring(shown));
    }
}
