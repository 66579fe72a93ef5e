/*
 * Keeps the best score under the PlayerPrefs key "HighScore", replacing it only with a strictly
 * higher score; a missing key reads as 0. Leaderboard saves go to FBLeaderBoard.
 */
using UnityEngine;

public class ScoreManagement : MonoBehaviour {

	#region normalfunctions

	public int getHighScore()
	{
        
		int highScore = PlayerPrefs.GetInt ("HighScore");
		return highScore;
	}

	public void checkAndUpdateHighScore(int currentScore)
	{
		int currentHighScore = getHighScore ();
        
		if (currentScore > currentHighScore) {
			currentHighScore = currentScore;


			PlayerPrefs.SetInt ("HighScore", currentScore);
		}
       
	}


	public void SaveScoreToLeaderboard(int score)
	{
		FBLeaderBoard.SaveScore (score);
	}
	#endregion
}
