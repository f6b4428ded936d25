/*
 * Drives the running game through the App helper: work on the game thread with App.OnGame, dialog
 * answers with App.Type, waits with App.Frames, and reads from the device's printed log and the
 * saved achievements. Puzzles are made through the new-game dialogs, then turned or won through
 * Game1's private fields and its CheckWin. The tests share the game window and static state such
 * as Pause, HasPlayServices and stored preferences, so each test restores those in finally blocks
 * and settles before it acts.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Android.App;
using CubeXNA;
using Xunit;

namespace Game.Tests;

// Achievements, scores and the review request after a win, through Game1's handlers, its win path
// (the last turn that solves the puzzle), AchieveManager and Review; then the rules they rest on.
[Collection("Game window")]
public class AchievementsTests
{
    /// <summary>
    /// Read anew on every use, so it always gives the puzzle that the latest new game created.
    /// </summary>
    static Puzzle Puzzle => App.Field<Puzzle>("puzzle");

    /// <summary>
    /// Writes a private instance field of the running Game1 by reflection. SolveNew uses it to set
    /// "rot", which starts the queued turn.
    /// </summary>
    static void Set(string name, object value) =>
        typeof(Game1).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(App.Game, value);

    /// <summary>
    /// Remembers how much has been printed, runs the action, waits until the frame counter passes
    /// 5, and returns only the text printed after the mark.
    /// </summary>
    static string Shows(Action act)
    {
        int from = App.Printed.Length;
        act();
        App.Frames(f => f > 5);
        return App.Printed.Substring(from);
    }

    // The new-game button with the dialogs answered; "negative" last picks Practice (a solved puzzle).
    static void NewPuzzle(params string[] answers)
    {
        MenuAndSolverTests.Settle();
        App.OnGame(() => App.Game.OnNewGame(null, null));
        foreach (var answer in answers)
            App.Type(answer);
        MenuAndSolverTests.Settle();
    }

    // A practice puzzle made a timed game, then turned once and back through its own turn API: the
    // second turn solves it.
    static void SolveNew(params string[] answers)
    {
        NewPuzzle(answers);
        // The player's first touch ends the pause the dialogs left (GestureMove), so the time runs.
        App.OnGame(() => { Puzzle.ChangeMode(false); Game1.Pause = 0; });
        // Each turn waits until the game clears "rot", that is until its animation has ended,
        // before the next turn is queued.
        foreach (bool direction in new[] { true, false })
        {
            App.OnGame(() => { Puzzle.SetNextTurn(new TurnStr(0, 0, direction)); Set("rot", true); });
            App.Frames(f => !App.Field<bool>("rot"));
        }
        Assert.True(App.Field<bool>("winrar"));
    }

    // What achieves.sav holds as submitted.
    static string[] Submitted()
    {
        // A fresh manager loads from storage, so this returns what was persisted and not what
        // Game1.achieveManager holds in memory. The common id prefix is stripped for shorter
        // assertions.
        var kept = new AchieveManager();
        kept.LoadData();
        return kept.Achieves.Where(a => a.submited).Select(a => a.id.Replace("com.norvilix.cube.", "")).ToArray();
    }

    /// <summary>
    /// Inclusive of both ends, and indexed by size minus one: Mark(list, 2, 7) sets indices 1 to 6.
    /// </summary>
    static void Mark(System.Collections.Generic.List<bool> solved, int fromSize, int toSize)
    {
        for (int size = fromSize; size <= toSize; size++)
            solved[size - 1] = true;
    }

    // The cup button's menu, item 0 (achievements) or 1 (leaderboards).
    static string Screen(string item) => Shows(() =>
    {
        App.OnGame(() => App.Game.OnRatings(null, null));
        App.Type(item);
    });

    /// <summary>
    /// The "0" prefix turns a missing match, an empty group, into 0 rather than a parse error; a
    /// match of "12" gives "012", which is 12.
    /// </summary>
    static int SpinSteps() => int.Parse("0" + Regex.Match(Screen("0"), @"\.100spins=(\d+) steps").Groups[1].Value);

    [Fact]
    public void ASolvedCubeUnlocksItsAchievementsKeepsThemAndTheCupShowsThem()
    {
        MenuAndSolverTests.Settle();
        // Read before the reset. The test expects the step count shown on this screen to survive
        // Reset and to grow by exactly the two turns of the solve.
        int steps = SpinSteps();
        App.OnGame(() => Game1.achieveManager.Reset());
        SolveNew("0", "1", "negative");
        Assert.Equal(["firstcube", "100spins", "500spins", "1000spins", "5000spins", "10000spins", "speedcuber"], Submitted());
        Assert.Equal(steps + 2, SpinSteps());
        string shown = Screen("0");
        Assert.Contains("[activity] com.google.android.gms.games.VIEW_ACHIEVEMENTS", shown);
        Assert.Contains("com.norvilix.cube.firstcube=unlocked", shown);
        Assert.Contains("com.norvilix.cube.speedcuber=unlocked", shown);
    }

    [Fact]
    public void ATimedSolveIsPublishedWithItsTimeAndMoves()
    {
        SolveNew("1", "1", "negative");
        // The solve time in milliseconds is the published best; "tag 2" matches the two turns of
        // SolveNew.
        long time = Convert.ToInt64(Puzzle.Time.TotalMilliseconds);
        Assert.True(time > 0);
        string shown = Screen("1");
        Assert.Contains("[activity] com.google.android.gms.games.VIEW_LEADERBOARDS", shown);
        Assert.Contains("com.norvilix.cube.leaderboard.pyramid3=best " + time + " tag 2", shown);
    }

    [Fact]
    public void AfterAWinTheReviewIsAskedOnceItsTimerRunsOutWithOrWithoutPlayServices()
    {
        try
        {
            // With play services the win shows the sheet and lowers the count from 3 to 2. Without
            // them, the next win asks through the dialog, and two positive answers open the store
            // page and set the count to 0.
            Game1.review.askReviewCount = 3;
            int from = App.Printed.Length;
            SolveNew("0", "0", "negative");
            // Searches only from the mark, so a sheet printed before this solve cannot satisfy the
            // wait.
            App.Frames(f => App.Printed.IndexOf("[review] the in-app review sheet was shown", from) >= 0);
            Assert.Equal(2, Helper.StorageGetInt("askReviewCount", -1));

            Device.HasPlayServices = false;
            from = App.Printed.Length;
            SolveNew("0", "0", "negative");
            App.Frames(f => App.Printed.IndexOf("Do you enjoy the game?", from) >= 0);
            string shown = Shows(() =>
            {
                App.Type("positive");
                App.Type("positive");
            });
            Assert.Contains("[activity] android.intent.action.VIEW market://details?id=com.norvilix.cuber", shown);
            Assert.Equal(0, Helper.StorageGetInt("askReviewCount", -1));
        }
        finally
        {
            Device.HasPlayServices = true;
            MenuAndSolverTests.Settle();
        }
    }

    // The rules under the jobs.

    [Fact]
    public void AWinUnlocksWhatItsTypeSizesTimeAndTurnsEarn()
    {
        // A practice puzzle made a game and won where it stands, as CheckWin does after the last turn.
        string[] Win(Action<Puzzle> setup, params string[] answers)
        {
            // Achievements are reset after the new puzzle is made, so the result lists only what
            // this single CheckWin submits.
            NewPuzzle(answers);
            App.OnGame(() =>
            {
                Game1.achieveManager.Reset();
                Puzzle.ChangeMode(false);
                setup(Puzzle);
                App.Call("CheckWin");
            });
            return Submitted();
        }

        Assert.Equal(["firstpyramid", "allpyramids"], Win(p => Mark(p.PyramidSolved, 2, 7), "1", "6", "negative"));
        // No win here: starting a puzzle with these answers adds hiddenpyramid to what the
        // previous win left.
        NewPuzzle("1", "0");
        Assert.Equal(["firstpyramid", "allpyramids", "hiddenpyramid"], Submitted());
        // Marking cube sizes 3 to 7 still gives only firstcube, and a one-minute time earns no
        // speedcuber.
        Assert.Equal(["firstcube"], Win(p => Mark(p.CubeSolved, 3, 7), "0", "0", "negative"));
        Assert.Equal(["firstcube"], Win(p => p.Time = TimeSpan.FromMinutes(1), "0", "1", "negative"));
        // Clearing Sam earns aisolver only while PlayerTurned is false; with PlayerTurned true,
        // nothing is earned.
        Assert.Equal(["aisolver"], Win(p => p.Sam = false, "0", "1", "negative"));
        Assert.Empty(Win(p => { p.Sam = false; p.PlayerTurned = true; }, "0", "1", "negative"));
        // With Cube unlocked, the "neutral" answer reaches a big size without the video offer, and
        // the win adds firstbig. The stored key is deleted afterwards so other tests see the offer
        // again.
        App.OnGame(() => Activity1.SetUnlockTime(PuzzleType.Cube));
        Assert.Equal(["firstcube", "speedcuber", "firstbig"], Win(p => { }, "0", "neutral", "0", "negative"));
        Helper.StorageDeleteKey("unlock_time_Cube");
    }

    [Fact]
    public void ScoresLeaveOutNoTimeSizeOneAndTheTwoPyramid()
    {
        string shown = Shows(() => App.OnGame(() =>
        {
            // The arguments are time, type, size and tag, as the printed lines show: (1,
            // Dodecahedron, 2, 5) prints "dodecahedron2=best 1 tag 5". A time of 0, size 1 and the
            // size-2 pyramid are never published.
            Helper.ReportScore(0, PuzzleType.Dodecahedron, 17, 5);
            Helper.ReportScore(9, PuzzleType.Dodecahedron, 1, 5);
            Helper.ReportScore(9, PuzzleType.Pyramid, 2, 5);
            Helper.ReportScore(1, PuzzleType.Dodecahedron, 2, 5);
            Helper.ReportScore(1, PuzzleType.Pyramid, 17, 5);
            Activity1.showLeaderboard();
        }));
        Assert.Contains("dodecahedron2=best 1 tag 5", shown);
        Assert.Contains("pyramid17=best 1 tag 5", shown);
        Assert.DoesNotContain("dodecahedron17=", shown);
        Assert.DoesNotContain("dodecahedron1=", shown);
        Assert.DoesNotContain("pyramid2=", shown);
    }

    [Fact]
    public void WithoutPlayServicesTheCupMenuOpensNoScreen()
    {
        MenuAndSolverTests.Settle();
        App.Game.reviewTimerShort = false;
        Device.HasPlayServices = false;
        try
        {
            // Neither the achievements item nor the leaderboards item starts an activity when play
            // services are missing.
            Assert.DoesNotContain("[activity]", Screen("0") + Screen("1"));
        }
        finally
        {
            Device.HasPlayServices = true;
        }
    }

    [Fact]
    public void ReviewCountsItsAsksAcrossDialogsAndRestarts()
    {
        MenuAndSolverTests.Settle();
        App.Game.reviewTimerShort = false;
        Review restarted = null;
        // What the game's start does with the review: read back from the preferences, then due.
        void Restart() => App.OnGame(() => { restarted = new Review(App.Game); Review.needShow(); });
        try
        {
            Device.HasPlayServices = false;
            // A pause that another screen holds: the review's dialogs add theirs and take back only theirs.
            App.OnGame(() => { Game1.Pause = 1; Game1.review.askReviewCount = 2; Review.needShow(); Game1.review.show(); });
            App.Type("positive");
            Assert.Equal(2, Game1.Pause);
            App.Type("neutral");
            Assert.True(Game1.review.isNeedShow());
            Assert.Equal(1, Game1.Pause);
            Restart();
            Assert.Equal(1, restarted.askReviewCount);
            App.OnGame(() => Game1.review.show());
            // "positive" then "negative" ends the asking: after a restart the count is 0 and
            // nothing is due.
            App.Type("positive");
            App.Type("negative");
            Assert.Equal(1, Game1.Pause);
            Restart();
            Assert.Equal(0, restarted.askReviewCount);
            Assert.False(restarted.isNeedShow());

            Device.HasPlayServices = true;
            string shown = Shows(() => App.OnGame(() =>
            {
                Game1.review.askReviewCount = 1;
                Review.needShow();
                Game1.review.show();
                // Two show calls while the review is due print the sheet once; the single due flag
                // is used up by the first call.
                Game1.review.show();
            }));
            Assert.Single(Regex.Matches(shown, "review sheet was shown"));
            Restart();
            Assert.Equal(0, restarted.askReviewCount);
        }
        finally
        {
            Device.HasPlayServices = true;
            // Clears any pause the dialogs left, so later tests in the collection start with the
            // game taking touches.
            App.OnGame(() => Game1.Pause = 0);
            MenuAndSolverTests.Settle();
        }
    }
}
