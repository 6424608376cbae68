/*
 * Runs the game session around FPS01Engine. Start finds or creates the object named GameManager,
 * loads music, sound, language and unlock progress through it, and passes itself to engine.init.
 * Level switches destroy the live level clone, instantiate gameLevelsArray[currentLevelID] and let
 * the engine place the player. handlePlayerDied scores the run against the stored best and, in
 * endless mode, shows endlessEndPanel with either a timed continue offer or the regular game-over
 * content. Trophies are unlocked through eigSocialEngine and stored with a timestamp the first
 * time.
 */
using UnityEngine;

public class MainEngine : MonoBehaviour 
{
	/// <summary>
	/// LoadLevel, LoadLevelAndDontStart and StoryModeNextLevel play sounds[currentLevelID] as
	/// music, so this needs an entry for every level reached that way.
	/// </summary>
	public AudioClip[] sounds;
	public UIPanel gameFinishedPanel;
	public UIPanel gameLostPanel;
	public UIPanel endlessEndPanel;
	public SpriteText titleFinishLabel;
	public SpriteText resultFinishLabel;
	public bool showShareReplayOption=true;
	public bool showLeaderboardOption=true;
	
	protected GameResult currentResult;
	
	public GameObject gameManagerPrefab;
	public FPS01Engine engine;
	
	public bool isSteamVersion=false;
	protected GameObject currentPrefab;
	/// <summary>
	/// Set in handlePlayerDied to the panel it brought in; hideCurrentPanel dismisses whichever
	/// panel this holds.
	/// </summary>
	protected UIPanel currentPanel;
	public UIPanel continueContentPanel;
	public UIPanel gameoverContentPanel; //content above background and before continue
	
	/// <summary>
	/// Set in Start; almost every getter and saver here forwards to it, so none of them may run
	/// before Start.
	/// </summary>
	private GameManager gameManager;
	public bool isMusicOn=true;
	public bool isSoundOn=true;
	
	public int currentLevelID=0;
	/// <summary>
	/// The live clone of the level prefab; each restart destroys it before instantiating a new one.
	/// </summary>
	public FPS01GameLevel currentLevel;
	
	public FPS01GameLevel[] gameLevelsArray;
	
	public bool vrMode=false;
	public bool devConsole=false;
	public bool makeymakey=false;
	
	public SpriteText bestEndlessResult;
	public SpriteText endlessResult;
	public SpriteText bestResult;
	
	public SpriteText continueCounterSpriteText;
	public SpriteText continueInstructionSpriteText;//this is the "cotinue\nyes no?" text label
	public SpriteText continueYESSpriteText;
	public SpriteText continueNOSpriteText;
	
	public int lastUnlockedLevelID=0;
	public int storyLineLevelsNum=10;
	public bool allLevelsUnlocked=false;
	
	public AudioSource[] soundAudioSourcesArray; //used to change the game sound -- this now only used for continue counter
	
	/// <summary>
	/// Minutes counted by the repeating timer in this session that are not yet added to the stored
	/// total.
	/// </summary>
	public int gameplayTimeMinutes=0;
	public int maxContinueCouner=20;
	private int currentContinueCounter=20;
	private int continueWasShowedTimes=0;//we show the continue only one time per life, after player dies first time we show it, then another death, don't show, reset this on level change too
	public int continueShowTimes=1; // this is now controlled, only 1 is supported for now
	
	public GameObject gameOverShareReplayGameObject;
	public GameObject gameOverLeaderboardGameObject;
	
	// trophies for complete
	public FPS01TrophiesAchievementGUI[] throphiesLevelArray;
	/// <summary>
	/// Score and death trophies unlock when the value reaches or passes trophyValue, while level
	/// trophies need an exact match.
	/// </summary>
	public FPS01TrophiesAchievementGUI[] trophiesScoreArray;
	public FPS01TrophiesAchievementGUI[] trophiesDeathArray;
	
	public CameraFilterPack_Distortion_Dream vhsTrackingFx;
	#region VHS TRACKING EFFECT
	
	/// <summary>
	/// The effect turns on two seconds later through Invoke; hideVhsTrackingAnim and playAgain
	/// cancel that pending call so it cannot switch on after the player has left the game-over
	/// screen.
	/// </summary>
	public void showVhsTrackingAnim()
	{
		Invoke("showVhsTrackingLater",2);		
	}
	
	public void showVhsTrackingLater()
	{
		vhsTrackingFx.enabled=true;
	}
	
