/// <summary>
/// The game's joint to the Facebook leaderboard.
/// </summary>
public static class FBLeaderBoard {

	public static void SaveScore(int score)
	{
		if (Facebook.isLoggedIn) {
			Facebook.PostScore (score);
		}
	}
}
