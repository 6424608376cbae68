// The game's one scene, built in code as Unity would load it from the scene file: every script of src/
// in its place, wired as its fields say. Levels and the GameManager are prefabs (assets).
using UnityEngine;

public static class GameScene
{
	// startup switches: the scene's inspector values
	public static bool vrMode;
	public static bool devConsole;
	public static bool steam;
	/// <summary>
	/// The switches are read only at the end of Build, so a change takes effect at the next scene
	/// build.
	/// </summary>
	public static bool endless;

	/// <summary>
	/// A null parent makes a root object, and active false builds the object already deactivated.
	/// </summary>
	public static GameObject Make(string name, Transform parent = null, bool active = true)
	{
		GameObject gameObject = new GameObject(name);
		gameObject.transform.parent = parent;
		gameObject.SetActive(active);
		return gameObject;
	}

	/// <summary>
	/// The position is local, so it is relative to the parent, and the same object is returned so
	/// calls can be chained.
	/// </summary>
	static GameObject At(GameObject gameObject, float x, float y, float z)
	{
		gameObject.transform.localPosition = new Vector3(x, y, z);
		return gameObject;
	}

	static SpriteText Label(string name, Transform parent, string text = "")
	{
		SpriteText label = Make(name, parent).AddComponent<SpriteText>();
		label.Text = text;
		return label;
	}

	/// <summary>
	/// The EigButtonLabelAnimator goes on before the button. Called without a script and method, as
	/// for the captions and titles below, the button has no click target.
	/// </summary>
	static UIButton3D Button(string name, Transform parent, MonoBehaviour script = null, string method = "")
	{
		GameObject gameObject = Make(name, parent);
		gameObject.AddComponent<EigButtonLabelAnimator>();
		UIButton3D button = gameObject.AddComponent<UIButton3D>();
		button.scriptWithMethodToInvoke = script;
		button.methodToInvoke = method;
		return button;
	}

	/// <summary>
	/// Every panel object gets a UIPanel. T is then taken from the object when it is already there,
	/// so Panel&lt;UIPanel&gt; returns that same UIPanel, and otherwise T is added.
	/// </summary>
	static T Panel<T>(string name, Transform parent, bool active) where T : Component
	{
		GameObject gameObject = Make(name, parent, active);
		gameObject.AddComponent<UIPanel>();
		return gameObject.GetComponent<T>() ?? gameObject.AddComponent<T>();
	}

	static PackedSprite Sprite(string name, Transform parent, bool active = true)
	{
		return Make(name, parent, active).AddComponent<PackedSprite>();
	}

	/// <summary>
	/// Index 0 is English and index 1 is Polish, the same order as Texts: "storyIntroVoice" gives
	/// "storyIntroVoice_en" and "storyIntroVoice_pl".
	/// </summary>
	static AudioClip[] Clips(string name)
	{
		return new AudioClip[] { new AudioClip(name + "_en"), new AudioClip(name + "_pl") };
	}

	static string[] Texts(string english, string polish)
	{
		return new string[] { english, polish };
	}

	/// <summary>
	/// Each effect starts disabled, so "show" lists it only after some code enables it.
	/// </summary>
	static T Effect<T>(GameObject camera) where T : MonoBehaviour
	{
		T effect = camera.AddComponent<T>();
		effect.enabled = false;
		return effect;
	}

	static BoxCollider Box(GameObject gameObject, float sizeX, float sizeY, float sizeZ, bool trigger)
	{
		BoxCollider box = gameObject.AddComponent<BoxCollider>();
		box.size = new Vector3(sizeX, sizeY, sizeZ);
		box.isTrigger = trigger;
		return box;
	}

	/// <summary>
	/// Each trigger sits 1 unit up in a trigger box 4 wide, 2 high and 1 deep. Its show and hide
	/// arrays start empty rather than null for triggers that never set them.
	/// </summary>
	static FPS01ObjectTrigger Trigger(string name, Transform level, float x, float z)
	{
		GameObject gameObject = At(Make(name, level), x, 1, z);
		Box(gameObject, 4, 2, 1, true);
		FPS01ObjectTrigger trigger = gameObject.AddComponent<FPS01ObjectTrigger>();
		trigger.gameObjectsToShow = new GameObject[0];
		trigger.gameObjectsToHide = new GameObject[0];
		return trigger;
	}

