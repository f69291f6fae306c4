using UnityEngine;

/// <summary>
/// Reports achievements and the total stars to the game services.
/// </summary>
public class PlayServiceUtilScript {

	public const string leaderboardId = "leaderboard_total_stars";

	public static void submitAchievement (string achievementName){
		Social.ReportProgress(achievementName, 100, success => Debug.Log("Achievement " + achievementName + " reported: " + success));
	}

	public static void submitLeaderboardScore (int score){
		Social.ReportScore(score, leaderboardId, success => Debug.Log("Score " + score + " reported: " + success));
	}
}
