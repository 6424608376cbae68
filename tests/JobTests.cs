/*
 * Drives the example through whole user journeys. Each test starts the scene with optional
 * switches, types commands into it (waits, taps, hovers, buttons, axis pulses, clicks, head turns,
 * swipes), then checks the text the show command prints, along with engine fields, the player's
 * position and the saved preferences. The length of each wait decides which stage a screen has
 * reached when it is checked. Preferences written before Start are read as saved progress.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// One test a job of ../shared/DESIGN.md, through the example's scene and typed commands.
/// </summary>
public class JobTests : SceneTest
{
	[Fact]
	public void TitleScreenShowsCaptionThenMenuNavigatedByKeysAndMouse()
	{
		// At 0.6 s only the caption and its voice line are up; by 2.1 s the menu shows, with
		// storyline selected at 0%.
		Start();
		Run("wait 0.6");
		string caption = Show();
		Assert.Contains("TitleCaption: title", caption);
		Assert.Contains("sound: titleCaptionVoice_en", caption);
		Assert.DoesNotContain("TitleMenu", caption);
		Run("wait 1.5");
		Assert.Contains("titleStory: > storyline (0%)", Show());
		// A short downward pulse moves one entry down, a hover selects the hovered entry, and key
		// A opens the selected one.
		Run("axis Vertical -1", "wait 0.1", "axis Vertical 0", "wait 1");
		Assert.Contains("titleTrophies: > trophies", Show());
		Run("hover titleOptions", "wait 1");
		Assert.Contains("titleOptions: > options", Show());
		Run("key A", "wait 0.1");
		Assert.Contains("OptionsMenu", Show());
		// Quit saves the preferences and then sets Host.quitRequested, which the assertion reads.
		Run("button quit");
		Assert.True(Host.quitRequested);
	}

	[Fact]
	public void OptionsToggleMusicSoundAndLanguageAndSaveThem()
	{
		Start();
		Run("wait 2", "tap titleOptions", "wait 1");
		Assert.Contains("optionsMusic: music ON", Show());
		Run("tap optionsMusic", "tap optionsSound", "tap optionsLanguage", "wait 1");
		string shown = Show();
		Assert.Contains("optionsMusic: muzyka WYŁ", shown);
		Assert.Contains("optionsSound: dźwięk WYŁ", shown);
		Assert.Contains("optionsLanguage: > język PL", shown);
		Assert.Contains("optionsBack: <wróć", shown);
		Assert.Contains("sound: music (volume 0)", shown);
		Run("tap optionsBack", "wait 1");
		Assert.Contains("titleStory: > fabuła (0%)", Show());

		// PlayerPrefs keeps its values in memory across scenes, so the second start reads the
		// Polish labels, music off and a silent first sound source chosen just before.
		Start();
		Run("wait 2.5");
		Assert.Contains("titleOptions: opcje", Show());
		Assert.False(Engine.GetMainEngine().isMusicOn);
		Assert.Equal(0, Engine.GetMainEngine().soundAudioSourcesArray[0].volume);
	}

	[Fact]
	public void StorylineNewGameWithoutProgressPlaysIntroThenGame()
	{
		Start();
		// Without progress the story menu offers only a new game, whose level 01 intro gives way
		// to play about 8.5 s later, with the player moving forward.
		Run("wait 2", "button select", "wait 1");
		string menu = Show();
		Assert.Contains("storyCaption: **storyline (0%)", menu);
		Assert.Contains("storyNewGame: > start new game", menu);
		Assert.DoesNotContain("storyContinue", menu);
		Run("button select", "wait 1.1");
		Assert.Contains("StoryIntroText: hello, level 01", Show());
		Run("wait 8.5");
		Assert.Contains("Points: 0:", Show());
		Assert.True(PlayerPosition.z > 0.5f);
	}

	[Fact]
	public void StorylineNewGameWithProgressAsksFirst()
	{
		PlayerPrefs.SetInt("lastUnlockedLevel", 1);
		Start();
		Run("wait 2", "button select", "wait 1");
		Assert.Contains("storyCaption: **storyline (50%)", Show());
		Assert.Contains("storyContinue: > continue", Show());
		// The confirmation starts on no, so selecting at once goes back; moving right to yes and
		// selecting resets lastUnlockedLevel to 0 and starts the intro.
		Run("axis Vertical -1", "wait 0.1", "axis Vertical 0", "button select", "wait 1");
		Assert.Contains("sureNo: > no", Show());
		Run("button select", "wait 1");
		Assert.Contains("storyContinue: > continue", Show());
		Run("tap storyNewGame", "wait 0.5", "axis Horizontal 1", "wait 0.1", "axis Horizontal 0", "wait 1");
		Assert.Contains("sureYes: > yes", Show());
		Run("button select", "wait 1.2");
		Assert.Equal(0, PlayerPrefs.GetInt("lastUnlockedLevel"));
		Assert.Contains("StoryIntro", Show());
	}

	[Fact]
	public void StorylineContinueStartsTheLastUnlockedLevel()
	{
		PlayerPrefs.SetInt("lastUnlockedLevel", 1);
		Start();
		// Continue skips the intro; the third label field reads 2, as it does after reaching level
		// ID 1.
		Run("wait 2", "button select", "wait 1", "button select", "wait 0.5");
		Assert.Contains("Points: 0:0%:2:", Show());
		Assert.True(PlayerPosition.z > 0.5f);
	}

	[Fact]
	public void LevelSelectBrowsesAndStartsUnlockedLevels()
	{
		PlayerPrefs.SetInt("lastUnlockedLevel", 1);
		PlayerPrefs.SetFloat("best_level0", 6);
		Start();
		Run("wait 2", "button select", "wait 1", "tap storySelectLevel", "wait 1");
		Assert.Contains("selectCounter: 01/02", Show());
		Assert.Contains("selectLevelTitle: level 1 (6)", Show());
		Run("axis Horizontal 1", "wait 0.1", "axis Horizontal 0", "wait 1");
		Assert.Contains("selectCounter: 02/02", Show());
		Assert.Contains("selectPlay: start", Show());
		// Two separate downward pulses reach the back entry; tapping play still starts level 02
		// and closes the selector.
		Run("axis Vertical -1", "wait 0.1", "axis Vertical 0", "wait 0.1", "axis Vertical -1", "wait 0.1", "axis Vertical 0", "wait 1");
		Assert.Contains("selectBack: > <back", Show());
		Run("tap selectPlay", "wait 0.5");
		Assert.Contains("Points: 0:0%:2:", Show());
		Assert.DoesNotContain("selectCounter", Show());
	}

	[Fact]
	public void EndlessMenuKeepsLockedLevelsShut()
	{
		Start();
		// With nothing unlocked, the left arrow wraps to 02/02, which is locked: tapping play
		// leaves the menu open and the player at z 0.
		Run("wait 2", "tap titleEndless", "wait 0.5", "tap endlessArrowLeft", "wait 1");
		Assert.Contains("endlessCounter: 02/02", Show());
		Assert.Contains("endlessPlay: x locked", Show());
		Run("tap endlessPlay", "wait 1");
		Assert.Contains("EndlessMenu", Show());
		Assert.Equal(0f, PlayerPosition.z);
		Run("tap endlessBack", "wait 0.1");
		Assert.Contains("panels: TitleScreen, TitleMenu", Show());
	}

	[Fact]
	public void PlayingTurnsScoresSpeedsUpAndJumps()
	{
		PlayFirstLevel();
		// One right click turns the player to 90 and raises the speed to 1.6; four turns return
		// the heading to 0 and score 4.
		Run("click right", "wait 0.35");
		Assert.Equal(90, Heading, 3);
		Assert.Equal(1.6f, Engine.fpsPlayer.fpsControllerScript.autoMoveSpeed, 3);
		Assert.Contains("StoryInfo: first turn", Show());
		Run("click right", "wait 0.35", "click right", "wait 0.35", "click right", "wait 0.35");
		Assert.Equal(0, Heading, 3);
		Assert.Contains("Points: 4:", Show());
		Run("click right", "wait 0.1");
		// A fifth turn sets the fader to one of the engine's effect colours; two jump presses lift
		// the player above 1.05.
		Assert.Contains(Engine.FxFader.Color, Engine.fxColorsArray);
		Run("wait 0.3", "button Jump", "button Jump");
		Assert.True(PlayerPosition.y > 1.05f);
	}

	[Fact]
	public void LevelTriggersScoreSpeedShowHideRotateAndLeadToTheNextLevel()
	{
		PlayFirstLevel();
		// The player's z steps through the triggers in order: score 5 and a set checkpoint by 3.5,
		// speed and collectable by 6.5, shown, hidden and rotating objects by 8.5.
		RunUntil(() => PlayerPosition.z > 3.5f);
		Assert.Contains("Points: 5:", Show());
		Assert.Contains("StoryInfo: a checkpoint", Show());
		Assert.True(Engine.isCheckpointOnCurrentLevelSet);
		RunUntil(() => PlayerPosition.z > 6.5f);
		Assert.Equal(1.6f, Engine.fpsPlayer.fpsControllerScript.autoMoveSpeed, 3);
		Assert.Contains("sound: collectable", Show());
		RunUntil(() => PlayerPosition.z > 8.5f);
		Assert.NotNull(GameObject.Find("ShownObject"));
		Assert.Null(GameObject.Find("HiddenObject"));
		Assert.NotEqual(0, GameObject.Find("RotatingModel").transform.eulerAngles.y);
		RunUntil(() => PlayerPosition.z > 11.5f);
		// A right turn past z 11.5 leads to level ID 1, saving 6 as level0's best, 1 as the last
		// unlocked level and a level2 trophy time.
		Run("click right");
		RunUntil(() => Engine.GetMainEngine().currentLevelID == 1);
		Assert.Equal(6, PlayerPrefs.GetFloat("best_level0"));
		Assert.Equal(1, PlayerPrefs.GetInt("lastUnlockedLevel"));
		Assert.NotEqual(string.Empty, PlayerPrefs.GetString("trophy_level2", string.Empty));
		Run("wait 0.1");
		Assert.Contains("Points: 6:0%:2:", Show());
	}

	[Fact]
	public void DeathShowsEffectsLabelsRecordsAndTheContinueOffer()
	{
		PlayFirstLevel("endless");
		// With the endless switch, death applies four effects, lowers the music to 0.2, offers a
		// continue reading 17 three seconds in, and saves one death, a global best of 5 and only
		// the first score trophy.
		RunUntil(() => Engine.isOnGameOver);
		Run("wait 3");
		string shown = Show();
		Assert.Contains("effects: FX_Glitch1, TV_Vintage, TV_BrokenGlass, Distortion_Dream", shown);
		Assert.Contains("sound: music (volume 0.2)", shown);
		Assert.Contains("ContinueInstruction: WATCH VIDEO", shown);
		Assert.Contains("ContinueCounter: 17", shown);
		Assert.Equal(128, Engine.brokenGlassFX.Broken_Big);
		Assert.Equal(1, PlayerPrefs.GetInt("deaths"));
		Assert.Equal(5, PlayerPrefs.GetInt("globalBest"));
		Assert.NotEqual(string.Empty, PlayerPrefs.GetString("trophy_score1", string.Empty));
		Assert.Equal(string.Empty, PlayerPrefs.GetString("trophy_score10", string.Empty));
		Run("wait 18.5");
		shown = Show();
		Assert.Contains("GameOverContent", shown);
		Assert.DoesNotContain("ContinueContent", shown);
		Assert.Contains("EndlessResult: 5", shown);
		Assert.Contains("BestEndlessResult: 5", shown);
	}

	[Fact]
	public void DeathOutsideEndlessModeShowsTheLostPanelAndCountsMinutes()
	{
		Start();
		// Sixty seconds in the menus before a short run bring the saved minutes to 1; without the
		// endless switch, death shows the lost panel.
		Run("wait 60");
		Run("tap titleEndless", "wait 0.5", "tap endlessPlay");
		RunUntil(() => Engine.isOnGameOver);
		Run("wait 0.1");
		Assert.Contains("panels: DeathCamera, LostPanel", Show());
		Assert.Contains("GameOverLevel: level 1 [0%] SCORE", Show());
		Assert.Equal(1, PlayerPrefs.GetInt("gameplayMinutes"));
	}

	[Fact]
	public void RestartAfterDeathStartsTheLevelAgain()
	{
		PlayFirstLevel();
		RunUntil(() => Engine.isOnGameOver);
		// Restart clears the lost panel, resets points, hides the cursor and puts the player back
		// between z 0.5 and 3.
		Run("button restart", "wait 0.5");
		string shown = Show();
		Assert.DoesNotContain("LostPanel", shown);
		Assert.Contains("Points: 0:", shown);
		Assert.Contains("cursor hidden", shown);
		Assert.InRange(PlayerPosition.z, 0.5f, 3);
	}

	[Fact]
	public void ContinueFromTheCheckpointIsOfferedOnce()
	{
		PlayFirstLevel("endless");
		RunUntil(() => Engine.isOnGameOver);
		// Accepting keeps the 5 points and places the player between z 1.8 and 3; the next death
		// goes straight to the end panel, so the offer comes once.
		Run("wait 0.5", "tap continueYes", "wait 0.1");
		Assert.DoesNotContain("EndlessEndPanel", Show());
		Assert.Contains("Points: 5:", Show());
		Assert.InRange(PlayerPosition.z, 1.8f, 3);
		Run("wait 3");
		Assert.DoesNotContain("Distortion_Dream", Show());
		RunUntil(() => Engine.isOnGameOver);
		Run("wait 0.1");
		Assert.Contains("EndlessEndPanel, GameOverContent", Show());
	}

	[Fact]
	public void DecliningTheOfferStopsTheCountdownAndMenuGoesBackToTitle()
	{
		PlayFirstLevel("endless");
		FPS01Engine firstEngine = Engine;
		RunUntil(() => Engine.isOnGameOver);
		// Declining 1.5 s into the offer freezes the counter at 19, still shown two seconds later.
		Run("wait 1.5", "tap continueNo", "wait 2");
		string shown = Show();
		Assert.Equal("19", Engine.GetMainEngine().continueCounterSpriteText.Text);
		Assert.Contains("EndlessEndPanel, GameOverContent", shown);
		// The menu button rebuilds the scene, so the engine is a new instance.
		Run("tap endlessMenuButton", "wait 1.2");
		Assert.NotSame(firstEngine, Engine);
		Assert.Contains("panels: TitleScreen", Show());
	}

	[Fact]
	public void PauseFreezesAndResumeRampsTimeBackUp()
	{
		PlayFirstLevel();
		Run("button pause");
		Vector3 paused = PlayerPosition;
		Run("wait 1");
		string shown = Show();
		Assert.Contains("PausePanel", shown);
		Assert.Contains("time scale: 0,", shown);
		Assert.Contains("sound: music (volume 0.2)", shown);
		Assert.Equal(paused, PlayerPosition);
		// Resume ramps time up: after about a second time scale and music are both 0.2 with the
		// play label up, and three seconds later both reach 1.
		Run("tap pauseResume", "wait 1.05");
		Assert.Equal(0.2f, Time.timeScale, 3);
		Assert.Equal(0.2f, Engine.GetMainEngine().GetComponent<AudioSource>().volume, 3);
		Assert.Contains("PlayLabel: play", Show());
		Run("wait 3");
		Assert.Equal(1f, Time.timeScale);
		Assert.DoesNotContain("PlayLabel", Show());
		Assert.Contains("sound: music (volume 1)", Show());
	}

	[Fact]
	public void TrophiesShowStatisticsAndTrophyDetails()
	{
		PlayerPrefs.SetInt("deaths", 3);
		PlayerPrefs.SetInt("gameplayMinutes", 7);
		PlayerPrefs.SetInt("globalBest", 12);
		PlayerPrefs.SetString("trophy_score1", "2026:1:2:3:4");
		Start();
		Run("wait 2", "tap titleTrophies", "wait 1");
		Assert.Contains("statisticsText: - deaths 3 / - time 7 min / - best 12", Show());
		Assert.Contains("trophiesTitle: **trophies [1/12]", Show());
		Run("tap trophy_score1", "wait 1");
		Assert.Contains("detailsName: first point", Show());
		Assert.Contains("detailsInstruction: reach score1 / ACHIEVED / 2026:1:2:3:4", Show());
		Run("tap detailsBack", "wait 1");
		Assert.Contains("statisticsTitle: **statistics", Show());
		Run("tap trophiesBack", "wait 1");
		Assert.Contains("panels: TitleScreen, TitleMenu", Show());
		Run("tap titleEndless", "wait 0.5", "tap endlessPlay");
		RunUntil(() => Engine.isOnGameOver);
		// A death followed by the menu button unlocks the first death trophy, shown as achieved in
		// its details.
		Run("button menu", "wait 3", "tap titleTrophies", "wait 1.5", "tap trophy_death1", "wait 1");
		Assert.Contains("detailsInstruction: reach death1 / ACHIEVED", Show());
	}

	[Fact]
	public void DeveloperConsoleOpensOnItsKeyAndRunsCommands()
	{
		Start("console");
		// Each back quote press toggles the console, so two presses leave it shut and a third
		// opens it.
		Run("wait 1", "key BackQuote", "key BackQuote");
		Assert.Null(GameObject.Find("Console"));
		Run("key BackQuote");
		Assert.NotNull(GameObject.Find("Console"));
		Run("enter un");
		Assert.Contains("ConsoleResult: result: all levels unlocked", Show());
		Assert.True(Engine.GetMainEngine().allLevelsUnlocked);
		Run("enter hello");
		Assert.Contains("ConsoleResult: result: wrong command!", Show());
		PlayerPrefs.SetInt("deaths", 4);
		Run("enter cda");
		Assert.False(PlayerPrefs.HasKey("deaths"));
		Run("tap consoleClose");
		Assert.Null(GameObject.Find("Console"));
	}

	[Fact]
	public void ConsoleStaysShutWithoutTheSwitch()
	{
		Start();
		Run("wait 1", "key BackQuote", "key BackQuote", "key BackQuote");
		Assert.Null(GameObject.Find("Console"));
	}

	[Fact]
	public void VrModeStartsFromTheBoardAndTurnsByHeadAndSwipe()
	{
		Start("vr");
		Run("wait 1");
		Assert.Contains("VrStartBoard: press the trigger", Show());
		Run("click left", "wait 0.1");
		Assert.Contains("VrDownText: hello, level 01", Show());
		Assert.DoesNotContain("VrStartBoard", Show());
		// A head turn to -45 turns the player left to 270, while the eye anchor and the HUD read
		// 315.
		Run("wait 8.5", "head -45", "wait 0.4");
		Assert.Equal(270, Heading, 3);
		Assert.Contains("CenterEyeAnchor(0.0, 315.0, 0.0)", Show());
		Assert.Equal(315, GameObject.Find("VrHud").transform.localEulerAngles.y, 3);
		Run("head 0", "wait 0.1", "swipe right", "wait 0.4");
		Assert.Equal(0, Heading, 3);
		Assert.Contains("VrPoints: 2:1:", Show());
		// Clearing the held button before pressing it again makes that press count as new, since
		// down compares with the frame before; it restarts play and hides the head controls.
		Input.heldButtons.Add("gamepad_left");
		RunUntil(() => Engine.isOnGameOver);
		Run("wait 0.2", "swipe right", "wait 0.4");
		Assert.True(Engine.isOnGameOver);
		Assert.Equal(0, Heading, 3);
		Input.heldButtons.Clear();
		Run("wait 0.1", "button gamepad_left", "wait 0.2");
		Assert.False(Engine.isOnGameOver);
		Assert.DoesNotContain("VrHeadControls", Show());
		SpriteText oldSwipeLabel = GameObject.Find("VrTouchpadText").GetComponent<SpriteText>();
		RunUntil(() => Engine.isOnGameOver);
		Run("button menu", "wait 1", "swipe left");
		// The label from the dropped scene keeps its old text after a swipe in the new menu.
		Assert.Equal("RIGHT SWIPE\n", oldSwipeLabel.Text);
	}

	[Fact]
	public void VrModeStartsByGamepadWithHeadControlsHidden()
	{
		Start("vr");
		Run("wait 1", "button gamepad_right", "wait 0.1");
		Assert.Contains("VrDownText: hello, level 01", Show());
		Assert.DoesNotContain("VrHeadControls", Show());
	}

	[Fact]
	public void SteamBuildPassesOnAchievementsScoreAndOverlays()
	{
		// With the steam switch, the online buttons record their overlays in
		// SteamPlatform.lastOverlay, and an endless death uploads 5 and unlocks ACH_SCORE1.
		Start("steam", "endless");
		Run("wait 2");
		Assert.NotNull(GameObject.Find("Steam"));
		Run("tap titleTrophies", "wait 0.1", "tap onlineLeaderboards", "wait 0.1");
		Assert.Equal("Leaderboards", SteamPlatform.lastOverlay);
		Run("tap onlineAchievements", "wait 0.1");
		Assert.Equal("Achievements", SteamPlatform.lastOverlay);
		Run("tap trophiesBack", "wait 0.1", "tap titleEndless", "wait 0.5", "tap endlessPlay");
		RunUntil(() => Engine.isOnGameOver);
		Assert.Equal(5, SteamPlatform.bestUploadedScore);
		Assert.Contains("ACH_SCORE1", SteamPlatform.unlockedAchievements);
	}

	[Fact]
	public void SceneryFacesThePlayerShootsAndLabelsScramble()
	{
		Start();
		Run("wait 1.55");
		// At 1.55 s the options label shows seven scrambled characters; a second later it reads
		// options.
		string scrambled = GameObject.Find("titleOptions").GetComponent<UIButton3D>().Text;
		Assert.Equal(7, scrambled.Length);
		Assert.NotEqual("options", scrambled);
		Run("wait 1");
		Assert.Equal("options", GameObject.Find("titleOptions").GetComponent<UIButton3D>().Text);
		// The flash is absent at 2.55 s, present with the shoot sound at 5.15 s and gone at 6.15
		// s.
		Assert.Null(GameObject.Find("ShootFlash"));
		Run("wait 2.6");
		Assert.NotNull(GameObject.Find("ShootFlash"));
		Assert.Contains("sound: shoot", Show());
		Run("wait 1");
		Assert.Null(GameObject.Find("ShootFlash"));
		// billboards at (3, 1, 5) and (-3, 1, 5) look at the player at (0, 1, 0)
		Assert.Equal(211, GameObject.Find("Billboard").transform.eulerAngles.y, 0);
		// The first billboard looks along (-3, 0, -5), giving 180 + 31 = 211 degrees; the second
		// along (3, 0, -5), giving 180 - 31 = 149.
		Assert.Equal(149, GameObject.Find("IntervalBillboard").transform.eulerAngles.y, 0);
	}
}