	/// <summary>
	/// The voice clips are named after the object: "TurnStory" gets "TurnStoryVoice_en" and
	/// "TurnStoryVoice_pl".
	/// </summary>
	static FPS01StoryInfoText StoryText(GameObject gameObject, string english, string polish, int turn)
	{
		FPS01StoryInfoText story = gameObject.AddComponent<FPS01StoryInfoText>();
		story.storyText = Texts(english, polish);
		story.storyAudio = Clips(gameObject.name + "Voice");
		story.turnNumShow = turn;
		return story;
	}

	/// <summary>
	/// A path that runs 14 units ahead and then turns right; a player who does not turn falls off its
	/// end. The triggers stand on the first stretch, the next-level trigger on the second.
	/// </summary>
	static FPS01GameLevel Level(int id, bool last)
	{
		GameObject root = Make("Level" + id);
		Transform level = root.transform;
		FPS01GameLevel gameLevel = root.AddComponent<FPS01GameLevel>();
		gameLevel.levelID = id;
		// Captions count from 1, so id 0 is shown as "level 1".
		gameLevel.levelCaption = Texts("level " + (id + 1), "poziom " + (id + 1));
		// Only the red part grows with the id: level 0 gets (0, 0.5, 1) and level 1 gets (0.2,
		// 0.5, 1).
		gameLevel.levelStartFxFaderColor = new Color(0.2f * id, 0.5f, 1);
		// GameManager keeps this level's best result under "best_" plus this key, so "best_level0"
		// for level 0.
		gameLevel.levelKey = "level" + id;
		gameLevel.levelTurnsTo100 = 10;
		gameLevel.playerRespawnPoint = At(Make("RespawnPoint", level), 0, 1, 0).transform;
		gameLevel.onTurnStoryInfoTextsArray = new FPS01StoryInfoText[] { StoryText(Make("TurnStory", level), "first turn", "pierwszy zakręt", 1) };
		// FloorAhead spans x from -2 to 2 and z from -2 to 14, with its top at y 0. FloorRight
		// spans x from 0 to 18 and z from 10 to 14, so the two floors meet at the corner.
		Box(At(Make("FloorAhead", level), 0, -0.5f, 6), 4, 1, 16, false);
		Box(At(Make("FloorRight", level), 9, -0.5f, 12), 18, 1, 4, false);

		FPS01ObjectTrigger bonus = Trigger("BonusTrigger", level, 0, 3);
		bonus.changeScoreOnTrigger = 5;
		bonus.isPositionSaveCheckpoint = true;
		bonus.isInStorylineMode = true;
		bonus.showStoryInfoText = true;
		// The checkpoint's story text sits on the trigger's own object with turn 0, while the turn
		// story uses turn 1.
		bonus.storyInfoText = StoryText(bonus.gameObject, "a checkpoint", "punkt kontrolny", 0);

		FPS01ObjectTrigger speed = Trigger("SpeedTrigger", level, 0, 6);
		speed.changePlayerAutoSpeed = 0.1f;
		speed.changeFXFader = true;
		speed.playTriggerSoundOnAction = true;
		speed.triggerAudioClip = new AudioClip("collectable");

		FPS01ObjectTrigger showHide = Trigger("ShowHideTrigger", level, 0, 8);
		// ShownObject starts inactive and HiddenObject starts active, so the trigger has something
		// to change in each direction.
		showHide.gameObjectsToShow = new GameObject[] { At(Make("ShownObject", level, false), 3, 1, 10) };
		showHide.gameObjectsToHide = new GameObject[] { At(Make("HiddenObject", level), -3, 1, 10) };

		FPS01ObjectTrigger rotating = Trigger("RotatingTrigger", level, 6, 3);
		rotating.rotateObject = true;
		rotating.rotateY = 90;
		// The model to rotate is a child of the trigger, so it stands at the trigger's position.
		rotating.modelToRotate = Make("RotatingModel", rotating.transform).transform;

		// Only a level that is not last gets a next-level trigger.
		if(!last)
		{
			FPS01ObjectTrigger next = Trigger("NextLevelTrigger", level, 8, 12);
			// Resized to 1 wide and 4 deep at z 12, the trigger spans FloorRight's whole width
			// from z 10 to 14, so the path cannot pass it.
			next.GetComponent<BoxCollider>().size = new Vector3(1, 2, 4);
			next.isStorylineNextLevelTrigger = true;
		}

		At(Make("Billboard", level), 3, 1, 5).AddComponent<FPS01RoateToCameraScript>().useSelfXRotation = true;
		At(Make("IntervalBillboard", level), -3, 1, 5).AddComponent<FPS01RoateToIntervalScript>();
		FPS01ShootEndAnimation shooter = At(Make("Shooter", level), -3, 1, 12).AddComponent<FPS01ShootEndAnimation>();
		shooter.shootObjectsArray = new GameObject[] { Make("ShootFlash", shooter.transform) };
		shooter.shootAudioClip = new AudioClip("shoot");
		return gameLevel;
	}

