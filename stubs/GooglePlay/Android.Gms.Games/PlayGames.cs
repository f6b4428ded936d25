// Stand-in for Google Play Games (Android.Gms.Games): the achievements and leaderboards clients keep
// in memory, for this run, the achievements unlocked or incremented and the best score submitted to
// each leaderboard (with its tag); their screens are activities whose extras list them.
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;

namespace Android.Gms.Games
{
	public static class PlayGames
	{
		static readonly AchievementsClient achievements = new AchievementsClient();
		static readonly LeaderboardsClient leaderboards = new LeaderboardsClient();

		public static IAchievementsClient GetAchievementsClient(Activity activity)
		{
			return achievements;
		}

		public static ILeaderboardsClient GetLeaderboardsClient(Activity activity)
		{
			return leaderboards;
		}
	}

	public interface IAchievementsClient
	{
		void Unlock(string id);
		void Increment(string id, int numSteps);
		Intent GetAchievementsIntent();
	}

	public interface ILeaderboardsClient
	{
		void SubmitScore(string leaderboardId, long score, string scoreTag);
		Intent GetAllLeaderboardsIntent();
	}

	class AchievementsClient : IAchievementsClient
	{
		readonly HashSet<string> unlocked = new HashSet<string>();
		readonly Dictionary<string, int> steps = new Dictionary<string, int>();

		public void Unlock(string id)
		{
			unlocked.Add(id);
		}

		public void Increment(string id, int numSteps)
		{
			int current;
			steps.TryGetValue(id, out current);
			steps[id] = current + numSteps;
		}

		// One extra per achievement: "unlocked", or the steps made so far.
		public Intent GetAchievementsIntent()
		{
			var intent = new Intent("com.google.android.gms.games.VIEW_ACHIEVEMENTS");
			foreach (string id in unlocked.Union(steps.Keys).OrderBy(id => id))
				intent.PutExtra(id, unlocked.Contains(id) ? "unlocked" : steps[id] + " steps");
			return intent;
		}
	}

	class LeaderboardsClient : ILeaderboardsClient
	{
		// The game's scores are times, so the lowest is the best.
		readonly Dictionary<string, (long Score, string Tag)> best = new Dictionary<string, (long, string)>();

		public void SubmitScore(string leaderboardId, long score, string scoreTag)
		{
			(long Score, string Tag) current;
			if (!best.TryGetValue(leaderboardId, out current) || score < current.Score)
				best[leaderboardId] = (score, scoreTag);
		}

		// One extra per leaderboard: its best score and that score's tag.
		public Intent GetAllLeaderboardsIntent()
		{
			var intent = new Intent("com.google.android.gms.games.VIEW_LEADERBOARDS");
			foreach (var entry in best.OrderBy(e => e.Key))
				intent.PutExtra(entry.Key, "best " + entry.Value.Score + " tag " + entry.Value.Tag);
			return intent;
		}
	}
}
