// Stand-in for the Google Play Games plug-in (no sign-in service): sign-in succeeds, achievements and the
// best score of each leaderboard are kept in memory, and the UIs print what is kept.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform, ILocalUser
	{
		static readonly PlayGamesPlatform platform = new PlayGamesPlatform();
		readonly List<string> unlocked = new List<string>();
		readonly Dictionary<string, long> best = new Dictionary<string, long>();

		public static void Activate() { Social.Active = platform; }

		public ILocalUser localUser { get { return this; } }

		public void Authenticate(Action<bool> callback) { callback(true); }

		public void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			if (progress >= 100.0 && !unlocked.Contains(achievementID))
				unlocked.Add(achievementID);
			callback(true);
		}

		public void ReportScore(long score, string board, Action<bool> callback)
		{
			if (!best.TryGetValue(board, out var kept) || score > kept)
				best[board] = score;
			callback(true);
		}

		public void ShowAchievementsUI()
		{
			Console.WriteLine("achievements unlocked: " + (unlocked.Count == 0 ? "none" : string.Join(", ", unlocked)));
		}

		public void ShowLeaderboardUI(string board) { Console.WriteLine("leaderboard " + board + ": best " + best[board]); }
	}
}

namespace GooglePlayGames.BasicApi.Multiplayer
{
	public class Invitation { }

	public class TurnBasedMatch { }
}
