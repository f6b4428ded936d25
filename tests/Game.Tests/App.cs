using System;
using System.IO;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using CubeXNA;
using Xunit;

namespace Game.Tests;

// Every test that needs the running game is in this collection: one app per test run, as on the
// device (its activity on a thread that becomes the game's thread), HOME in a temporary folder.
// Needs a display (xvfb-run).
[CollectionDefinition("Game window")]
public class GameWindow : ICollectionFixture<App>
{
}

public sealed class App : IDisposable
{
    static readonly StringBuilder printed = new();
    readonly Thread thread;

    public static string Home { get; private set; }

    public App()
    {
        Home = Directory.CreateTempSubdirectory().FullName;
        Environment.SetEnvironmentVariable("HOME", Home);
        Device.Output = new StringWriter(printed);
        thread = new Thread(() =>
        {
            Device.Install(typeof(Game1).Assembly, AppContext.BaseDirectory);
            // The servers the game calls are not on this machine: their settings point at a closed local port.
            Helper.StorageSetString("newAppsUrl", "http://127.0.0.1:9/");
            Helper.StorageSetString("regionUrl", "http://127.0.0.1:9/");
            Device.Launch();
        });
        thread.Start();
        while (Activity1.MyGame == null || !Activity1.MyGame.ready)
            Thread.Sleep(50);
    }

    public void Dispose()
    {
        Frames(f => { Activity1.MyGame.Exit(); return true; });
        thread.Join();
    }

    public static Game1 Game => Activity1.MyGame;

    // What the device printed so far.
    public static string Printed
    {
        get { lock (Device.Output) return printed.ToString(); }
    }

    // Types a line on the device's console and lets it be taken on the game's thread; a frame follows unless the
    // game is suspended (its activity paused).
    public static void Type(string line)
    {
        var taken = new TaskCompletionSource();
        Device.Post(() => { Device.Command(line); taken.SetResult(); });
        Assert.True(taken.Task.Wait(TimeSpan.FromSeconds(60)), "timed out");
        if (Activity1.activityVisible)
            Frames(f => true);
    }

    public static T Field<T>(string name) =>
        (T)typeof(Game1).GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static).GetValue(Game);

    public static object Call(string name, params object[] args) =>
        typeof(Game1).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(Game, args);

    sealed class Steps(Microsoft.Xna.Framework.Game game, Func<int, bool> step) : Microsoft.Xna.Framework.GameComponent(game)
    {
        public readonly TaskCompletionSource Done = new();
        int frame;

        // A covered or paused activity's game takes no step, also in the frame in which an ad came up.
        public override void Update(Microsoft.Xna.Framework.GameTime gameTime)
        {
            if (Done.Task.IsCompleted || !Activity1.activityVisible)
                return;
            try
            {
                if (step(frame++))
                    Done.SetResult();
            }
            catch (Exception e)
            {
                Done.SetException(e);
            }
        }
    }

    // Runs step(frame) on the game's thread once a frame until it answers true.
    public static void Frames(Func<int, bool> step)
    {
        var steps = new Steps(Game, step);
        Device.Post(() => Game.Components.Add(steps));
        var until = DateTime.UtcNow.AddSeconds(60);
        while (!steps.Done.Task.Wait(200))
        {
            Assert.True(DateTime.UtcNow < until, "timed out\n" + Printed.Substring(Math.Max(0, Printed.Length - 3000)));
            // A full-screen ad that came on its own (after a shuffle, a win...) covers the game: closed as a user would,
            // also when lines came after it (the device's alarms, typed in a test that failed under the ad).
            if (!Activity1.activityVisible && Regex.Match(Printed, @"back: close|\[ad\] \S+ closed", RegexOptions.RightToLeft).Value == "back: close")
                Type("back");
        }
        Device.Post(() => Game.Components.Remove(steps));
    }

    // Runs an action once on the game's thread.
    public static void OnGame(Action action) => Frames(f => { action(); return true; });
}
