using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using Android.App;
using CubeXNA;
using Microsoft.Xna.Framework;
using Xunit;

namespace Game.Tests;

// The start: the device (the host, as its own process) launches the app, the game saves its puzzle and
// loads it back on the next start; back quits; pause suspends the game; pause and resume reach the
// activity and the ads.
[Collection("Game window")]
public class StartTests
{
    // First start on a fresh device: the big new-puzzle button (the screen's centre) tapped, a 4x4 pyramid chosen and
    // shuffled through the console's dialogs, back quits. The next start loads that puzzle back.
    [Fact]
    public void TheSavedPuzzleIsLoadedBackOnTheNextStart()
    {
        string home = Directory.CreateTempSubdirectory().FullName, save = Path.Combine(home, "game.sav");
        string Saved()
        {
            try { return Helper.EncryptOrDecrypt(Helper.Base64Decode(File.ReadAllText(save)), "game.sav"); }
            catch (Exception) { return ""; }
        }
        using (var host = new Host(home))
        {
            host.WaitFor("[device] com.norvilix.cuber resumed");
            // A tap while the app is in the background does nothing, then or once it is back.
            host.Type("pause");
            host.WaitFor("[app] in the background");
            Tap();
            host.Type("resume");
            host.WaitFor("[app] in the foreground");
            Thread.Sleep(2000);
            Assert.DoesNotContain("[dialog]", host.Output);
            Tap();
            host.Answer("[dialog] New puzzle", "1");
            host.Answer("[dialog] Choose size", "2");
            host.Answer("[dialog] Shuffle the puzzle?", "positive");
            host.Answer("[permission]", "negative");
            Wait(() => Saved().Contains("\"Training\":false"));
            host.Type("back");
            host.Exits();
        }
        Assert.Contains("\"$type\":\"CubeXNA.Pyramid, CubeXNA\"", Saved());
        Assert.Contains("\"Size\":4,", Saved());

        using (var host = new Host(home))
        {
            host.Answer("[device] com.norvilix.cuber resumed", "back");
            host.Exits();
            Assert.DoesNotContain("Puzzle: !!! FILE READ ERROR", host.Output);
        }
        Directory.Delete(home, true);
    }

    // Game1's saveGame and loadGame: a turned cube and dodecahedron (the start test brings a pyramid back) come back
    // with their type, size and colours.
    [Fact]
    public void APuzzleOfEachTypeIsSavedAndLoadedBack()
    {
        var field = typeof(Game1).GetField("puzzle", BindingFlags.NonPublic | BindingFlags.Instance);
        App.Frames(f => !Game1.IsShuffling());
        App.OnGame(() =>
        {
            var playing = App.Field<Puzzle>("puzzle");
            try
            {
                foreach (var puzzle in new Puzzle[] { new Cube(3, false, null), new Dodecahedron(2, false, null) })
                {
                    for (int i = 0; i < 3; i++)
                    {
                        puzzle.CreateRandomMove(new Random(i));
                        puzzle.Rotate(10);
                        puzzle.FinishRotate();
                    }
                    field.SetValue(App.Game, puzzle);
                    App.Game.saveGame();
                    App.Game.loadGame();

                    var loaded = App.Field<Puzzle>("puzzle");
                    loaded.generateColorArray();
                    Assert.NotSame(puzzle, loaded);
                    Assert.Equal(puzzle.GetType(), loaded.GetType());
                    Assert.Equal(puzzle.size, loaded.size);
                    Assert.False(loaded.IsSolved());
                    Assert.Equal(puzzle.ColorJson, loaded.ColorJson);
                }
            }
            finally
            {
                field.SetValue(App.Game, playing);
                App.Game.saveGame();
            }
        });
    }

    // Pause and resume typed on the device: the activity is hidden and shown again, its game is suspended
    // meanwhile (the puzzle's time stands still and is not handed the time away), the ads take the pause's
    // time, and time spent in the background counts towards the ads' cooldown.
    [Fact]
    public void PauseSuspendsTheGameAndResumeKeepsThePauseTime()
    {
        var pauseTime = typeof(AdManager).GetField("pauseTime", BindingFlags.NonPublic | BindingFlags.Static);
        var cooldown = typeof(AdManager).GetField("cooldown", BindingFlags.NonPublic | BindingFlags.Static);
        App.OnGame(() => App.Game.StartNewGame(null));
        foreach (string line in new[] { "0", "1", "positive", "negative" })
            App.Type(line);
        App.Frames(f => App.Field<bool>("playing") && !App.Field<bool>("rot"));
        var puzzle = App.Field<Puzzle>("puzzle");
        GestureTests.Swipe(Vector2.Zero, new Vector2(0, 120));
        App.Frames(f => puzzle.Time > TimeSpan.FromSeconds(0.5));

        object kept = cooldown.GetValue(null);
        var before = DateTime.UtcNow;
        App.Type("pause");
        var time = puzzle.Time;
        Assert.False(Activity1.activityVisible);
        Assert.InRange((DateTime)pauseTime.GetValue(null), before, DateTime.UtcNow);
        cooldown.SetValue(null, 600000f);
        pauseTime.SetValue(null, DateTime.UtcNow.AddMinutes(-5));
        Thread.Sleep(1000);
        Assert.Equal(time, puzzle.Time);

        App.Type("resume");
        App.Frames(f => f == 2);
        Assert.True(Activity1.activityVisible);
        Assert.InRange(puzzle.Time - time, TimeSpan.Zero, TimeSpan.FromSeconds(0.5));
        Assert.InRange((float)cooldown.GetValue(null), 290000f, 300000f);
        cooldown.SetValue(null, kept);
    }

