// Stand-in for Unity's Social API (achievements and leaderboard): no sign-in service here, so the local
// user is not signed in unless a test's own call signs it in; reports are kept and answered with that.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
	public static class Social
	{
		public static readonly LocalUser localUser = new LocalUser();
		public static readonly List<(string id, double progress)> progress = new List<(string, double)>();
		public static readonly List<(long score, string board)> scores = new List<(long, string)>();

		public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			Social.progress.Add((achievementID, progress));
			callback(localUser.authenticated);
		}

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			scores.Add((score, board));
			callback(localUser.authenticated);
		}
	}
}

namespace UnityEngine.SocialPlatforms
{
	public class LocalUser
	{
		public bool authenticated;
	}
}

namespace UnityEngine.SocialPlatforms.GameCenter
{
	// Two scripts name this namespace in a using directive and call nothing in it.
	public class GameCenterPlatform { }
}
