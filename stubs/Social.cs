// A stand-in for Google Play Games sign-in and leaderboards behind Unity's Social API, not the
// real service: signing in always succeeds, and the best score reported to each leaderboard is
// kept in memory and printed when the leaderboard is shown.
using System;
using System.Collections.Generic;
using System.Linq;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		bool authenticated { get; }

		void Authenticate (Action<bool> callback);
	}

	public interface IScore
	{
		string leaderboardID { get; }

		long value { get; }
	}

	public interface IAchievement
	{
	}
}

namespace UnityEngine
{
	public static class Social
	{
		public static ILocalUser localUser;
		static Dictionary<string, long> best = new Dictionary<string, long> ();

		public static void ReportScore (long score, string board, Action<bool> callback)
		{
			long kept;
			if (!best.TryGetValue (board, out kept) || score > kept)
				best [board] = score;
			if (callback != null)
				callback (true);
		}

		public static void LoadScores (string board, Action<IScore[]> callback)
		{
			if (callback != null)
				callback (best.Where (b => b.Key == board).Select (b => new PlayGamesScore (b.Key, b.Value)).ToArray ());
		}

		public static void ShowLeaderboardUI ()
		{
			foreach (var board in best.Keys.ToArray ())
				PlayGamesPlatform.Instance.ShowLeaderboardUI (board);
		}

		internal static long Best (string board)
		{
			long kept;
			best.TryGetValue (board, out kept);
			return kept;
		}
	}
}

namespace GooglePlayGames
{
	public class PlayGamesPlatform
	{
		public static PlayGamesPlatform Instance;

		// Makes this the platform behind Social, with the player signed out.
		public static void Activate ()
		{
			Instance = new PlayGamesPlatform ();
			Social.localUser = new PlayGamesLocalUser ();
		}

		public void LoadScores (string board, Action<IScore[]> callback)
		{
			Social.LoadScores (board, callback);
		}

		public void ShowLeaderboardUI (string board)
		{
			Console.WriteLine ("leaderboard " + board + ": " + Social.Best (board));
		}
	}

	public class PlayGamesLocalUser : ILocalUser
	{
		public bool authenticated { get; private set; }

		public void Authenticate (Action<bool> callback)
		{
			authenticated = true;
			Console.WriteLine ("signed in");
			callback (true);
		}
	}

	public class PlayGamesScore : IScore
	{
		public string leaderboardID { get; private set; }
		public long value { get; private set; }

		public PlayGamesScore (string board, long score)
		{
			leaderboardID = board;
			value = score;
		}
	}
}