	public void hideVhsTrackingAnim()
	{
		CancelInvoke("showVhsTrackingLater");
		vhsTrackingFx.enabled=false;
	}
	#endregion VHS TRACKING EFFECT
	
	/// <summary>
	/// Time.timeScale is set back to 1 first because Invoke runs on scaled time, so the half-second
	/// delay would not elapse while the game is paused.
	/// </summary>
	public void nextLevel()
	{
		endlessEndPanel.Dismiss();
		Time.timeScale = 1;
		Invoke("RestartGameFromGameOver",.5f);
	}

	void RestartGameFromGameOver ()
	{	
		CancelInvoke("RestartGameFromGameOver");
		//Main menu is always the first level in the build
		Application.LoadLevel(0);
	}
	
	/// <summary>
	/// Cancels a pending VHS effect, rebuilds the current level, which also resets the continue
	/// allowance, then dismisses the death panel.
	/// </summary>
	public void playAgain()
	{	
		CancelInvoke("showVhsTrackingLater");//if we were waiting for replay vhs track effect, cancel it
		vhsTrackingFx.enabled=false;
		restartCurentLevel();
		hideCurrentPanel();
	}
	
	/// <summary>
	/// The player is moved to the last checkpoint and the panel closed only when the engine allows
	/// a continue on this level; the countdown is stopped in either case.
	/// </summary>
	public void ContinueAfterVideo()
	{
		if(engine.CanIContinueOnThisLevel())
		{
			continueFromLastCheckpiont();
			hideCurrentPanel();
			hideVhsTrackingAnim();
		}
		else
		{
			
		}
		StopContinueCounter();
	}
	
	/// <summary>
	/// Declining the continue swaps the continue content for the regular game-over content and
	/// brings the end panel in again.
	/// </summary>
	public void CancelVideoShowDialog()
	{
		continueContentPanel.gameObject.SetActive(false);
		gameoverContentPanel.gameObject.SetActive(true);
		endlessEndPanel.BringIn();
		StopContinueCounter();
	}
	
	protected void hideCurrentPanel()
	{
		currentPanel.Dismiss();
	}
	
	/// <summary>
	/// Order matters: gameManager must be assigned before GetMusicOnOff, GetSoundOnOff,
	/// SetLastUnlockedLevelID and GetCurrentLanguageID, which all read from it.
	/// </summary>
	private void Start()
	{
		GameObject gameManagerObj=GameObject.Find("GameManager");
		if(gameManagerObj==null)
		{
			gameManagerObj=(GameObject)Instantiate(gameManagerPrefab);
			gameManagerObj.name="GameManager";
		}
		if(gameManagerObj!=null)
		{
			gameManager=gameManagerObj.GetComponent<GameManager>();
			currentPrefab=gameManager.getCurrentGameData().gamePrefab;
			
			// play game music
			GetComponent<AudioSource>().clip=gameManager.getCurrentGameMusic();
			if(GetComponent<AudioSource>().clip!=null)
			{
				GetComponent<AudioSource>().Play();
			}                                                  
			gameManager.setStartImmediatelly();
		}
		else
		{
			GetComponent<AudioSource>().clip=sounds[0];
			GetComponent<AudioSource>().Play();
		}
		
		initFPSEngine();
		GetMusicOnOff();
		GetSoundOnOff();
		SetLastUnlockedLevelID();
		GetCurrentLanguageID();
	
		//Get GAME PlayTime Minutes - and start game plat time timer
		RunGameplayMinutesTimer();
	}
		
	private void RunGameplayMinutesTimer ()
	{
		// Cancelling first keeps repeated calls from stacking timers; the first tick comes after
		// 60 seconds and then every 60, on scaled time, so paused time is not counted.
		CancelInvoke("CalculateGamePlayTime");
		InvokeRepeating("CalculateGamePlayTime",60,60);
	}
	
	private void CalculateGamePlayTime ()
	{
		gameplayTimeMinutes++;
	}
	
	/// <summary>
	/// While isMusicOn is false any requested volume becomes 0, so SaveMusicOnOff and GetMusicOnOff
	/// update isMusicOn before reaching this.
	/// </summary>
	public void ChangeMusicVolume (float newMusicVolume)
	{                             
		if(!isMusicOn)
		{
			newMusicVolume=0;	
		}
		GetComponent<AudioSource>().volume=newMusicVolume;
	}
	
	public void SaveMusicOnOff (bool setOn)
	{
		gameManager.saveMusicOnOff(setOn);
		isMusicOn=setOn;
		SetMusicOnOff(setOn);
	}
	
