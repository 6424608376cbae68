using UnityEngine;

/// <summary>
/// Steam build only: FPS01SocialEngine wakes this object and routes leaderboards and achievements here.
/// </summary>
public class FPS01SteamScript : MonoBehaviour
{
	public void ShowSteamLeaderboard()
	{
		SteamPlatform.OpenOverlay("Leaderboards");
	}

	public void ShowSteamAchievements()
	{
		SteamPlatform.OpenOverlay("Achievements");
	}

	public void UploadScoreToSteamLeaderboard(int score)
	{
		SteamPlatform.UploadScore(score);
	}

	public void UnlockAchievement(string achievementID)
	{
		SteamPlatform.UnlockAchievement(achievementID);
	}
}