	static FPS01TrophiesAchievementGUI Trophy(string key, int value, string name, FPS01TrophiesGUI gui, Transform main, Transform details)
	{
		UIButton3D button = Button("trophy_" + key, main);
		// The click target is set here rather than through Button, because the trophy component
		// exists only after this line.
		FPS01TrophiesAchievementGUI trophy = button.gameObject.AddComponent<FPS01TrophiesAchievementGUI>();
		button.scriptWithMethodToInvoke = trophy;
		button.methodToInvoke = "OnTrophyClick";
		trophy.trophiesGuiScript = gui;
		trophy.trophyValue = value;
		trophy.trophyKey = key;
		// The social ID is the key in capitals: "score10" becomes "ACH_SCORE10".
		trophy.trophySocialID = "ACH_" + key.ToUpper();
		trophy.trophyName = Texts(name, name + " (pl)");
		trophy.trophyInstruction = Texts("reach " + key, "zdobądź " + key);
		trophy.lockedColor = new Color(0.3f, 0.3f, 0.3f);
		trophy.unlockedColor = new Color(1, 0.8f, 0);
		trophy.smallTrophyImages = new PackedSprite[] { Sprite("image_" + key, button.transform) };
		// The small image shows under the trophy button, while the big image waits inactive under
		// the details view.
		trophy.bigTrophyImages = new PackedSprite[] { Sprite("bigImage_" + key, details, false) };
		return trophy;
	}

