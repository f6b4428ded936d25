/*
 * Schedules local reminder notifications for the puzzle game. ScheduleNotifications picks a title
 * and text from the player's progress, clears the stored list of scheduled ids, then has the
 * subclass schedule a next-day reminder, a reminder a week out and one retention reminder per
 * entry of _retentionDays. The next-day and weekly dates are kept in fields that the retention
 * checks read, so those two must be scheduled first. Fire times are moved into a daytime window.
 * Retention days count from the first time this class was created, a time kept in storage across
 * launches.
 */
using System;

namespace CubeXNA;

public abstract class AbstractNotificator
{
	public const string NOTIFICATION_DAYS_KEY = "notification_days";

	protected const int MIN_NOTIFICATION_HOUR = 9;

	protected const int MAX_NOTIFICATION_HOUR = 21;

	protected const int BEST_NOTIFICATION_HOUR = 12;

	protected const int BEST_NOTIFICATION_HOUR_ADD_MINUTES = 55;

	private const string FIRST_INIT_NOTIFICATIONS_TIME = "first_init_notifications_time";

	private const string DEFAULT_TITLE = "notification_default_title";

	private const string DEFAULT_TEXT = "notification_default_text";

	private const string COMPLETE_TITLE = "notification_complete_title";

	private const string COMPLETE_TEXT = "notification_complete_text";

	private const string DIFFICULTY_TITLE = "notification_difficulty_title";

	private const string DIFFICULTY_TEXT = "notification_difficulty_text";

	/// <summary>
	/// Retention offsets in days, counted from the first init time rather than from now.
	/// </summary>
	protected readonly int[] _retentionDays = new int[2] { 3, 30 };

	protected DateTime _firstInitNotificationsTime;

	protected DateTime _nextDayNotificationDateTime;

	protected DateTime _firstWeeklyNotificationDateTime;

	protected virtual DateTime FirstInitNotificationsTime
	{
		get
		{
			// Loads lazily, only while the cached value is unset. A stored value that fails to
			// parse is deleted, which leaves the default so the constructor records a fresh start
			// time.
			if (_firstInitNotificationsTime == default(DateTime) && Helper.StorageHasKey(FIRST_INIT_NOTIFICATIONS_TIME))
			{
				string text = Helper.StorageGetString(FIRST_INIT_NOTIFICATIONS_TIME);
				if (!string.IsNullOrWhiteSpace(text))
				{
					try
					{
						_firstInitNotificationsTime = DateTimeOffset.FromUnixTimeSeconds(Convert.ToInt64(text)).LocalDateTime;
					}
					catch (Exception)
					{
						Helper.StorageDeleteKey(FIRST_INIT_NOTIFICATIONS_TIME);
					}
				}
			}
			return _firstInitNotificationsTime;
		}
		private set
		{
			_firstInitNotificationsTime = value;
			// Stores the current time as Unix seconds, the form the getter parses back.
			long num = new DateTimeOffset(DateTime.Now).ToUnixTimeSeconds();
			Helper.StorageSetString(FIRST_INIT_NOTIFICATIONS_TIME, num.ToString());
		}
	}

	public abstract bool IsAuthorized();

	public abstract void RequestAuthorization();

	public AbstractNotificator()
	{
		if (FirstInitNotificationsTime == default(DateTime))
		{
			FirstInitNotificationsTime = DateTime.Now;
		}
	}

	public virtual void ScheduleNotifications(Puzzle puzzle)
	{
		string[] notificationTitleAndText = GetNotificationTitleAndText(GetNotificationType(puzzle));
		string format = Helper.GetLocalizedString(notificationTitleAndText[0]);
		string title = FormatNotificationString(format);
		string format2 = Helper.GetLocalizedString(notificationTitleAndText[1]);
		// Empties the stored id list before scheduling, because each scheduled notification
		// appends its id to it.
		Helper.StorageSetString(NOTIFICATION_DAYS_KEY, "");
		string text = FormatNotificationString(format2);
		ScheduleNextDayNotification(title, text);
		ScheduleWeeklyNotifications(title, text);
		ScheduleRetentionNotifications(title, text);
	}

	/// <summary>
	/// Hours 9 through 21 are kept as they are. Earlier hours move to 12 on the same day, and later
	/// ones move to 12:55 the next day. For example, 7:30 becomes 12:30 (adding 12 − 7 = 5 hours),
	/// and 22:10 becomes 12:55 the following day.
	/// </summary>
	public DateTime GetFireTime(int days, bool fromFirstLaunch = false)
	{
		DateTime dateTime = (fromFirstLaunch ? FirstInitNotificationsTime : DateTime.Now).AddDays(days);
		if (dateTime.Hour < MIN_NOTIFICATION_HOUR)
		{
			dateTime = dateTime.AddHours(BEST_NOTIFICATION_HOUR - dateTime.Hour);
		}
		else if (dateTime.Hour > MAX_NOTIFICATION_HOUR)
		{
			DateTime dateTime2 = dateTime.Date;
			dateTime2 = dateTime2.AddDays(1.0);
			dateTime2 = dateTime2.AddHours(BEST_NOTIFICATION_HOUR);
			dateTime = dateTime2.AddMinutes(BEST_NOTIFICATION_HOUR_ADD_MINUTES);
		}
		return dateTime;
	}

	public NotificationsType GetNotificationType(Puzzle puzzle)
	{
		// Returns Complete when the puzzle of the current type and size is solved; otherwise
		// returns Difficulty when any of the three listed large puzzles is solved.
		if (puzzle.IsSolvedPuzzleOfSize(puzzle.GetPuzzleType(), puzzle.Size))
		{
			return NotificationsType.Complete;
		}
		if (puzzle.IsSolvedPuzzleOfSize(PuzzleType.Cube, 5) || puzzle.IsSolvedPuzzleOfSize(PuzzleType.Pyramid, 4) || puzzle.IsSolvedPuzzleOfSize(PuzzleType.Dodecahedron, 3))
		{
			return NotificationsType.Difficulty;
		}
		return NotificationsType.Default;
	}

	public abstract void ScheduleNextDayNotification(string title, string text);

	public abstract void ScheduleWeeklyNotifications(string title, string text);

	protected abstract void ScheduleRetentionNotification(int day, string title, string text);

	protected abstract string FormatNotificationString(string src);

	private string[] GetNotificationTitleAndText(NotificationsType key)
	{
		switch (key)
		{
		default:
			return new string[2] { DEFAULT_TITLE, DEFAULT_TEXT };
		case NotificationsType.Complete:
			return new string[2] { COMPLETE_TITLE, COMPLETE_TEXT };
		case NotificationsType.Difficulty:
			return new string[2] { DIFFICULTY_TITLE, DIFFICULTY_TEXT };
		}
	}

	public virtual bool CanSendRetentionNotification(DateTime fireTime)
	{
		// Rejects dates that are not after today, and the date already used by the next-day
		// reminder, so no day gets two reminders.
		if (fireTime.Date <= DateTime.Now.Date)
		{
			return false;
		}
		if (fireTime.Date == _nextDayNotificationDateTime.Date)
		{
			return false;
		}
		return true;
	}

	protected void ScheduleRetentionNotifications(string title, string text)
	{
		foreach (int num in _retentionDays)
		{
			ScheduleRetentionNotification(num, title, text);
		}
	}
}
