using UnityEngine;

/// <summary>
/// Reports the player's total score to the game's leaderboard.
/// </summary>
public class leaderBoardScript {
	private static leaderBoardScript instance = null;

	public static leaderBoardScript getInstance()
	{
		if(instance == null)
		{
			instance = new leaderBoardScript();
		}
		return instance;
	}

	public void submitScoreToLeaderBoard(int score)
	{
		Social.ReportScore(score, gameConstants.leaderBoardId, (bool success) => {
			Debug.Log("submitScoreToLeaderBoard " + score + ": " + success);
		});
	}
}
