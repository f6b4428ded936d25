/*
 * Checks the reminders end to end through the device's console commands alarms, pause, resume and
 * boot, then Notificator's date and text rules directly. Kept lists the reminder ids stored under
 * NOTIFICATION_DAYS_KEY that still have a saved local_notification_ entry, and Fired takes the ids
 * of alarms the device printed; both are sorted so tests compare them as lists. Allow grants
 * POST_NOTIFICATIONS when the device asks, which lets the game schedule its reminders. Each step's
 * output is captured with ShareTests.PrintedBy.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Android.App;
using CubeXNA;
using Xunit;

namespace Game.Tests;

// The reminders: scheduled through AlarmManager, posted by AlarmReceiver in the background, rescheduled on boot.
[Collection("Game window")]
public class NotificationTests
{
    static string Pref(string key) => Helper.StorageGetString(key, "");

    // The kept reminders' ids that the device's alarms fired, in the lines printed.
    static string[] Fired(string printed) => Regex.Matches(printed, @"\[alarm\] \S+ \S+ local_notification_(\d+)\n").Select(m => m.Groups[1].Value).Order().ToArray();

    /// <summary>
    /// Empty entries of the comma list are dropped, and ids whose saved reminder is empty are left
    /// out.
    /// </summary>
    static string[] Kept() => Pref(AbstractNotificator.NOTIFICATION_DAYS_KEY).Split(',', StringSplitOptions.RemoveEmptyEntries).Where(id => Pref("local_notification_" + id) != "").Order().ToArray();

    // Asks for POST_NOTIFICATIONS as the game does and allows it if the device asks: the game schedules its reminders.
    static void Allow()
    {
        // The answer is typed only when the request printed a permission prompt; the empty OnGame
        // after it gives the answer a frame to take effect.
        if (ShareTests.PrintedBy(() => App.OnGame(Activity1.RequestNotificationsPermission)).Contains("[permission]"))
            App.Type("positive");
        App.OnGame(() => { });
    }

    [Fact]
    public void ANewPuzzleSchedulesNothingUntilTheNotificationsAreAllowed()
    {
        // The device as installed: POST_NOTIFICATIONS not granted yet (API 34); old alarms gone.
        ((HashSet<string>)typeof(Device).GetField("granted", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Clear();
        // Typing alarms first fires any alarms left by earlier tests, and the wait lets the
        // current shuffle finish.
        App.Type("alarms");
        App.Frames(f => !App.Field<bool>("rot") && App.Field<int>("shuf") == App.Field<int>("maxShufCount"));
        // No interstitial covers the game (its alarms would then be posted) while the permission is answered.
        App.OnGame(AdManager.ResetCooldown);
        App.OnGame(() => App.Game.OnNewGame(null, null));
        // Type 0, size item 1 and negative ask for the permission; before it is answered no alarm
        // is set, and after positive the alarms fired are exactly the kept ones.
        string asked = ShareTests.PrintedBy(() => Array.ForEach(["0", "1", "negative", "alarms"], App.Type));
        string allowed = ShareTests.PrintedBy(() => Array.ForEach(["positive", "alarms"], App.Type));

        Assert.Contains("[permission] Allow com.norvilix.cuber to android.permission.POST_NOTIFICATIONS?", asked);
        Assert.Contains("[alarm] 0 alarm(s)", asked);
        Assert.Contains("[permission] allowed", allowed);
        Assert.StartsWith("1000,70000,", Pref(AbstractNotificator.NOTIFICATION_DAYS_KEY));
        Assert.Equal(Kept(), Fired(allowed));
    }

    [Fact]
    public void AWinSchedulesTheRemindersWithTheSolvedSizeTexts()
    {
        ShareTests.NewCube();
        // The reminders set for this size unsolved are still pending when the win sets them again.
        App.OnGame(() =>
        {
            var puzzle = App.Field<Puzzle>("puzzle");
            puzzle.CubeSolved[puzzle.Size - 1] = false;
            App.Game.ScheduleNotifications();
            // The reminder under id 1000 is deleted after scheduling, so the win must write it
            // again with the solved-size texts.
            Helper.StorageDeleteKey("local_notification_1000");
        });
        ShareTests.Solve();

        string kept = Pref("local_notification_1000"), weekly = Pref("local_notification_70000");
        // Pause sends the game to the background, so the alarms fired there are posted as
        // notifications.
        string posted = ShareTests.PrintedBy(() => Array.ForEach(["pause", "alarms", "resume"], App.Type));
        Assert.Contains("<Title>Puzzle solved</Title>", kept);
        Assert.Contains("<Message>You solved this size already. Try another one.</Message>", kept);
        Assert.Contains("<Id>1000</Id>", kept);
        Assert.Contains("<Title>Puzzle solved</Title>", weekly);
        Assert.Matches(@"\[notification\] #\d+ Puzzle solved: You solved this size already\. Try another one\. \([^\n]*group 1000\)", posted);
    }

    [Fact]
    public void InTheBackgroundEachReminderIsPostedOnceWithATapThatOpensTheApp()
    {
        Allow();
        // With the game visible, the alarms fire without posting; Allow then schedules the
        // reminders again.
        string visible = ShareTests.PrintedBy(() => App.Type("alarms"));
        Allow();
        var kept = Kept();
        // Alarms typed twice in the background: each kept id must be posted exactly once, marked
        // delivered and its saved entry cleared, leaving no alarm.
        string background = ShareTests.PrintedBy(() => Array.ForEach(["pause", "alarms", "alarms", "resume"], App.Type));

        Assert.DoesNotContain("[notification]", visible);
        Assert.Contains("1000", kept);
        foreach (string id in kept)
        {
            Assert.Single(Regex.Matches(background, @"\[notification\] #\d+ [^:\n]+: [^\n]+ \(icon ic_notification_small, large icon \d+x\d+, group " + id
                + @"\) \(tap: android\.intent\.action\.MAIN class=CubeXNA\.Activity1 flags=ClearTask, NewTask\)\n"));
            Assert.True(Helper.StorageGetBool("notification_" + id + "_delivered", false));
            Assert.Equal("", Pref("local_notification_" + id));
        }
        Assert.Contains("[alarm] 0 alarm(s)", background);
    }

    [Fact]
    public void BootReschedulesEveryKeptReminder()
    {
        Allow();
        var kept = Kept();
        // The alarms typed first clear the pending ones; after the boot broadcast, the alarms
        // fired must be exactly the kept ids.
        string boot = ShareTests.PrintedBy(() => Array.ForEach(["alarms", "pause", "boot", "resume", "alarms"], App.Type));

        Assert.Equal(kept, Fired(boot.Substring(boot.IndexOf("[broadcast] android.intent.action.BOOT_COMPLETED"))));
        Assert.Contains("1000", kept);
    }

    // Notificator with the next-day and weekly dates it would schedule now.
    class Scheduled : Notificator
    {
        /// <summary>
        /// Sets the next-day and weekly dates as they would be scheduled now, one day and seven
        /// days ahead.
        /// </summary>
        public Scheduled()
        {
            _nextDayNotificationDateTime = DateTime.Now.AddDays(1);
            _firstWeeklyNotificationDateTime = DateTime.Now.AddDays(7);
        }
    }

    [Fact]
    public void RetentionDaysSkipTodayTheNextDayAndTheWeeklyDates()
    {
        Notificator n = null;
        App.OnGame(() => n = new Scheduled());
        var now = DateTime.Now;

        // Days 0, 1, 3, 7, 28 and 30 ahead give false, false, true, false, false and true.
        Assert.Equal([false, false, true, false, false, true], new[] { 0, 1, 3, 7, 28, 30 }.Select(d => n.CanSendRetentionNotification(now.AddDays(d))));
    }

    [Fact]
    public void FireTimesAreMovedIntoNineToTwentyOne()
    {
        // The first-launch time is saved here and put back in finally, since the test overwrites
        // it.
        string first = Pref("first_init_notifications_time");
        var today = DateTime.Today;
        // The fire time 3 days after a first launch at that time of day.
        DateTime FromFirstLaunchAt(double hours)
        {
            DateTime time = default;
            App.OnGame(() =>
            {
                Helper.StorageSetString("first_init_notifications_time", new DateTimeOffset(today.AddHours(hours)).ToUnixTimeSeconds().ToString());
                time = new Notificator().GetFireTime(3, fromFirstLaunch: true);
            });
            return time;
        }
        try
        {
            // A first launch at 6:30 gives 12:30 three days on, 21:30 stays 21:30, and 22:30 moves
            // to 12:55 on the fourth day.
            Assert.Equal(today.AddDays(3).AddHours(12.5), FromFirstLaunchAt(6.5));
            Assert.Equal(today.AddDays(3).AddHours(21.5), FromFirstLaunchAt(21.5));
            Assert.Equal(today.AddDays(4).AddHours(12).AddMinutes(55), FromFirstLaunchAt(22.5));
        }
        finally
        {
            App.OnGame(() => Helper.StorageSetString("first_init_notifications_time", first));
        }
    }

    [Fact]
    public void TheTextsFollowTheSolvedSizes()
    {
        Notificator n = null;
        App.OnGame(() => n = new Notificator());
        var cube = new Cube(4, false, null);
        // A fresh cube gives Default; marking cube 5, pyramid 4 or dodecahedron 3 solved gives
        // Difficulty, and pyramid 4 with ReportSolve gives Complete.
        Assert.Equal(NotificationsType.Default, n.GetNotificationType(cube));
        foreach (var (solved, size) in new[] { (cube.CubeSolved, 5), (cube.PyramidSolved, 4), (cube.DodecahedronSolved, 3) })
        {
            solved[size - 1] = true;
            Assert.Equal(NotificationsType.Difficulty, n.GetNotificationType(cube));
            solved[size - 1] = false;
        }
        cube.PyramidSolved[3] = true;
        cube.ReportSolve();
        Assert.Equal(NotificationsType.Complete, n.GetNotificationType(cube));
    }
}