	private void SetMusicOnOff (bool setOn)
	{
		if(setOn)
		{
			ChangeMusicVolume(1);
		}
		else
		{
			ChangeMusicVolume(0);
		}
		isMusicOn=setOn;
	}
	
	public void GetMusicOnOff ()
	{
		isMusicOn=gameManager.getMusicOnOff();
		SetMusicOnOff(isMusicOn);
	}
	
	public int GetDeathsCounter ()
	{
		return gameManager.getDeathsCounter();
	}
	
	public void SaveDeathsCouner (int valToSave)
	{
		gameManager.setDeathsCounter(valToSave);
	}
	
	/// <summary>
	/// Adds stored minutes to this session's count, e.g. 120 stored plus 5 counted now returns 125.
	/// </summary>
	public int GetGameplayMinutes ()
	{
		int storedGamePlayMinutes=gameManager.getStoredGameplayMinutes();
		return storedGamePlayMinutes+gameplayTimeMinutes;
	}
	
	public void StoreGameplayMinutes ()
	{
		int fullGameplayMinutes=GetGameplayMinutes();
		gameManager.StoreGameplayMinutes(fullGameplayMinutes);
		// The session counter is zeroed after saving the total so the same minutes are not added
		// again on the next store.
		gameplayTimeMinutes=0;
	}
	
	/// <summary>
	/// Reads the stored total, saves it plus one, then checks death trophies against the new total,
	/// e.g. 49 becomes 50 and unlocks any trophy with trophyValue up to 50.
	/// </summary>
	public void AddDeathToDeathsCouner ()
	{
		int deathsCounter=GetDeathsCounter();
		deathsCounter++;
		SaveDeathsCouner(deathsCounter);
		CheckDeathTrophies(deathsCounter);
	}
	
	/// <summary>
	/// Affects only the sources in soundAudioSourcesArray; the music source on this object is set
	/// by ChangeMusicVolume.
	/// </summary>
	public void ChangeSoundVolume (float newSoundVolume)
	{                                                                
		for (int i = 0; i < soundAudioSourcesArray.Length; i++) 
		{
			soundAudioSourcesArray[i].volume=newSoundVolume;
		}	
	}
	
	public void SaveSoundOnOff (bool setOn)
	{
		gameManager.saveSoundOnOff(setOn);
		isSoundOn=setOn;
		SetSoundOnOff(setOn);
	}
	
	public void SetSoundOnOff (bool setOn)
	{
		if(setOn)
		{
			ChangeSoundVolume(1);
		}
		else
		{
			ChangeSoundVolume(0);
		}
		isSoundOn=setOn;
	}
	
	public void GetSoundOnOff ()
	{
		isSoundOn=gameManager.getSoundOnOff();
		SetSoundOnOff(isSoundOn);
	}
	
	/// <summary>
	/// Writes 0 to storage but leaves the cached lastUnlockedLevelID unchanged until
	/// SetLastUnlockedLevelID runs.
	/// </summary>
	public void ClearLastUnlockedLevel ()
	{
		gameManager.saveLastUnlockedLevelID(0);
	}
	
	public void SetLastUnlockedLevelID ()
	{
		lastUnlockedLevelID=gameManager.getLastUnlockedLevelID();
	}
	
	public int GetLastUnlockedLevelID ()
	{
		return gameManager.getLastUnlockedLevelID();
	}
	
	/// <summary>
	/// Refreshes from storage before incrementing so progress advances from the saved value, e.g.
	/// stored 3 is saved as 4.
	/// </summary>
	public void UnlockNextLevelAndSave ()
	{
		SetLastUnlockedLevelID();
		lastUnlockedLevelID++;
		gameManager.saveLastUnlockedLevelID(lastUnlockedLevelID);
	}
	
	public void GetCurrentLanguageID ()
	{
		FPS01Language.currentLanguage=gameManager.getCurrentLanguageID();
	}
	
	public void SaveCurrentLanguageID ()
	{
		gameManager.saveCurrentLanguageID(FPS01Language.currentLanguage);
	}
	
	protected void initFPSEngine()
	{
		engine.init(this);	
	}

	private void continueFromLastCheckpiont()
	{
		engine.SetPlayerOnLastCheckpoint();
	}
	
