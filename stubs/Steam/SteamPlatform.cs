// Stand-in for Steam (a platform service, not rebuilt here): it keeps the unlocked achievements and the
// best uploaded score, and logs each call.
using System.Collections.Generic;
using UnityEngine;

public static class SteamPlatform
{
	public static readonly HashSet<string> unlockedAchievements = new HashSet<string>();
	public static int bestUploadedScore;
	public static string lastOverlay;

	public static void OpenOverlay(string dialog)
	{
		lastOverlay = dialog;
		Debug.Log("Steam overlay: " + dialog);
	}

	public static void UploadScore(int score)
	{
		if(score > bestUploadedScore)
			bestUploadedScore = score;
		Debug.Log("Steam leaderboard score: " + score);
	}

	public static void UnlockAchievement(string achievementID)
	{
		unlockedAchievements.Add(achievementID);
		Debug.Log("Steam achievement: " + achievementID);
	}
}
