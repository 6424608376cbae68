/*
 * Routes leaderboard, achievement and score calls to the Steam script when the main engine reports
 * a Steam build. On other builds these methods do nothing. Start activates the Steam script's
 * object only for a Steam build. ProcessAuthentication requests achievements through Unity's
 * Social API when it receives success.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class FPS01SocialEngine : MonoBehaviour {

	public FPS01SteamScript eigSteamscript;

	private string gamecenterTotalScoreLeaderboardID = "no_thing01";

	private string googlePlayTotalScoreLeaderboardID = "GOOGLE_PLAY_LEADERBOARD_ID";

	// Use this for initialization
	void Start ()
	{
		if( FPS01Engine.refToFPS01Engine.GetMainEngine().isSteamVersion )
			eigSteamscript.gameObject.SetActive( true );
		else
		{
		}
	}

	void ProcessAuthentication( bool success ) 
	{
		if (success) 
		{
			Social.LoadAchievements( ProcessLoadedAchievements );
		} 
		else 
		{
		}
	}

	void ProcessLoadedAchievements ( IAchievement [] achievements ) 
	{
		if (achievements.Length > 0)
		{
		}
		else
		{
		}
	}

	public void ShowLeaderboard()
	{
		if( FPS01Engine.refToFPS01Engine.GetMainEngine().isSteamVersion )
		{
			eigSteamscript.ShowSteamLeaderboard();
			return;
		}
	}

	public void ShowAchievements()
	{
		if( FPS01Engine.refToFPS01Engine.GetMainEngine().isSteamVersion )
		{
			eigSteamscript.ShowSteamAchievements();
			return;
		}
	}

	public void ReportScore( long score, string leaderboardID )
	{
		if( FPS01Engine.refToFPS01Engine.GetMainEngine().isSteamVersion )
		{
			// The long score is cast to int. In the default unchecked context, values beyond the
			// int range wrap.
			eigSteamscript.UploadScoreToSteamLeaderboard( (int)score );
			return;
		}
	}

	public void ReportTotalBestScore( long scoreVal )
	{
		ReportScore( scoreVal, gamecenterTotalScoreLeaderboardID );
	}

	public void UnlockAchievement( FPS01TrophiesAchievementGUI trophyObject ) 
	{
		if( FPS01Engine.refToFPS01Engine.GetMainEngine().isSteamVersion )
		{
			// Each trophy is identified to Steam by its trophySocialID.
			eigSteamscript.UnlockAchievement( trophyObject.trophySocialID );
			return;
		}
	}

}