	/// <summary>
	/// The scene builder that the host side runs for every scene load.
	/// </summary>
	public static void Build()
	{
		// the player, its camera with the image effects, and the VR rig
		GameObject playerObject = At(Make("Player"), 0, 1, 0);
		playerObject.tag = "Player";
		FPS01FPSControllerScript controller = playerObject.AddComponent<FPS01FPSControllerScript>();
		controller.speed = 2;
		FPS01Player player = playerObject.AddComponent<FPS01Player>();
		player.fpsControllerScript = controller;
		// The camera and the eye anchor both sit 0.6 above the player and move with it as
		// children.
		GameObject camera = At(Make("Main Camera", playerObject.transform), 0, 0.6f, 0);
		Transform anchor = At(Make("CenterEyeAnchor", playerObject.transform), 0, 0.6f, 0).transform;

		GameObject mainEngineObject = Make("MainEngine");
		AudioSource music = mainEngineObject.AddComponent<AudioSource>();
		MainEngine mainEngine = mainEngineObject.AddComponent<MainEngine>();
		GameObject engineObject = Make("FPS01Engine");
		// This unnamed AudioSource is the first one on the engine object, and it is picked up
		// again by GetComponent for the sound sources below.
		engineObject.AddComponent<AudioSource>();
		FPS01Engine engine = engineObject.AddComponent<FPS01Engine>();
		// The mouse handler is the engine's only input handler.
		engine.inputHandlers = new InputHandler[] { engineObject.AddComponent<MouseInputHandler>() };
		FPS01SocialEngine social = Make("SocialEngine").AddComponent<FPS01SocialEngine>();
		// The Steam object is built inactive.
		social.eigSteamscript = Make("Steam", null, false).AddComponent<FPS01SteamScript>();

		engine.customCamera = camera.AddComponent<Camera>();
		engine.artefactFx = Effect<CameraFilterPack_TV_EigChromatical1>(camera);
		engine.glitch01Fx = Effect<CameraFilterPack_FX_Glitch1>(camera);
		engine.vintageFx = Effect<CameraFilterPack_TV_Vintage>(camera);
		engine.compresionFX = Effect<CameraFilterPack_TV_CompressionFX>(camera);
		engine.brokenGlassFX = Effect<CameraFilterPack_TV_BrokenGlass>(camera);
		// The VHS tracking effect belongs to MainEngine but sits on the same camera as the
		// engine's effects.
		mainEngine.vhsTrackingFx = Effect<CameraFilterPack_Distortion_Dream>(camera);
		engine.useArtefactFxFlag = true;
		engine.isTimeResult = false;
		engine.lowerBetter = false;

		GameObject vrRig = Make("VrRig", playerObject.transform);
		FPS01VrSetSameObjectPositionAndRotation pointer = Make("VrPointer", vrRig.transform).AddComponent<FPS01VrSetSameObjectPositionAndRotation>();
		pointer.targetTransform = anchor;
		// The tip is 2 units ahead of the pointer. It gets a kinematic Rigidbody with its trigger
		// box, because Unity raises trigger events only when one side has a Rigidbody.
		GameObject tip = At(Make("PointerTip", pointer.transform), 0, 0, 2);
		tip.AddComponent<Rigidbody>().isKinematic = true;
		Box(tip, 0.2f, 0.2f, 0.2f, true);
		// Side 0 builds the left zone at x -1.5 and side 1 the right zone at x 1.5, and the side
		// is also the turn direction.
		for(int side = 0; side < 2; side++)
		{
			GameObject zone = At(Make(side == 0 ? "VrTurnLeft" : "VrTurnRight", vrRig.transform), side == 0 ? -1.5f : 1.5f, 0.6f, 1.5f);
			Box(zone, 1, 1, 1, true);
			FPS01VrControlTrigger control = zone.AddComponent<FPS01VrControlTrigger>();
			control.pointerGameObject = tip;
			control.fpsEngine = engine;
			control.turnDirection = side;
		}
		GameObject vrHud = Make("VrHud", vrRig.transform);
		// The HUD copies the anchor's rotation, so its labels turn with the head.
		vrHud.AddComponent<FPS01MakeSameRotation>().rotationTarget = anchor;
		FPS01VrTouchpad touchpad = vrRig.AddComponent<FPS01VrTouchpad>();
		touchpad.fpsEngine = engine;
		touchpad.consoleSpriteText = Label("VrTouchpadText", vrHud.transform);
		FPS01VrTestConsole testConsole = vrRig.AddComponent<FPS01VrTestConsole>();
		testConsole.consoleSpriteText = Label("VrTestConsoleText", vrHud.transform);
		testConsole.targets = new Transform[] { anchor, pointer.transform };
		engine.vrCentralAnachorTransform = anchor;
		engine.vrDownSpriteText = Label("VrDownText", vrHud.transform);
		engine.vrPointsSpriteText = Label("VrPoints", vrHud.transform);
		engine.tmpStartBoard = Label("VrStartBoard", vrHud.transform, "press the trigger or tap to start").gameObject;
		engine.headControlsGameObject = Label("VrHeadControls", vrHud.transform, "look left or right to turn").gameObject;
		engine.VrFxFadersGameArray = new PackedSprite[] { Sprite("VrFxFader", vrHud.transform) };
		// The VR rig is listed as VR-only here, and the screen overlay is listed as non-VR below,
		// so the two modes use these lists as opposites.
		engine.vrGameObjectsArray = new GameObject[] { vrRig };

		// sounds
		engine.pointClip = new AudioClip("point");
		engine.dieClip = new AudioClip("die");
		engine.voiceAudioSource = Make("VoiceAudio", engineObject.transform).AddComponent<AudioSource>();
		engine.collectableAudioSource = Make("CollectableAudio", engineObject.transform).AddComponent<AudioSource>();
		engine.nothingCaptionAudioClips = Clips("titleCaptionVoice");
		engine.storyIntroAudioClips = Clips("storyIntroVoice");
		// Three sources are listed here: the engine's own, the voice and the collectable. The
		// music source on the MainEngine object is not among them.
		mainEngine.soundAudioSourcesArray = new AudioSource[] { engineObject.GetComponent<AudioSource>(), engine.voiceAudioSource, engine.collectableAudioSource };

		// the GUI
		Transform gui = Make("GUI").transform;
		EigButtonsInput buttonsInput = Make("ButtonsInput", gui).AddComponent<EigButtonsInput>();
		GameObject screenOverlay = Make("ScreenOverlay", gui);
		engine.notVRGameObjectsArray = new GameObject[] { screenOverlay };
		engine.FxFader = Sprite("FxFader", screenOverlay.transform);
		engine.FxFader02 = Sprite("FxFader02", screenOverlay.transform);
		engine.fxColorsArray = new Color[] { new Color(1, 0, 0), new Color(0, 1, 0), new Color(0, 0, 1), new Color(1, 1, 0) };
		engine.deathCameraPanel = Panel<UIPanel>("DeathCamera", gui, false);

		// TitleMenu is the only panel built active, so the title menu is the first screen shown.
		engine.titleScreenPanel = Panel<UIPanel>("TitleScreen", gui, false);
		Label("TitleCaption", engine.titleScreenPanel.transform, "title");
		engine.TapToStartGameObject = Label("TapToStart", engine.titleScreenPanel.transform, "tap to start").gameObject;

		FPS01TitleMenuGUI titleMenu = Panel<FPS01TitleMenuGUI>("TitleMenu", gui, true);
		engine.titleMenuPanel = titleMenu.GetComponent<UIPanel>();
		engine.guiTitleMenuGUI = titleMenu;
		titleMenu.storyButton = Button("titleStory", titleMenu.transform, engine, "ShowStorylineMenu");
		titleMenu.endlessButton = Button("titleEndless", titleMenu.transform, engine, "ShowEndlessMenu");
		titleMenu.trophiesButton = Button("titleTrophies", titleMenu.transform, engine, "OnTrophiesButtonClick");
		titleMenu.optionsButton = Button("titleOptions", titleMenu.transform, engine, "OnOptionsMenuButtonClick");

		FPS01StorylineMenuGUI storyline = Panel<FPS01StorylineMenuGUI>("StorylineMenu", gui, false);
		engine.storylineMenuPanel = storyline.GetComponent<UIPanel>();
		storyline.storyButton = Button("storyCaption", storyline.transform);
		storyline.continueButton = Button("storyContinue", storyline.transform, storyline, "OnContiueClick");
		storyline.newGameButton = Button("storyNewGame", storyline.transform, storyline, "OnStartNewGameClick");
		storyline.selectLevelButton = Button("storySelectLevel", storyline.transform, storyline, "OnSelectLevelClick");
		storyline.backButton = Button("storyBack", storyline.transform, engine, "OnBackToMainMenuClick");

		// The select-level menu is a plain object without a UIPanel, while the endless menu gets
		// one.
		FPS01SelectLevelGUI selectLevel = Make("SelectLevelMenu", gui, false).AddComponent<FPS01SelectLevelGUI>();
		storyline.selectLevelGUI = selectLevel;
		FPS01SelectLevelGUI endlessMenu = Panel<FPS01SelectLevelGUI>("EndlessMenu", gui, false);
		engine.endlessMenuPanel = endlessMenu.GetComponent<UIPanel>();
		endlessMenu.isInEndlessMode = true;
		foreach(FPS01SelectLevelGUI menu in new FPS01SelectLevelGUI[] { selectLevel, endlessMenu })
		{
			// The prefix keeps the two menus' button names apart, "selectPlay" against
			// "endlessPlay", for the tap and hover commands that find buttons by name.
			string prefix = menu.isInEndlessMode ? "endless" : "select";
			Transform parent = menu.transform;
			menu.refToMainEngine = mainEngine;
			// Endless back returns through the engine, and select-level back returns to the
			// storyline menu.
			menu.backButton = menu.isInEndlessMode ? Button("endlessBack", parent, engine, "OnBackFromEndlessMenuClick") : Button("selectBack", parent, storyline, "OnBackFromSelectLevel");
			menu.titleButton = Button(prefix + "Title", parent);
			menu.levelTitleButton = Button(prefix + "LevelTitle", parent);
			menu.levelCounterButton = Button(prefix + "Counter", parent);
			menu.arrowLeftButton = Button(prefix + "ArrowLeft", parent, menu, "OnLeftArrowClick");
			menu.arrowRightButton = Button(prefix + "ArrowRight", parent, menu, "OnRightArrowClick");
			menu.playButton = Button(prefix + "Play", parent, menu, "OnSelectClick");
		}

		FPS01StartAreYouSure areYouSure = Panel<FPS01StartAreYouSure>("AreYouSureMenu", gui, false);
		storyline.areYouSureStartPanel = areYouSure.GetComponent<UIPanel>();
		areYouSure.storylineMenuGUIScript = storyline;
		areYouSure.questionTextButton = Button("sureQuestion", areYouSure.transform);
		areYouSure.yesButton = Button("sureYes", areYouSure.transform, areYouSure, "OnYesClick");
		areYouSure.noButton = Button("sureNo", areYouSure.transform, areYouSure, "OnNoClick");

		FPS01OptionsMenuGUI options = Panel<FPS01OptionsMenuGUI>("OptionsMenu", gui, false);
		engine.optionsMenuPanel = options.GetComponent<UIPanel>();
		options.refToMainEngine = mainEngine;
		options.backButton = Button("optionsBack", options.transform, engine, "OnBackFromOptionsButtonClick");
		options.optionsCaptionButton = Button("optionsCaption", options.transform);
		options.musicButton = Button("optionsMusic", options.transform, options, "OnMusicClick");
		options.soundButton = Button("optionsSound", options.transform, options, "OnSoundClick");
		options.languageButton = Button("optionsLanguage", options.transform, options, "OnLanguageButtonClick");

		FPS01TrophiesGUI trophies = Make("TrophiesMenu", gui, false).AddComponent<FPS01TrophiesGUI>();
		engine.trophiesGui = trophies;
		trophies.refToMainEngine = mainEngine;
		trophies.titleScreenPanel = engine.titleScreenPanel;
		Transform main = Make("TrophiesMain", trophies.transform).transform;
		// The details view starts inactive, and the main trophies view is active under an inactive
		// menu.
		Transform details = Make("TrophiesDetails", trophies.transform, false).transform;
		trophies.trophiesMainViewGameObject = main.gameObject;
		trophies.trophiesDetailsViewGameObject = details.gameObject;
		trophies.backButton = Button("trophiesBack", main, engine, "OnBackFromTrophiesButtonClick");
		trophies.trophiesModeTitle = Button("trophiesTitle", main);
		trophies.statisticsModeTitle = Button("statisticsTitle", main);
		trophies.statisticsText = Button("statisticsText", main);
		trophies.separatorButton = Button("trophiesSeparator", main);
		trophies.onlineLeaderboardsButton = Button("onlineLeaderboards", main, social, "ShowLeaderboard");
		trophies.onlineAchievementsButton = Button("onlineAchievements", main, social, "ShowAchievements");
		trophies.detailsSeparatorButton = Button("detailsSeparator", details);
		trophies.detailsBack = Button("detailsBack", details, trophies, "BackFromTrophiesDetails");
		trophies.detailsTrophyName = Button("detailsName", details);
		trophies.detailsInstruction = Button("detailsInstruction", details);
		// Four trophies are built: one for levels, two for score and one for deaths.
		mainEngine.throphiesLevelArray = new FPS01TrophiesAchievementGUI[] { Trophy("level2", 1, "explorer", trophies, main, details) };
		mainEngine.trophiesScoreArray = new FPS01TrophiesAchievementGUI[] { Trophy("score1", 1, "first point", trophies, main, details), Trophy("score10", 10, "ten points", trophies, main, details) };
		mainEngine.trophiesDeathArray = new FPS01TrophiesAchievementGUI[] { Trophy("death1", 1, "first death", trophies, main, details) };
		trophies.trophiesObjectsArray = new FPS01TrophiesAchievementGUI[] { mainEngine.throphiesLevelArray[0], mainEngine.trophiesScoreArray[0], mainEngine.trophiesScoreArray[1], mainEngine.trophiesDeathArray[0] };
		// The big images are taken in the same order as the trophies array, so index i of both
		// arrays is the same trophy.
		trophies.thropiesBigImagesArray = System.Array.ConvertAll(trophies.trophiesObjectsArray, t => t.bigTrophyImages[0].gameObject);

		buttonsInput.titleMenuGUI = titleMenu;
		buttonsInput.storylineMenuGUI = storyline;
		buttonsInput.selectLevelGUI = selectLevel;
		buttonsInput.startAreYouSureGUI = areYouSure;
		buttonsInput.optionsMenuGUI = options;
		buttonsInput.trophiesGUI = trophies;

		engine.storyIntroPanel = Panel<UIPanel>("StoryIntro", gui, false);
		engine.storyIntroText = Label("StoryIntroText", engine.storyIntroPanel.transform);
		engine.inGameGuiGameObject = Make("InGameGui", gui, false);
		engine.pointsLabel = Label("Points", engine.inGameGuiGameObject.transform);
		engine.levelStoryInfoSpriteText = Label("StoryInfo", engine.inGameGuiGameObject.transform);

		engine.guiPausePanel = Panel<UIPanel>("PausePanel", gui, false);
		// The resume button is not stored, and tap reaches it by its name "pauseResume".
		Button("pauseResume", engine.guiPausePanel.transform, engine, "HidePausePanel");
		engine.playLabelAfterPause = Label("PlayLabel", gui, "play").gameObject;
		// The play label is built active and then switched off, directly under the GUI root.
		engine.playLabelAfterPause.SetActive(false);

		// game over: the lost panel, and the endless end panel with the continue offer
		mainEngine.gameLostPanel = Panel<UIPanel>("LostPanel", gui, false);
		Transform lost = mainEngine.gameLostPanel.transform;
		engine.gameOverGameOverLabel = Label("GameOverTitle", lost);
		engine.gameOverLevelLabel = Label("GameOverLevel", lost);
		engine.gameOverBestLabel = Label("GameOverBest", lost);
		engine.gameOverTotalBestLabel = Label("GameOverTotalBestLabel", lost);
		engine.gameOverTotalBestResult = Label("GameOverTotalBest", lost);
		// The menu button calls nextLevel, as the endless menu button does below.
		Button("lostRestart", lost, mainEngine, "playAgain");
		Button("lostMenu", lost, mainEngine, "nextLevel");

		mainEngine.endlessEndPanel = Panel<UIPanel>("EndlessEndPanel", gui, false);
		mainEngine.continueContentPanel = Panel<UIPanel>("ContinueContent", mainEngine.endlessEndPanel.transform, false);
		Transform offer = mainEngine.continueContentPanel.transform;
		mainEngine.continueInstructionSpriteText = Label("ContinueInstruction", offer);
		mainEngine.continueCounterSpriteText = Label("ContinueCounter", offer);
		// The yes and no buttons also carry a SpriteText, and "show" prints that text instead of
		// the button's own.
		mainEngine.continueYESSpriteText = Button("continueYes", offer, mainEngine, "ContinueAfterVideo").gameObject.AddComponent<SpriteText>();
		mainEngine.continueNOSpriteText = Button("continueNo", offer, mainEngine, "CancelVideoShowDialog").gameObject.AddComponent<SpriteText>();
		mainEngine.gameoverContentPanel = Panel<UIPanel>("GameOverContent", mainEngine.endlessEndPanel.transform, false);
		Transform over = mainEngine.gameoverContentPanel.transform;
		mainEngine.endlessResult = Label("EndlessResult", over);
		mainEngine.bestEndlessResult = Label("BestEndlessResult", over);
		Button("endlessRestart", over, mainEngine, "playAgain");
		Button("endlessMenuButton", over, mainEngine, "nextLevel");
		mainEngine.gameOverShareReplayGameObject = Label("ShareReplay", over, "share replay").gameObject;
		mainEngine.gameOverLeaderboardGameObject = Label("GameOverLeaderboard", over, "leaderboard").gameObject;

		// the developer console
		FPS01ConsoleMenuGUI console = Make("ConsoleGUI", gui).AddComponent<FPS01ConsoleMenuGUI>();
		console.mainEngine = mainEngine;
		console.consoleKeyCode = KeyCode.BackQuote;
		console.pressButtonTimes = 3;
		console.consoleGameObject = Make("Console", gui, false);
		// This is the only UITextField built, so the enter command commits into this console
		// field.
		console.consoleTextField = Make("ConsoleInput", console.consoleGameObject.transform).AddComponent<UITextField>();
		console.consoleTextField.scriptWithMethodToInvoke = console;
		console.consoleTextField.methodToInvoke = "OnInputTextFieldEnter";
		console.lastResultLabel = Label("ConsoleResult", console.consoleGameObject.transform);
		Button("consoleClose", console.consoleGameObject.transform, console, "OnCloseClick");

		// the kill zone under the levels
		engine.deathTrigger = At(Make("KillZone"), 0, -10, 0).AddComponent<FPS01DeathTrigger>();
		// The kill zone spans y from -15 to -5 and x and z from -1000 to 1000, so a player who
		// falls from the floors at y 0 reaches it.
		Box(engine.deathTrigger.gameObject, 2000, 10, 2000, true);

		// levels and the GameManager are prefabs; level 0 also stands in the scene
		FPS01GameLevel[] levels = { Level(0, false), Level(1, true) };
		foreach(FPS01GameLevel level in levels)
			Host.MakeAsset(level.gameObject);
		// MakeAsset returns the object, so the GameManager component is added to the asset.
		GameManager gameManager = Host.MakeAsset(Make("GameManager")).AddComponent<GameManager>();
		// The GameManager starts the level 0 asset.
		gameManager.currentGameData = new GameData { gamePrefab = levels[0].gameObject };
		gameManager.currentGameMusic = new AudioClip("music");
		mainEngine.gameManagerPrefab = gameManager.gameObject;
		mainEngine.gameLevelsArray = levels;
		// With two levels, the storyline counts 2.
		mainEngine.storyLineLevelsNum = levels.Length;
		mainEngine.sounds = new AudioClip[] { new AudioClip("music_level1"), new AudioClip("music_level2") };
		// A second level 0 is built here and stays in the scene as the current level, apart from
		// its asset.
		mainEngine.currentLevel = Level(0, false);
		mainEngine.engine = engine;
		mainEngine.eigSocialEngine = social;
		engine.fpsPlayer = player;

		// The startup switches are copied last, after all wiring, into MainEngine and FPS01Engine.
		mainEngine.vrMode = vrMode;
		mainEngine.devConsole = devConsole;
		mainEngine.isSteamVersion = steam;
		engine.endless = endless;
	}
}
