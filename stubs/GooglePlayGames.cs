// Stand-in for the Google Play Games plug-in (no sign-in service): sign-in succeeds on the next frame, and
// until then reports fail and the achievements UI does not show; achievements and the best score of each
// leaderboard are kept in memory, and the UIs print what is kept.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform, ILocalUser
	{
		static PlayGamesPlatform platform = new PlayGamesPlatform();
		bool signedIn;
		List<Action<bool>> signingIn;
		readonly List<string> unlocked = new List<string>();
		readonly Dictionary<string, long> best = new Dictionary<string, long>();

		public static void Activate() { Social.Active = platform; }

		public ILocalUser localUser { get { return this; } }

		/// <summary>Answers at once when signed in; else every caller gets its answer on the next frame.</summary>
		public void Authenticate(Action<bool> callback)
		{
			if (signedIn)
				callback(true);
			else if (signingIn != null)
				signingIn.Add(callback);
			else
			{
				signingIn = new List<Action<bool>> { callback };
				Engine.Later(() =>
				{
					signedIn = true;
					signingIn.ForEach(answer => answer(true));
					signingIn = null;
				});
			}
		}

		public void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			if (!signedIn)
			{
				callback(false);
				return;
			}
			if (progress >= 100.0 && !unlocked.Contains(achievementID))
				unlocked.Add(achievementID);
			callback(true);
		}

		public void ReportScore(long score, string board, Action<bool> callback)
		{
			if (!signedIn)
			{
				callback(false);
				return;
			}
			if (!best.TryGetValue(board, out var kept) || score > kept)
				best[board] = score;
			callback(true);
		}

		public void ShowAchievementsUI()
		{
			if (!signedIn)
				Console.WriteLine("achievements: not signed in");
			else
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