    static void Wait(Func<bool> done)
    {
        var until = DateTime.UtcNow.AddSeconds(60);
        while (!done())
        {
            Assert.True(DateTime.UtcNow < until, "timed out");
            Thread.Sleep(100);
        }
    }

    // `dotnet AndroidHost.dll` with HOME at `home` and this display; its console is typed and read here.
    internal sealed class Host : IDisposable
    {
        readonly Process process;
        readonly StringBuilder output = new();

        public Host(string home)
        {
            var start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "AndroidHost.dll"))
            {
                RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true,
            };
            start.Environment["HOME"] = home;
            process = Process.Start(start);
            DataReceivedEventHandler read = (s, e) => { lock (output) output.AppendLine(e.Data); };
            process.OutputDataReceived += read;
            process.ErrorDataReceived += read;
            process.BeginOutputReadLine();
            process.BeginErrorReadLine();
        }

        public string Output
        {
            get { lock (output) return output.ToString(); }
        }

        public void WaitFor(string text) => Wait(() => Output.Contains(text));

        public void Type(string line) => process.StandardInput.WriteLine(line);

        // Waits for `shown`, then types `line`.
        public void Answer(string shown, string line)
        {
            WaitFor(shown);
            Type(line);
        }

        public void Exits()
        {
            Assert.True(process.WaitForExit(60000), "still running");
            process.WaitForExit();
            Assert.Equal(0, process.ExitCode);
        }

        public void Dispose()
        {
            if (!process.HasExited)
                process.Kill(true);
            process.Dispose();
        }
    }

    // A finger's tap at the screen's centre, on the top window (the host's, opened last, full screen): the
    // pointer goes there, then a left button press and release are sent to that window.
    static void Tap()
    {
        IntPtr display = XOpenDisplay(null), root = XDefaultRootWindow(display);
        int x = XDisplayWidth(display, 0) / 2, y = XDisplayHeight(display, 0) / 2;
        XWarpPointer(display, 0, root, 0, 0, 0, 0, x, y);
        XQueryPointer(display, root, out _, out IntPtr window, out _, out _, out _, out _, out _);
        foreach (int type in new[] { 4, 5 })
        {
            var e = new XButtonEvent { type = type, display = display, window = window, root = root, x = x, y = y, x_root = x, y_root = y, button = 1, same_screen = 1 };
            XSendEvent(display, window, true, type == 4 ? 1 << 2 : 1 << 3, ref e);
            XSync(display, false);
        }
        XCloseDisplay(display);
    }

    [StructLayout(LayoutKind.Sequential, Size = 192)]
    struct XButtonEvent
    {
        public int type;
        public nint serial;
        public int send_event;
        public IntPtr display, window, root, subwindow;
        public nint time;
        public int x, y, x_root, y_root;
        public uint state, button;
        public int same_screen;
    }

    [DllImport("libX11.so.6")] static extern IntPtr XOpenDisplay(string name);
    [DllImport("libX11.so.6")] static extern IntPtr XDefaultRootWindow(IntPtr display);
    [DllImport("libX11.so.6")] static extern int XDisplayWidth(IntPtr display, int screen);
    [DllImport("libX11.so.6")] static extern int XDisplayHeight(IntPtr display, int screen);
    [DllImport("libX11.so.6")] static extern int XWarpPointer(IntPtr display, IntPtr src, IntPtr dest, int srcX, int srcY, uint srcWidth, uint srcHeight, int x, int y);
    [DllImport("libX11.so.6")] static extern bool XQueryPointer(IntPtr display, IntPtr window, out IntPtr root, out IntPtr child, out int rootX, out int rootY, out int x, out int y, out uint mask);
    [DllImport("libX11.so.6")] static extern int XSendEvent(IntPtr display, IntPtr window, bool propagate, long mask, ref XButtonEvent e);
    [DllImport("libX11.so.6")] static extern int XSync(IntPtr display, bool discard);
    [DllImport("libX11.so.6")] static extern int XCloseDisplay(IntPtr display);
}
