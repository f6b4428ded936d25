/*
 * Drives the running game through Game1's handlers and the device console to test new puzzles, the
 * win menu, settings, the theme fade, the timer, the lock and the 3×3 solver, then checks the
 * puzzle and solver rules directly on objects built in the test. Private fields and methods are
 * reached by reflection through App.Field, App.Call and Set. Game tests bracket their actions with
 * Settle, so each starts from a bare game whatever the previous test left open. Dialog answers are
 * the item numbers or button names the device printed, found in the captured output by Tap and
 * Ask.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Android.App;
using CubeXNA;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Newtonsoft.Json;
using Xunit;

namespace Game.Tests;

// New puzzle, win menu, settings, timer, lock and the 3×3 solver, driven through Game1's handlers
// with the dialogs answered on the device's console; then the rules they rest on.
[Collection("Game window")]
public class MenuAndSolverTests
{
    static Game1 Game => App.Game;
    /// <summary>
    /// Read anew on each use because choosing a new puzzle or the next one replaces the object; a
    /// held reference would keep checking the old puzzle, which the first test relies on with
    /// Assert.Same.
    /// </summary>
    static Puzzle Puzzle => App.Field<Puzzle>("puzzle");

    /// <summary>
    /// Only non-public instance fields are searched, so a public or static name gives a null
    /// FieldInfo and SetValue throws a NullReferenceException.
    /// </summary>
    static void Set(string name, object value) =>
        typeof(Game1).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(Game, value);

    // What the device prints while act runs.
    static string Shows(Action act)
    {
        // The offset is taken before act runs, so the substring holds only what act printed.
        int from = App.Printed.Length;
        act();
        return App.Printed.Substring(from);
    }

    // Waits a few frames until no turn runs and no ad is about to show, then answers what is left on the console: a
    // permission question is denied, an ad or dialog is backed out of.
    internal static void Settle()
    {
        // The device's private list of open screens; its last entry is the one on top, and it is
        // read under its own lock so the count and the index stay in step.
        var screens = (IList)typeof(Device).GetField("screens", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
        // Five quiet rounds in a row are needed, since closing one screen can reveal or bring up
        // another; quiet drops back to 0 whenever a screen is found, and 50 rounds in all are
        // allowed before the test fails.
        for (int quiet = 0, tries = 0; quiet < 5; tries++)
        {
            Assert.True(tries < 50, "a screen stays open");
            // f > 2 lets at least three frames pass before the idle checks are read, so work
            // started by the last action has had frames to begin.
            App.Frames(f => f > 2 && !App.Field<bool>("rot") && !Game1.IsShuffling() && !App.Field<CameraRotator>("cameraRotator").IsActive && !AdManager.needShow);
            object top;
            lock (screens)
                top = screens.Count > 0 ? screens[screens.Count - 1] : null;
            if (top == null)
                quiet++;
            else
            {
                quiet = 0;
                // A Question screen is the permission prompt, denied with negative; any other
                // screen, such as an ad or a dialog, is closed with back.
                App.Type(top.GetType().Name == "Question" ? "negative" : "back");
            }
        }
    }

    // Taps the item of the dialog on top that reads text.
    static void Tap(string text)
    {
        // Only the text after the last "[dialog]" is searched, so item numbers of earlier dialogs
        // can't match; the optional check mark lets a selected item match, and Regex.Escape keeps
        // the text literal.
        string dialog = App.Printed.Substring(App.Printed.LastIndexOf("[dialog]"));
        App.Type(Regex.Match(dialog, @"(\d+): (✓ )?" + Regex.Escape(text) + @"\r?\n").Groups[1].Value);
    }

    // The new-game button, then the answers typed; what the device printed.
    static string Ask(params string[] answers) => Shows(() =>
    {
        App.OnGame(() => Game.OnNewGame(null, null));
        foreach (var answer in answers)
            App.Type(answer);
    });

    /// <summary>
    /// Settling before and after means the dialog opens on a bare game, and the new puzzle's
    /// shuffle and any ad that follows are over before the caller checks it.
    /// </summary>
    static string NewPuzzle(params string[] answers)
    {
        Settle();
        string shown = Ask(answers);
        Settle();
        return shown;
    }

    static void Setting(string option, string choice = null)
    {
        // The settings dialog is opened again for every option, since tapping an item dismisses
        // it; a choice, when given, is tapped in the dialog the option opens.
        App.OnGame(() => Game.OnSettings(null, null));
        Tap(option);
        if (choice != null)
            Tap(choice);
        Settle();
    }

    // The puzzle on screen solved for real: what the game does once the last turn lands.
    static void Win()
    {
        App.OnGame(() =>
        {
            // CheckWin is private and called by reflection on the game's thread with training
            // cleared; winrar being set confirms the win was taken.
            Puzzle.training = false;
            App.Call("CheckWin");
        });
        Assert.True(App.Field<bool>("winrar"));
    }

    [Fact]
    public void NewPuzzleDialogsOfferSizesAndBackLeavesThePuzzle()
    {
        Settle();
        var before = Puzzle;
        // Item 0 opens the first type's sizes, each neutral answer pages on to more sizes (the
        // list reaches 20x20x20 as item 11), and back leaves the flow with the old puzzle kept.
        string shown = Ask("0", "neutral", "neutral", "back");
        App.Frames(f => f > 2);
        Assert.Contains("[dialog] New puzzle", shown);
        Assert.Contains("[ic_btn_dodecahedron] Dodecahedron", shown);
        Assert.Contains("11: 20x20x20", shown);
        Assert.Contains("neutral: Less", shown);
        Assert.Same(before, Puzzle);
        Assert.False(Game1.puzzleSelectFlowContinues);

        // Type 1, size item 0 and positive give a pyramid of size 2 that is played, not practised.
        shown = NewPuzzle("1", "0", "positive");
        Assert.Contains("view: alert_dialog_cube [cube3 playing cube3_0 cube3_1 cube3_2]", shown);
        Assert.IsType<Pyramid>(Puzzle);
        Assert.Equal(2, Puzzle.Size);
        Assert.False(Puzzle.IsSolved() || Puzzle.training);
    }

    [Fact]
    public void SecretSizesOnceEverySizeIsSolvedOnTheEightWin()
    {
        NewPuzzle("0", "6", "negative");
        // CubeSolved is indexed by size minus one, so sizes 2 through 7 are marked; size item 6
        // counts up from 2 to 8, and winning that cube completes the set, after which item 0 is
        // 1x1x1.
        for (int size = 2; size < 8; size++)
            Puzzle.CubeSolved[size - 1] = true;
        Win();
        Assert.Contains("0: 1x1x1", NewPuzzle("0", "0"));
        Assert.Equal(1, Puzzle.Size);
        Assert.False(Game1.puzzleSelectFlowContinues);
    }

    [Fact]
    public void WinMenuRestartsTheSameSizeAndNextGoesUp()
    {
        NewPuzzle("0", "0", "negative");
        Win();
        // Shuffle after the win keeps size 2 and starts a fresh unsolved puzzle with winrar
        // cleared; next, below, moves from a size 2 cube to size 3.
        App.OnGame(() => Game.OnShuffle(null, null));
        Settle();
        Assert.Equal(2, Puzzle.Size);
        Assert.False(Puzzle.IsSolved() || App.Field<bool>("winrar"));

        NewPuzzle("0", "0", "negative");
        Win();
        App.OnGame(() => Game.OnNext(null, null));
        Settle();
        Assert.IsType<Cube>(Puzzle);
        Assert.Equal(3, Puzzle.Size);
        Assert.False(Puzzle.IsSolved());
    }

    [Fact]
    public void NextAfterTwentyIsTheNextTypeAtTwo()
    {
        // The unlock time opens the largest cube size, item 11 after the neutral page; its key is
        // deleted once that size is chosen, and next after it gives the next type at size 2.
        App.OnGame(() => Activity1.SetUnlockTime(PuzzleType.Cube));
        NewPuzzle("0", "neutral", "11", "negative");
        Helper.StorageDeleteKey("unlock_time_Cube");
        Win();
        App.OnGame(() => Game.OnNext(null, null));
        Settle();
        Assert.IsType<Pyramid>(Puzzle);
        Assert.Equal(2, Puzzle.Size);
    }

    [Fact]
    public void SettingsTakeEffectAndAreKept()
    {
        NewPuzzle("0", "0", "positive");
        bool sound = Puzzle.sound;
        string shown = Shows(() =>
        {
            Setting("Timer", "Moves only");
            Setting("Controls", "Horizontal");
            // The sound item is tapped only where sound started, so the kept value is the opposite
            // of the start exactly then: sound on and initialized gives false.
            if (Sound.IsInitialized())
                Setting("Sound effects");
            Setting("More games");
            Setting("Privacy policy");
        });
        App.Frames(f => f > 2);
        Assert.Contains("[activity] android.intent.action.VIEW https://play.google.com/store/apps/dev?id=", shown);
        Assert.Contains("[activity] android.intent.action.VIEW https://studio.example/privacy.html", shown);

        // What the next start reads: game.sav as loadGame reads it.
        string saved = Helper.EncryptOrDecrypt(Helper.Base64Decode(File.ReadAllText(Path.Combine(App.Home, "game.sav"))), "game.sav");
        // TypeNameHandling.Objects lets the type names written in the file pick the concrete
        // puzzle class, read as loadGame reads it.
        var kept = JsonConvert.DeserializeObject<Puzzle>(saved, new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.Objects });
        Assert.Equal(TimerMode.OnlyMoves, kept.TimerMode);
        Assert.Equal(CameraRotationMode.Horizontal, kept.PreferedCameraMode);
        Assert.Equal(sound != Sound.IsInitialized(), kept.Sound);

        // Puts the timer, the controls and the sound back, since every test in the collection
        // shares this game and its preferences.
        Setting("Timer", "Time and moves");
        Setting("Controls", "Free");
        if (Sound.IsInitialized())
            Setting("Sound effects");
    }

    [Fact]
    public void NightModeFadesTheBackground()
    {
        // Theme 1 brings the background to red 100 first, so the fade below starts from a known
        // colour.
        App.OnGame(() => Activity1.me.OnThemeSelected(1));
        App.Frames(f => App.Field<Color>("bgColor").R == 100);
        // The frame after the choice the background has only begun to darken.
        byte next = 0;
        App.Frames(f =>
        {
            if (f == 0)
                Activity1.me.OnThemeSelected(2);
            next = App.Field<Color>("bgColor").R;
            return f == 1;
        });
        // From red 100 the first frame after choosing theme 2 lowers it by 3 to 97; later frames
        // continue until the colour is black.
        Assert.Equal(97, next);
        App.Frames(f => App.Field<Color>("bgColor") == Color.Black);
        // Theme 0 is chosen again so later tests start with the theme that follows the system.
        App.OnGame(() => Activity1.me.OnThemeSelected(0));
    }

    [Fact]
    public void TimerButtonHidesAndShowsTimeAndMoves()
    {
        NewPuzzle("0", "0", "positive");
        var mode = Game.GetCurrentTimerMode();
        Assert.True(App.Field<Button>("timerBtn").enabled);
        App.OnGame(() => Game.OnTime(null, null));
        Assert.Equal(TimerMode.Hidden, Game.GetCurrentTimerMode());
        App.OnGame(() => Game.OnTime(null, null));
        Assert.Equal(mode, Game.GetCurrentTimerMode());
    }

    [Fact]
    public void LockFreezesZoom()
    {
        Settle();
        // A turn of the mouse wheel, as Update sees it on the next frame.
        float Wheel()
        {
            // prevMouseState is set 120 above the current wheel value, so the next Update sees the
            // wheel 120 away from its last state; waiting two frames lets Update take it.
            App.OnGame(() => Set("prevMouseState", new MouseState(0, 0, Mouse.GetState().ScrollWheelValue + 120, ButtonState.Released, ButtonState.Released, ButtonState.Released, ButtonState.Released, ButtonState.Released)));
            App.Frames(f => f > 1);
            return App.Field<float>("matrixCameraPosZ");
        }
        // Starts from the reset z, so the first wheel turn has a known position to move from.
        App.OnGame(() => App.Call("ResetCameraZPos"));
        float z = App.Field<float>("matrixCameraPosZ");
        Assert.NotEqual(z, Wheel());
        App.OnGame(() => Game.OnLock(null, null));
        // z is read again after locking; the wheel must then leave it exactly as it is.
        z = App.Field<float>("matrixCameraPosZ");
        Assert.Equal(z, Wheel());
        // Unlocked and reset again so later tests find zoom free.
        App.OnGame(() => Game.OnLock(null, null));
        App.OnGame(() => App.Call("ResetCameraZPos"));
    }

    [Fact]
    public void SolverStepsThroughToASolvedCube()
    {
        // Type 0, size item 1 and positive give a played 3x3x3 cube; lines[1] of solverText shows
        // step/total and lines[0] the current turn.
        NewPuzzle("0", "1", "positive");
        var text = App.Field<TextButton>("solverText").lines;
        App.OnGame(() => Game.OnSolve(null, null));
        Settle();
        // The total is the text after the slash: "1/42" gives "42".
        string total = text[1].Split('/')[1];
        Assert.Equal("1/" + total, text[1]);
        Assert.NotEqual("-", text[0]);
        ((Cube)Puzzle).generateColorArray();
        // The colours are regenerated before ColorJson is read, so next followed by prev must
        // bring back the state after step 1 exactly.
        string afterFirst = Puzzle.ColorJson;
        App.OnGame(() => Game.OnSolverNext(null, null));
        Settle();
        Assert.Equal("2/" + total, text[1]);
        App.OnGame(() => Game.OnSolverPrev(null, null));
        Settle();
        Assert.Equal("1/" + total, text[1]);
        Puzzle.generateColorArray();
        Assert.Equal(afterFirst, Puzzle.ColorJson);

        // The remaining steps turn as fast as a shuffle does.
        Set("speed", 40f);
        // Each step waits until rot clears before the next is asked for; the loop ends when
        // solverClose is enabled, which the next check ties to the last step.
        var close = App.Field<Button>("solverClose");
        while (!close.enabled)
        {
            App.OnGame(() => Game.OnSolverNext(null, null));
            App.Frames(f => !App.Field<bool>("rot"));
        }
        Assert.Equal(total + "/" + total, text[1]);
        Set("speed", App.Field<float>("normalSpeed"));
        // OnSolve with the solver at its last step closes it; the cube must then be solved and
        // counted as a win.
        App.OnGame(() => Game.OnSolve(null, null));
        Settle();
        Assert.True(Puzzle.IsSolved());
        Assert.True(App.Field<bool>("winrar"));
    }

    // The rules under the jobs.

    [Fact]
    public void EachPuzzleTypeTurnsAndTurnsBack()
    {
        // Each type is built unshuffled; five random moves from seed 7, each finished and
        // recorded, must leave it unsolved every time, and undoing the whole history must solve it
        // again.
        foreach (Puzzle puzzle in new Puzzle[] { new Cube(4, false, null), new Pyramid(3, false, null), new Dodecahedron(3, false, null) })
        {
            Assert.True(puzzle.IsSolved());
            var random = new Random(7);
            for (int i = 0; i < 5; i++)
            {
                puzzle.CreateRandomMove(random);
                // FinishRotate completes the turn at once without frames, and AddLastMoveToHistory
                // records it so Undo can take it back.
                puzzle.FinishRotate();
                puzzle.AddLastMoveToHistory();
                Assert.False(puzzle.IsSolved());
            }
            while (puzzle.IsUndoAvailable())
            {
                puzzle.Undo();
                puzzle.FinishRotate();
                puzzle.UndoMoveDone();
            }
            Assert.True(puzzle.IsSolved());
        }
    }

    /// <summary>
    /// AutoSolve is looked up by name in the game's assembly; its constructor takes the cube and
    /// its members are reached by name.
    /// </summary>
    static readonly Type solverType = typeof(Cube).Assembly.GetType("CubeXNA.AutoSolve");

    static object Solver(Cube cube) => Activator.CreateInstance(solverType, cube);

    static T Get<T>(object solver, string name) => (T)solverType.GetProperty(name).GetValue(solver);

    [Fact]
    public void AutoSolveSolvesShuffledCubesWithinItsLimit()
    {
        // Four seeds of 30 unrecorded random moves each; the step count must lie between 1 and
        // 500, and replaying every step's turn from step 0 must solve the cube.
        for (int seed = 0; seed < 4; seed++)
        {
            var cube = new Cube(3, false, null);
            var random = new Random(seed);
            for (int i = 0; i < 30; i++)
            {
                cube.CreateRandomMove(random);
                cube.FinishRotate();
            }
            var solver = Solver(cube);
            int steps = Get<int>(solver, "TotalSteps");
            Assert.InRange(steps, 1, 500);
            for (int i = 0; i < steps; i++)
            {
                // CurrentStep is set before CurrentTurn is read, which gives that step's turn;
                // SetNextTurn and FinishRotate apply it at once.
                solverType.GetProperty("CurrentStep").SetValue(solver, i);
                cube.SetNextTurn(Get<TurnStr>(solver, "CurrentTurn"));
                cube.FinishRotate();
            }
            Assert.True(cube.IsSolved());
            solverType.GetMethod("RemoveAdListener").Invoke(solver, null);
        }
    }

    [Fact]
    public void AutoSolveGivesUpOnACubeNoCubeCanBe()
    {
        Settle();
        var cube = new Cube(3, false, null);
        // One colour entry of cubelet 0,0,0 is copied onto another of the same cubelet, a state no
        // sequence of turns reaches.
        cube.cubelets[0, 0, 0, 2] = cube.cubelets[0, 0, 0, 1];
        object solver = null;
        // Built on the game's thread, where the dialog it shows is printed; Settle closes it
        // afterwards.
        string shown = Shows(() => App.OnGame(() => solver = Solver(cube)));
        Assert.Equal(0, Get<int>(solver, "TotalSteps"));
        Assert.Contains("[dialog] Unsolvable puzzle", shown);
        Settle();
    }

    [Fact]
    public void HiddenTimerKeepsTheModeAndHorizontalTurnsTheView()
    {
        NewPuzzle("0", "0", "negative");
        App.OnGame(() => Game.SetTimerMode(TimerMode.OnlyTime));
        // Going from OnlyTime to Hidden clears showTime, yet the kept TimerMode reads
        // TimeAndMoves, and TimeAndMoves shows the time again.
        App.OnGame(() => Game.SetTimerMode(TimerMode.Hidden));
        Assert.False(Puzzle.showTime);
        Assert.Equal(TimerMode.TimeAndMoves, Puzzle.TimerMode);
        App.OnGame(() => Game.SetTimerMode(TimerMode.TimeAndMoves));
        Assert.True(Puzzle.showTime);

        var rotator = App.Field<CameraRotator>("cameraRotator");
        App.OnGame(() => Game.SetCameraRotationMode(CameraRotationMode.Free));
        App.Frames(f => !rotator.IsActive);
        // Horizontal chosen from Free starts the camera rotator; chosen again while already
        // horizontal, it starts nothing.
        App.OnGame(() => Game.SetCameraRotationMode(CameraRotationMode.Horizontal));
        Assert.True(rotator.IsActive);
        App.Frames(f => !rotator.IsActive);
        App.OnGame(() => Game.SetCameraRotationMode(CameraRotationMode.Horizontal));
        Assert.False(rotator.IsActive);
        App.OnGame(() => Game.SetCameraRotationMode(CameraRotationMode.Free));
    }
}