	/// <summary>
	/// Resets the continue allowance for the new life, hides the cursor only when gameplay starts,
	/// swaps the level clone and lets the engine place the player; Destroy is deferred to the end
	/// of the frame, so old and new levels briefly coexist.
	/// </summary>
	private void restartCurentLevel(bool saveScore=false, bool startGameplay=true)
	{		
		continueWasShowedTimes=0;
		
		if(startGameplay)
		{
			Cursor.visible=false;
		}
		
		if(currentLevel!=null)
		{
			Destroy(currentLevel.gameObject);
		}	
		GameObject levelGameObject=Instantiate(gameLevelsArray[currentLevelID].gameObject) as GameObject;
		currentLevel=levelGameObject.GetComponent<FPS01GameLevel>();		
		
		engine.SetPlayerOnRestartPosition(currentLevel,saveScore,startGameplay);
	}
	
	public void StartFromCurrentLevel ()
	{
		engine.PrepareForGameFromMenu();
		restartCurentLevel(false,true);
	}
	
	/// <summary>
	/// Unlike restartCurentLevel, this leaves continueWasShowedTimes and the cursor untouched and
	/// passes only the level to SetPlayerOnRestartPosition.
	/// </summary>
	public void RestartFirstLevel ()
	{
		hideCurrentPanel();
		
		// remove current level
		if(currentLevel!=null)
		{
			Destroy(currentLevel.gameObject);
		}	
		
		//restart the firsts level
		currentLevelID=0;
		GameObject levelGameObject=Instantiate(gameLevelsArray[0].gameObject) as GameObject;
		currentLevel=levelGameObject.GetComponent<FPS01GameLevel>();		
		
		engine.SetPlayerOnRestartPosition(currentLevel);
	}
	
	public void LoadLevel (int levelID)
	{
		currentLevelID=levelID;
		
		//FOR DEMO ONLY
		GetComponent<AudioSource>().clip=sounds[currentLevelID];
		GetComponent<AudioSource>().Play();
		restartCurentLevel();
	}
	
	public void LoadLevelAndDontStart (int levelID)
	{
		currentLevelID=levelID;
		
		//FOR DEMO ONLY
		GetComponent<AudioSource>().clip=sounds[currentLevelID];
		GetComponent<AudioSource>().Play();
		restartCurentLevel(false,false);
	}

	
	/// <summary>
	/// Saves the finished level's result while currentLevel still refers to it, then advances
	/// currentLevelID, unlocks it if new, checks level trophies and rebuilds the level with
	/// saveScore true.
	/// </summary>
	public void StoryModeNextLevel ()
	{
		
		// save best score and befor result for previous level
		SaveScoreAndBestForLevelOnNextLevel();
		
		//proceed in storymode
		currentLevelID++;
		
		//check and save current level
		SetLastUnlockedLevelID();
		// Only moves stored progress forward: with 2 stored, advancing to level 3 saves 3, while
		// replaying into level 3 with 5 stored saves nothing.
		if(lastUnlockedLevelID<currentLevelID)
		{
			UnlockNextLevelAndSave();		
		}
		// check if we have some explore tropies to unlock
		CheckLevelTrophies(currentLevelID);
		
		//FOR DEMO ONLY
		GetComponent<AudioSource>().clip=sounds[currentLevelID];
		GetComponent<AudioSource>().Play();
		restartCurentLevel(true);
	}
	
	private void CheckLevelTrophies (int newLevelVal)
	{
		for (int i = 0; i < throphiesLevelArray.Length; i++) 
		{
			if(throphiesLevelArray[i].trophyValue==newLevelVal)
			{
				UnlockTrophy(throphiesLevelArray[i]);
			}
		}
	}
		
	/// <summary>
	/// Each call reaches every trophy at or below the value again, so already unlocked trophies go
	/// through UnlockTrophy repeatedly; only the first pass saves a timestamp.
	/// </summary>
	public void CheckScoreTrophies (int newScoreVal)
	{
		for (int i = 0; i < trophiesScoreArray.Length; i++) 
		{
			if(trophiesScoreArray[i].trophyValue<=newScoreVal)
			{
				UnlockTrophy(trophiesScoreArray[i]);
			}
		}
	}
	
	private void CheckDeathTrophies (int newDeathsVal)
	{
		for (int i = 0; i < trophiesDeathArray.Length; i++) 
		{
			if(trophiesDeathArray[i].trophyValue<=newDeathsVal)
			{
				UnlockTrophy(trophiesDeathArray[i]);
			}
		}
	}
	
