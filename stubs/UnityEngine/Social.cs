// Stand-in for UnityEngine.Social (Game Center), no service: the local user signs in at once, and
// what is reported (scores and achievement progress) is kept and printed.
using System;
using System.Collections.Generic;

namespace UnityEngine.SocialPlatforms
{
	/// <summary>
	/// Declares only these two members; Unity's ILocalUser also has the user's profile, friends and
	/// underage flag.
	/// </summary>
	public interface ILocalUser
	{
		bool authenticated { get; }
		void Authenticate(Action<bool> callback);
	}
}

namespace UnityEngine
{
	using UnityEngine.SocialPlatforms;

	public static class Social
	{
		class LocalUser : ILocalUser
		{
			public bool authenticated { get; set; }
			public void Authenticate(Action<bool> callback) { authenticated = true; callback?.Invoke(true); }
		}

		internal static void SignOut() { ((LocalUser)localUser).authenticated = false; }

		internal static readonly List<string> reported = new List<string>();

		public static ILocalUser localUser { get; } = new LocalUser();

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			Report("score " + board + " " + score, callback);
		}

		public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			Report("achievement " + achievementID + " " + progress, callback);
		}

		static void Report(string what, Action<bool> callback)
		{
			bool ok = localUser.authenticated;
			if (ok) { reported.Add(what); Debug.Log("Social: " + what); }
			callback?.Invoke(ok);
		}

		public static void ShowLeaderboardUI() { Debug.Log("Social: leaderboard shown"); }
		public static void ShowAchievementsUI() { Debug.Log("Social: achievements shown"); }
	}
}
