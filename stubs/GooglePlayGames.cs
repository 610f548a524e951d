// Stand-in for Google Play Games (a sign-in and leaderboard service, not rebuilt): it signs in as a local
// player and keeps the leaderboards' best scores and the achievements in memory for the run.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform, ILocalUser
	{
		readonly Dictionary<string, long> scores = new Dictionary<string, long>();
		readonly Dictionary<string, double> achievements = new Dictionary<string, double>();

		public static void Activate() => Social.Active = new PlayGamesPlatform();

		public ILocalUser localUser => this;

		public void Authenticate(Action<bool> callback)
		{
			Console.WriteLine("Signed in as the local player");
			callback(true);
		}

		public void ReportScore(long score, string board, Action<bool> callback)
		{
			if (!scores.TryGetValue(board, out long best) || score > best)
				scores[board] = score;
			callback(true);
		}

		public void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			achievements[achievementID] = progress;
			callback(true);
		}

		public void ShowLeaderboardUI(string board) => Console.WriteLine("Leaderboard " + board + ": " + (scores.TryGetValue(board, out long best) ? best.ToString() : "no score"));

		public void ShowAchievementsUI() => Console.WriteLine("Achievements: " + string.Join(", ", achievements.Select(a => a.Key + " " + a.Value + "%")));
	}
}
