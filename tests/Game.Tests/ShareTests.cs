/*
 * Tests sharing and the feedback report by driving the running game through App and reading what
 * the device printed, cut out by PrintedBy as the text added while an action ran. NewCube and
 * Solve bring the game to a won, solved cube; ClosingAds dismisses any interstitials shown on the
 * way. The share tests then check the chooser intent's text and stream, and decode the saved JPEG
 * with SkiaSharp to check that it is square, upright and shows the cube. The last test twists a
 * corner so the solver fails, then checks the report e-mail's encoded colours and the cancel path.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using CubeXNA;
using Microsoft.Xna.Framework;
using SkiaSharp;
using Xunit;

namespace Game.Tests;

// Sharing a screenshot from the win menu and the game from the settings; the feedback e-mail when the solver gives up.
[Collection("Game window")]
public class ShareTests
{
    // What the device printed while the action ran.
    internal static string PrintedBy(Action action)
    {
        // The length taken before the action marks where its output starts, so only text appended
        // by this action is returned.
        int shown = App.Printed.Length;
        action();
        return App.Printed.Substring(shown);
    }

    /// <summary>
    /// Idle means no turn is animating and the shuffle counter has reached its maximum, so no
    /// shuffle is still running.
    /// </summary>
    static void Idle() => App.Frames(f => !App.Field<bool>("rot") && App.Field<int>("shuf") == App.Field<int>("maxShufCount"));

    // A new shuffled 3x3 cube: the new-game button, cube, 3x3x3, Shuffle, and notifications allowed if the device asks.
    internal static void NewCube()
    {
        Idle();
        App.OnGame(() => App.Game.OnNewGame(null, null));
        // Answers the new-game dialogs; a notification permission prompt only appears on some
        // runs, so positive is typed only when one was printed.
        if (PrintedBy(() => Array.ForEach(["0", "1", "positive"], App.Type)).Contains("[permission]"))
            App.Type("positive");
        App.Frames(f => App.Field<bool>("playing") && !App.Field<bool>("rot"));
    }

    // Runs the action and closes the interstitials it showed.
    static void ClosingAds(Action action)
    {
        string printed = PrintedBy(action);
        // Counts interstitial lines that are not closes and subtracts the closes; for example, two
        // opened and one closed leaves one, which gets one back.
        for (int open = Regex.Matches(printed, @"\[ad\] interstitial (?!closed)").Count - Regex.Matches(printed, @"\[ad\] interstitial closed").Count; open > 0; open--)
            App.Type("back");
    }

    // The solver turns the cube turn by turn, then is closed on the solved cube: a win.
    internal static void Solve()
    {
        var next = App.Field<Button>("solverNext");
        ClosingAds(() =>
        {
            // The first OnSolve opens the solver; the one after the frame loop closes it on the
            // solved cube, which counts as the win.
            App.OnGame(() => App.Game.OnSolve(null, null));
            App.Frames(f =>
            {
                // No step is pressed while a turn or the camera is still moving, so each press
                // starts from a settled cube.
                if (App.Field<bool>("rot") || App.Field<CameraRotator>("cameraRotator").IsActive)
                    return false;
                // The Next button is disabled once no steps remain, which ends the loop.
                if (!next.enabled)
                    return true;
                App.Game.OnSolverNext(null, null);
                return false;
            });
            App.OnGame(() => App.Game.OnSolve(null, null));
        });
        Assert.True(App.Field<bool>("winrar"));
    }

    // Shares through the handler and waits for the chooser.
    static string Share(EventHandler handler) => PrintedBy(() =>
    {
        // This inner mark makes the chooser search look only at output after the handler ran, not
        // at an earlier share.
        int shown = App.Printed.Length;
        App.OnGame(() => handler(null, null));
        App.Frames(f => App.Printed.IndexOf("[activity] android.intent.action.CHOOSER", shown) >= 0);
    });

    /// <summary>
    /// Each channel must lie within the tolerance on its own.
    /// </summary>
    static bool Near(SKColor p, Color c, int by) => Math.Abs(p.Red - c.R) <= by && Math.Abs(p.Green - c.G) <= by && Math.Abs(p.Blue - c.B) <= by;

    [Fact]
    public void SharingAWinSendsTheScreenshotUprightAndSquaredWithTheSolveTime()
    {
        NewCube();
        Solve();
        App.OnGame(() => App.Game.SetTimerMode(TimerMode.TimeAndMoves));
        var menu = App.Field<Button>("otherBtn");
        bool hidden = false;
        // Records whether the menu button was disabled right after the handler, while the
        // screenshot was taken; it must be enabled again by the end.
        string printed = Share((s, e) => { App.Game.OnShareOther(s, e); hidden = !menu.enabled; });

        Assert.True(hidden);
        Assert.True(menu.enabled);
        Assert.Contains("{android.intent.extra.TEXT=I solved the cube in " + App.Game.GetSolveTime(true)
            + "!, android.intent.extra.STREAM=content://com.norvilix.cuber/files/screenshot.jpg}", printed);

        using var codec = SKCodec.Create(Path.Combine(Activity1.me.FilesDir.AbsolutePath, "screenshot.jpg"));
        var window = App.Game.GraphicsDevice.PresentationParameters;
        // The picture is square on the longer side, and the window is centred vertically in it; a
        // 1920x1080 window gives size 1920 and top 420, a portrait one gives top 0.
        int size = Math.Max(window.BackBufferWidth, window.BackBufferHeight), top = (size - window.BackBufferHeight) / 2;
        Assert.Equal(SKEncodedImageFormat.Jpeg, codec.EncodedFormat);
        Assert.Equal((size, size), (codec.Info.Width, codec.Info.Height));
        using var shot = SKBitmap.Decode(codec);

        // Upright: the gold cup of the bottom-left button where the window shows it, none in the mirrored place.
        var cup = App.Field<Button>("cupBtn").boundingBox;
        // Counts gold pixels inside the cup's box, with row mapping each window row to an image
        // row; the mirrored mapping catches a flipped picture.
        int Gold(Func<int, int> row) => Enumerable.Range((int)cup.Min.X, (int)(cup.Max.X - cup.Min.X))
            .Sum(x => Enumerable.Range((int)cup.Min.Y, (int)(cup.Max.Y - cup.Min.Y)).Count(y => Near(shot.GetPixel(x, top + row(y)), new Color(255, 200, 50), 30)));
        Assert.True(Gold(y => y) > 100);
        Assert.Equal(0, Gold(y => window.BackBufferHeight - 1 - y));

        // The solved cube's colours fill most of the middle of the picture.
        var cube = (Cube)App.Field<Puzzle>("puzzle");
        // One colour per face index 0 to 5, taken from the centre cubelet of each face of the 3x3.
        Color[] colours = [cube.cubelets[1, 1, 0, 0], cube.cubelets[1, 0, 1, 1], cube.cubelets[0, 1, 1, 2], cube.cubelets[2, 1, 1, 3], cube.cubelets[1, 2, 1, 4], cube.cubelets[1, 1, 2, 5]];
        int w = window.BackBufferWidth, h = window.BackBufferHeight, matched = 0;
        // Samples the middle fifth in each direction, w*h/25 pixels, and requires more than half
        // of them to match; 1080x1920 gives 82944 pixels, so more than 41472.
        for (int x = w * 2 / 5; x < w * 3 / 5; x++)
            for (int y = h * 2 / 5; y < h * 3 / 5; y++)
                matched += colours.Any(c => Near(shot.GetPixel(x, top + y), c, 40)) ? 1 : 0;
        Assert.True(matched > w * h / 25 / 2, matched + " pixels of the puzzle's colours");
    }

    [Fact]
    public void SharingTheGameFromTheSettingsSendsTheGameText()
    {
        Idle();
        string printed = PrintedBy(() =>
        {
            string settings = PrintedBy(() => App.OnGame(() => App.Game.OnSettings(null, null)));
            // Picks whatever number the dialog gave the Share item.
            App.Type(Regex.Match(settings, @"(\d+): Share\n").Groups[1].Value);
            App.Frames(f => App.Printed.Contains("Try this puzzle game"));
        });

        Assert.Contains("[activity] android.intent.action.CHOOSER {android.intent.extra.INTENT=Intent { android.intent.action.SEND type=image/* flags=GrantReadUriPermission "
            + "{android.intent.extra.TEXT=Try this puzzle game, android.intent.extra.STREAM=content://com.norvilix.cuber/files/screenshot.jpg} }", printed);
    }

    [Fact]
    public void TheShareTextGivesTheMovesInMovesOnlyMode()
    {
        Idle();
        App.OnGame(() => App.Game.SetTimerMode(TimerMode.OnlyMoves));
        // Takes the TEXT extra up to the first comma, where the STREAM extra begins.
        string text = Regex.Match(Share(App.Game.OnShareOther), @"android\.intent\.extra\.TEXT=([^,]*),").Groups[1].Value;
        Assert.Equal($"I solved the cube in {App.Game.CurrentTurnCount()} moves!", text);
        App.OnGame(() => App.Game.SetTimerMode(TimerMode.TimeAndMoves));
    }

    [Fact]
    public void WhenTheSolverGivesUpTheFeedbackEmailIsSentOrCancelled()
    {
        NewCube();
        var cube = (Cube)App.Field<Puzzle>("puzzle");
        // One corner twisted in place, which no turns of a real cube give.
        void Twist() => App.OnGame(() => (cube.cubelets[0, 0, 0, 0], cube.cubelets[0, 0, 0, 1], cube.cubelets[0, 0, 0, 2]) = (cube.cubelets[0, 0, 0, 1], cube.cubelets[0, 0, 0, 2], cube.cubelets[0, 0, 0, 0]));
        // Rotates the three face colours of one corner cubelet; three twists restore it, so the
        // two after the reports put the cube back.
        Twist();
        string colours = null;
        // The colour JSON is taken after the twist, as the report should carry it.
        App.OnGame(() => { cube.generateColorArray(); colours = cube.ColorJson; });

        // Opens the solver, which fails on the twisted cube, closes any interstitials, then
        // answers the report dialog.
        string Report(string answer) => PrintedBy(() => { ClosingAds(() => App.OnGame(() => App.Game.OnSolve(null, null))); App.Type(answer); });
        string sent = Report("positive"), cancelled = Report("neutral");
        Twist();
        Twist();

        Assert.Contains("[dialog] Unsolvable puzzle\n  The solver could not solve this puzzle. Send a report?\n  positive: Send\n  neutral: Cancel\n", sent);
        var mail = Regex.Match(sent, @"\[activity\] android\.intent\.action\.CHOOSER \{android\.intent\.extra\.INTENT=Intent \{ android\.intent\.action\.SENDTO mailto: type=text/plain "
            + @"\{android\.intent\.extra\.EMAIL=\[support@studio\.example\], android\.intent\.extra\.SUBJECT=Unsolvable puzzle, android\.intent\.extra\.TEXT="
            + @"Cube Rubik ver:1\.0\(\d+\) device:Google sdk_gphone64_x86_64 firmware:\S+\n\n(\S+)\n\nPlease do not erase the data above\.");
        Assert.True(mail.Success, sent);
        // The report body is base64 of the colours encrypted with the key "cuber", so decoding
        // must give back the same JSON.
        Assert.Equal(colours, Helper.EncryptOrDecrypt(Helper.Base64Decode(mail.Groups[1].Value), "cuber"));
        Assert.Contains("[dialog] Unsolvable puzzle", cancelled);
        Assert.DoesNotContain("[activity]", cancelled);
        // After cancel no dialog stays presented.
        Assert.False(Game1.dialogPresented);
    }
}