	/// <summary>
	/// The social engine is called on every unlock, but the timestamp, saved as
	/// year:month:day:hour:minute without zero padding, is written only while GetIsTrophyUnlocked
	/// still returns an empty string.
	/// </summary>
	private void UnlockTrophy (FPS01TrophiesAchievementGUI trophyObject)
	{
		trophyObject.isUnlocked=true;
		//steam integration
		eigSocialEngine.UnlockAchievement(trophyObject);
		
		// save trophy if not saved yet
		if(gameManager.GetIsTrophyUnlocked(trophyObject.trophyKey)==string.Empty)
		{
			string stringToSave=System.DateTime.Now.Year+":"+System.DateTime.Now.Month+":"+System.DateTime.Now.Day+":"
				+System.DateTime.Now.Hour+":"+System.DateTime.Now.Minute;
			
			gameManager.SetTrophyUnlocked(trophyObject.trophyKey, stringToSave);
		}
	}
	
	public string CheckIfTrophyWasUnlocked (FPS01TrophiesAchievementGUI trophyObject)
	{
		return gameManager.GetIsTrophyUnlocked(trophyObject.trophyKey);
	}
	
	/// <summary>
	/// Float division then truncation to a whole percent, e.g. 7 unlocked of 9 gives 77.7 and
	/// returns 77.
	/// </summary>
	public int GetStorylineProgress ()
	{
		
		SetLastUnlockedLevelID();//update last unlocked level
		return (int)(((float)lastUnlockedLevelID/storyLineLevelsNum) * 100.00f);
	}
	
	public float GetBestResultForGameLevel (string levelKey)
	{
		return gameManager.GetBestResultForGameLevel(levelKey);
	}
	
	#region PLAYER HAS DIED
	
	/// <summary>
	/// Marks the result lost; in endless mode it writes score and best to the VR text and labels,
	/// then picks between the continue offer and the regular game-over content.
	/// </summary>
	public void handlePlayerDied()
	{
		currentResult=GameResult.LOST;
		if(engine.endless)
		{
			//Endless mode handling
			FPS01Engine.refToFPS01Engine.vrDownSpriteText.Text="GAME OVER";
			
			setResultVal(endlessResult,engine.getResult());
			
			float percentPointsTheyEarned=(engine.getResult()/555f) * 100.00f;
			FPS01Engine.refToFPS01Engine.vrDownSpriteText.Text+="\n\nSCORE: "+engine.getResult()+ " ("+percentPointsTheyEarned +"%)";
			
			// get best result for this level
			float bestResultForGameLevel=GetBestResultForGameLevel(currentLevel.levelKey);
			// check if its a new best record and maybe override it
			if(gameManager.checkNewBestRecord(engine.getResult(),bestResultForGameLevel,engine.isTimeResult,engine.lowerBetter, currentLevel.levelKey))
			{
				//this is a best record for this level
				bestResultForGameLevel=engine.getResult();
			}
			
			// A best of 0 counts as no record and is shown as a question mark; when
			// checkNewBestRecord returned true the shown best is the current result.
			if(bestResultForGameLevel!=0)
			{
				FPS01Engine.refToFPS01Engine.vrDownSpriteText.Text+="\n\nBEST: "+bestResultForGameLevel;
				setResultVal(bestEndlessResult,bestResultForGameLevel);
			}
			else
			{
				FPS01Engine.refToFPS01Engine.vrDownSpriteText.Text+="\n\nBEST: ?";
				bestEndlessResult.Text="?";
			}
			
			currentPanel=endlessEndPanel;
									
			//check if the game was played for some time, then show the continue option, don't show it if its tutorial or level is inactive fro some time
			if(FPS01Engine.refToFPS01Engine.isCheckpointOnCurrentLevelSet && continueWasShowedTimes<continueShowTimes)
			{
				// Reached only when a checkpoint is set on this level and the offer was shown
				// fewer than continueShowTimes times since the last restart; counting here limits
				// it per life.
				continueWasShowedTimes++;
				
				continueInstructionSpriteText.Text=FPS01Language.lgContinueInstruction[FPS01Language.currentLanguage];
				continueYESSpriteText.Text=FPS01Language.lgContinueYES[FPS01Language.currentLanguage];
				continueNOSpriteText.Text=FPS01Language.lgContinueNO[FPS01Language.currentLanguage];
				
				continueContentPanel.gameObject.SetActive(true);
				gameoverContentPanel.gameObject.SetActive(false);
				
				//start the count down
				StopContinueCounter();
				RunContinueCounter();
				
			}
			else // show the old game over stuff, the one with thumbs up buttons, etc.
			{
				continueContentPanel.gameObject.SetActive(false);
				gameoverContentPanel.gameObject.SetActive(true);
				
				//show share replay and leaderboard?
				if(showShareReplayOption)
				{
					gameOverShareReplayGameObject.SetActive(true);
				}
				else
				{
					gameOverShareReplayGameObject.SetActive(false);
				}
				
				if(showLeaderboardOption)
				{
					gameOverLeaderboardGameObject.SetActive(true);
				}
				else
				{
					gameOverLeaderboardGameObject.SetActive(false);
				}
				
				StopContinueCounter();//in case a continue was cancled / canceling it
			}
			
			endlessEndPanel.BringIn();
			showVhsTrackingAnim();
			
			//restart level through joystick info in text
			FPS01Engine.refToFPS01Engine.vrDownSpriteText.Text+="\n\npress the trigger on gamepad to play with gamepad (EASY MODE)";
			FPS01Engine.refToFPS01Engine.vrDownSpriteText.Text+="\n\ntap helmet touchpad for head control (HARD MODE)";
			FPS01Engine.refToFPS01Engine.vrDownSpriteText.gameObject.SetActive(true);
		}
		else
		{
			currentPanel = gameLostPanel;
			gameLostPanel.BringIn();
		}
	}
	
