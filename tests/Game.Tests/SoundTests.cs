using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using CubeXNA;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Input.Touch;
using Xunit;

namespace Game.Tests;

// The sound effects: the blank XACT bank played through OpenAL (its null driver), seen cue by cue.
[Collection("Game window")]
public class SoundTests
{
    static readonly System.Action<int, TouchLocationState, Vector2> touch = typeof(TouchPanel)
        .GetMethod("AddEvent", BindingFlags.NonPublic | BindingFlags.Static, [typeof(int), typeof(TouchLocationState), typeof(Vector2)])
        .CreateDelegate<System.Action<int, TouchLocationState, Vector2>>();

    // The cues playing now: MonoGame's AudioEngine lists each one until its Update finds it stopped.
    static List<Cue> Playing() => (List<Cue>)typeof(AudioEngine).GetField("ActiveCues", BindingFlags.NonPublic | BindingFlags.Instance)
        .GetValue(typeof(Sound).GetField("engine", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null));

    static Puzzle Puzzle => App.Field<Puzzle>("puzzle");

    // The solver's turns as fast as a shuffle's.
    static void SetSpeed(float speed) => App.OnGame(() => typeof(Game1).GetField("speed", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(App.Game, speed));

    // Settings, then "Sound effects" as the dialog numbers it; answers whether it had its ✓.
    static bool ToggleSound()
    {
        int shown = App.Printed.Length;
        App.OnGame(() => App.Game.OnSettings(null, null));
        var item = Regex.Match(App.Printed.Substring(shown), @"(\d+): (✓ )?Sound effects\n");
        App.Type(item.Groups[1].Value);
        return item.Groups[2].Success;
    }

    [Fact]
    public void SoundOnPlaysClickOnATapASampleOnEachTurnAndWin1OnAWin()
    {
        Assert.True(Sound.IsInitialized());
        if (!Puzzle.sound)
            ToggleSound();
        var heard = new HashSet<Cue>();

        // Two taps on the lock button (locked, then unlocked again): a click each, which the engine's update ends.
        App.Frames(f =>
        {
            heard.UnionWith(Playing());
            BoundingBox box = App.Field<Button>("lockBtn").boundingBox;
            if (f % 6 % 3 == 0 && f < 12)
                touch(1, f % 6 == 0 ? TouchLocationState.Pressed : TouchLocationState.Released, new Vector2(box.Min.X + box.Max.X, box.Min.Y + box.Max.Y) / 2);
            return f > 12 && Playing().Count == 0;
        });
        Assert.Equal(["click", "click"], heard.Select(c => c.Name));
        Assert.False(App.Field<bool>("locked"));

        // The settings offer sound effects with its ✓.
        int shown = App.Printed.Length;
        App.OnGame(() => App.Game.OnSettings(null, null));
        Assert.Contains(": ✓ Sound effects\n", App.Printed.Substring(shown));
        App.Type("negative");

        // A new shuffled 3x3 cube solved with the solver, turn by turn: a sample each turn.
        App.OnGame(() => App.Game.StartNewGame(null));
        foreach (string line in new[] { "0", "1", "positive", "negative" })
            App.Type(line);
        App.Frames(f => App.Field<bool>("playing") && !App.Field<bool>("rot"));
        App.OnGame(() => App.Game.OnSolve(null, null));
        SetSpeed(40f);
        var next = App.Field<Button>("solverNext");
        int turns = 0;
        heard.Clear();
        App.Frames(f =>
        {
            heard.UnionWith(Playing());
            if (App.Field<bool>("rot") || !next.enabled)
                return !App.Field<bool>("rot");
            App.Game.OnSolverNext(null, null);
            turns++;
            return false;
        });
        Assert.Equal(turns, heard.Count(c => Regex.IsMatch(c.Name, "^sample[123]$")));
        SetSpeed(App.Field<float>("normalSpeed"));

        // The solver closed on the solved cube: a win, with win1.
        string[] won = null;
        App.OnGame(() => { App.Game.OnSolve(null, null); won = Playing().Except(heard).Select(c => c.Name).ToArray(); });
        Assert.True(App.Field<bool>("winrar"));
        Assert.Equal(["win1"], won);
    }

    // Off, no cue plays: neither through Game1.PlaySound nor the error cue of a swipe while the solver runs.
    // (That the choice is kept in game.sav: MenuAndSolverTests.SettingsTakeEffectAndAreKept.)
    [Fact]
    public void SoundOffInTheSettingsPlaysNoCue()
    {
        if (!Puzzle.sound)
            ToggleSound();

        Assert.True(ToggleSound());
        App.OnGame(() => App.Game.StartNewGame(null));
        foreach (string line in new[] { "0", "1", "positive", "negative" })
            App.Type(line);
        App.Frames(f => App.Field<bool>("playing") && !App.Field<bool>("rot"));
        var heard = new HashSet<Cue>();
        App.OnGame(() => { Game1.PlaySound(soundList.click); heard.UnionWith(Playing()); AdTests.SetField("automode", true); });
        Assert.True(GestureTests.Swipe(Vector2.Zero, new Vector2(0, 120), () => heard.UnionWith(Playing())));
        App.OnGame(() => AdTests.SetField("automode", false));
        ToggleSound();

        Assert.Empty(heard);
    }
}
