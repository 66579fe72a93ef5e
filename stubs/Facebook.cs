// Stand-in for the Facebook service, not the service itself: a login that succeeds, and a
// leaderboard that keeps each player's best posted score.
using System;
using System.Collections.Generic;

public static class Facebook
{
	public const string playerId = "player";

	public static readonly Dictionary<string, int> leaderboard = new Dictionary<string, int> ();

	public static bool isLoggedIn { get; private set; }

	public static void LogIn (Action<bool> onResult)
	{
		isLoggedIn = true;
		onResult (isLoggedIn);
	}

	public static void LogOut ()
	{
		isLoggedIn = false;
	}

	public static void PostScore (int score)
	{
		if (!leaderboard.TryGetValue (playerId, out int best) || score > best) {
			leaderboard [playerId] = score;
		}
	}
}