	/// <summary>
	/// Same scoring as in handlePlayerDied but without best labels, so the result of
	/// checkNewBestRecord is not used.
	/// </summary>
	public void SaveScoreAndBestForLevelOnNextLevel ()
	{
		//save score for this level
		setResultVal(endlessResult,engine.getResult());
		
		// get best result for this level
		float bestResultForGameLevel=GetBestResultForGameLevel(currentLevel.levelKey);
		// check if its a new best record and maybe override it
		gameManager.checkNewBestRecord(engine.getResult(),bestResultForGameLevel,engine.isTimeResult,engine.lowerBetter, currentLevel.levelKey);
	}
	
	/// <summary>
	/// The first tick comes one second after start; the label keeps its previous text until then.
	/// </summary>
	private void RunContinueCounter ()
	{
		currentContinueCounter=maxContinueCouner;
		InvokeRepeating("CountContinueCouner",1,1);
	}
	
	private void StopContinueCounter ()
	{
		CancelInvoke("CountContinueCouner");
	}
	
	/// <summary>
	/// With maxContinueCouner 20, ticks one to twenty count 19 down to 0, and the twenty-first,
	/// after about 21 seconds, swaps in the game-over content and stops the repeats.
	/// </summary>
	private void CountContinueCouner ()
	{
		if(currentContinueCounter>0)
		{
			currentContinueCounter--;
		}
		else if(currentContinueCounter==0)
		{
			//hide the continue and show normal game over 
			continueContentPanel.gameObject.SetActive(false);
			gameoverContentPanel.gameObject.SetActive(true);
			CancelInvoke("CountContinueCouner");
		}
		continueCounterSpriteText.Text=currentContinueCounter.ToString();
	}

	#endregion PLAYER HAS DIED
	
	#region UTILITY METHODS
	
	/// <summary>
	/// Turns seconds into minutes, seconds and hundredths without padding seconds: 75.25 gives
	/// 1:15:25, 62.0 gives 1:2:00, and 3.5 gives 3:50 because the minutes part is dropped at zero.
	/// </summary>
	protected string formatTime(float val)
	{
		float time=val*100f;
		int total=(int)(time/100.0f);
		int minuti=total/60;
		int secondi=total%60;
		
		int rest=(int)(time-total*100);
		
		string divisore=rest<10?":0":":";
		
		string minuteText=minuti>0?string.Empty+minuti+":":string.Empty;
		return minuteText+secondi+divisore+rest;
	}
	
	/// <summary>
	/// Time results go through formatTime; point results are truncated to a whole number.
	/// </summary>
	protected void setResultVal(SpriteText resultLabel,float val)
	{
		if(engine.isTimeResult)
		{
			resultLabel.Text=formatTime(val);
		}
		else
		{
			resultLabel.Text=string.Empty+((int)val);
		}
	}
	
	public bool IsInVrMode ()
	{
		return vrMode;
	}
	
	#endregion UTILITY METHODS
	
	public int GetGlobalBest()
	{
		return gameManager.GetGlobalBest();
	}
	
	public void ClearAllSavedData ()
	{
		gameManager.ClearSavedData();
	}
	
	public FPS01SocialEngine eigSocialEngine;
	
	public void SaveSocilaBestScore(long scoreVal)
	{
		eigSocialEngine.ReportTotalBestScore(scoreVal);
	}
}
