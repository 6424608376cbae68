/*
 * Runs a turn-and-score game: the player moves forward on its own, each left or right input turns
 * it 90 degrees, adds a point and speeds it up, and the engine handles the title menus, story
 * texts, death effects, checkpoints and pause. Input is gated by two shared flags, canPlayerPlay
 * for whether play is allowed and canPlayerRotate for whether a turn animation is still running,
 * while turnNum feeds both the story-text schedule and the completion percent. A storyline start
 * runs init, showTitleScreen, StartNewStorylineGame, ShowStoryIntro, HideStoryIntro and then
 * EnableGameplay. Death goes through KillPlayer, which calls onPlayerDied to set DIED, and play
 * resumes through SetPlayerOnRestartPosition or SetPlayerOnLastCheckpoint. Many of these steps are
 * chained with Invoke by method-name string, so renaming a target method breaks its chain without
 * a compile error.
 */
using UnityEngine;

using System.Text;

public class FPS01Engine : SimpleGameEngine
{
    /// <summary>
    /// Static handle to the last FPS01Engine whose Awake ran, so other components can reach the
    /// engine without a serialized reference.
    /// </summary>
    public static FPS01Engine refToFPS01Engine;

    public NothingLevelMode currentLevelMode;

    public FPS01Player fpsPlayer;
    
    public PackedSprite FxFader;
    public PackedSprite FxFader02;

    /// <summary>
    /// Gates ShowArtefactFx, HideArtefactFx and the random effect switching in ChangeFxFaderColor.
    /// EnableGameplay and KillPlayer still toggle artefactFx directly, whatever this flag holds.
    /// </summary>
    public bool useArtefactFxFlag;
    public CameraFilterPack_TV_EigChromatical1 artefactFx;
    public CameraFilterPack_FX_Glitch1 glitch01Fx;
    public CameraFilterPack_TV_Vintage vintageFx;
    public CameraFilterPack_TV_CompressionFX compresionFX;
    public CameraFilterPack_TV_BrokenGlass brokenGlassFX;   

    /// <summary>
    /// Yaw step in degrees for the turn in progress: -90 for left and 90 for right, applied
    /// relative to the current rotation.
    /// </summary>
    private int currentRotation;
    /// <summary>
    /// Duration in seconds of each turn animation. Further turns stay blocked for this long,
    /// because canPlayerRotate is only restored in onRotationComplete.
    /// </summary>
    private float playerRotationTime = 0.3f;

    /// <summary>
    /// Cleared when a turn starts and set again by onRotationComplete, so a new press during the
    /// 0.3 s animation is ignored instead of stacking rotations.
    /// </summary>
    private bool canPlayerRotate = true;

    public UIPanel deathCameraPanel;
    public Color[] fxColorsArray;



    public GameObject inGameGuiGameObject;

    public UIPanel titleScreenPanel;
    public UIPanel titleMenuPanel;
    public UIPanel storyIntroPanel;
    public UIPanel storylineMenuPanel;
    public UIPanel optionsMenuPanel;
    public UIPanel endlessMenuPanel;
    public FPS01TrophiesGUI trophiesGui;

    public SpriteText storyIntroText;


    

    public AudioClip[] nothingCaptionAudioClips;
    public AudioClip[] storyIntroAudioClips;

    /// <summary>
    /// Gates all turn input. It is true only between EnableGameplay or a restart and the next pause,
    /// death or title screen.
    /// </summary>
    private bool canPlayerPlay;
    public GameObject TapToStartGameObject;

    public FPS01DeathTrigger deathTrigger;

    public FPS01TitleMenuGUI guiTitleMenuGUI;

    public SpriteText levelStoryInfoSpriteText;
    /// <summary>
    /// Count of turns made since the last reset. It is incremented before CheckOnTurnActions, so
    /// the first turn is matched as turn 1.
    /// </summary>
    private int turnNum;

    /// <summary>
    /// Holds the entry that ShowDealayedStoryInfoText shows when its delayed Invoke fires. Invoke
    /// cannot pass arguments, so the entry is handed over through this field.
    /// </summary>
    private FPS01StoryInfoText currentStoryInfoText;

    public AudioSource voiceAudioSource;
    public AudioSource collectableAudioSource;


    //VR fields
    public Transform vrCentralAnachorTransform;
    public SpriteText vrDownSpriteText;

    public SpriteText vrPointsSpriteText;

    public GameObject tmpStartBoard;

    public GameObject headControlsGameObject;

    public bool VRisStartScreenHiden;
    public GameObject[] vrGameObjectsArray;

    public GameObject[] notVRGameObjectsArray;
    public PackedSprite[] VrFxFadersGameArray;

    /// <summary>
    /// When one of the two gamepad buttons is held, HandleUpdateForVr deactivates this object.
    /// </summary>
    private bool vrHeadRotationActive = true;


    public bool isOnGameOver;
    /// <summary>
    /// Set by SaveCheckpointData and cleared when the checkpoint is used or the level restarts, so
    /// each saved checkpoint allows one continue.
    /// </summary>
    public bool isCheckpointOnCurrentLevelSet;

    private int continueUseInARowCounter = 0;

    //chceckpoint save
    EigCheckpointPlayerTransform checkpointPlayerTransform;
    /// <summary>
    /// Auto-move speed and score captured at the checkpoint. SetPlayerOnLastCheckpoint restores
    /// them together with checkpointPlayerTransform.
    /// </summary>
    float chceckpointPlayerSpeed;
    int checkpointPlayerScore;

    public SpriteText gameOverLevelLabel;
    public SpriteText gameOverBestLabel;
    public SpriteText gameOverGameOverLabel;
    public SpriteText gameOverTotalBestLabel;
    public SpriteText gameOverTotalBestResult;

    /// <summary>
    /// Reused by updatePoints, which resets it with Length = 0, so the label text is rebuilt
    /// without allocating a new builder each time.
    /// </summary>
    public StringBuilder sb;
    /// <summary>
    /// Last value computed by CalculateLevelCompletionPercent. KillPlayer reads it for the
    /// game-over label, so the label shows the percent from the latest updatePoints call.
    /// </summary>
    public int levelCompletionPercent;

    public UIPanel guiPausePanel;
    public GameObject playLabelAfterPause;

    private void Awake()
    {
        sb = new StringBuilder();

        SetFramerateForNoImageEffects();

        // Save a reference to the FPS01Engine component as our singleton
        refToFPS01Engine = this;



        // The player starts kinematic so physics does not move it before gameplay begins.
        fpsPlayer.GetComponent<Rigidbody>().isKinematic = true;

        // hide gui at start
        titleMenuPanel.gameObject.SetActive(false);

        // ShowArtefactFx only acts when useArtefactFxFlag is set, so with the flag off neither
        // artefactFx nor glitch01Fx is switched on here.
        ShowArtefactFx();

        if (useArtefactFxFlag)
        {
            glitch01Fx.enabled = true;
        }
    }

    private void ShowArtefactFx()
    {
        if (useArtefactFxFlag)
        {
            artefactFx.enabled = true;
        }
    }

    private void HideArtefactFx()
    {
        if (useArtefactFxFlag)
        {
            artefactFx.enabled = false;
        }
    }

    private void SetFramerateForImageEffects()
    {
        Application.targetFrameRate = 30;
    }

    private void SetFramerateForNoImageEffects()
    {
        Application.targetFrameRate = 60;
    }

    /// <summary>
    /// Sets every element of the array active or inactive. A null element throws.
    /// </summary>
    void TurnOffOrOnGameObjectsArray(GameObject[] GameObjectsArray, bool turnBool)
    {
        for (int i = 0; i < GameObjectsArray.Length; i++)
        {
            GameObjectsArray[i].SetActive(turnBool);
        }
    }


    /// <summary>
    /// Called from init. It stops input, hides the in-game and title panels, and then sets up
    /// either the flat layout or the VR layout. In VR the caption and menu are not scheduled, and
    /// HandleUpdateForVr waits for a button on tmpStartBoard instead.
    /// </summary>
    void showTitleScreen()
    {
        if (!mainEngine.IsInVrMode())
        {
            customCamera.enabled = true;
        }

        canPlayerPlay = false;

        inGameGuiGameObject.SetActive(false);

        titleScreenPanel.gameObject.SetActive(false);

        


        if (!mainEngine.IsInVrMode())
        {
            // The caption appears after 0.5 s. showGameTitleCaption checks canPlayerPlay again and
            // does nothing if gameplay has started in the meantime.
            Invoke("showGameTitleCaption", 0.5f);
            tmpStartBoard.SetActive(false);

            TurnOffOrOnGameObjectsArray(vrGameObjectsArray, false);
            TurnOffOrOnGameObjectsArray(notVRGameObjectsArray, true);
        }
        else
        {
            tmpStartBoard.SetActive(true);

            TurnOffOrOnGameObjectsArray(vrGameObjectsArray, true);
            TurnOffOrOnGameObjectsArray(notVRGameObjectsArray, false);
        }
    }

    void showGameTitleCaption()
    {
        // Guards against the delayed call landing after gameplay has begun.
        if (!canPlayerPlay)
        {
            titleScreenPanel.gameObject.SetActive(true);
            TapToStartGameObject.SetActive(false);
            titleScreenPanel.BringIn();


            Invoke("ShowTitleScreenMenu", 1f);

            voiceAudioSource.Stop();
            // Clip arrays are indexed by language number, so each must hold an entry for every
            // value FPS01Language.currentLanguage can take.
            voiceAudioSource.clip = nothingCaptionAudioClips[FPS01Language.currentLanguage];
            voiceAudioSource.Play();
        }
    }

    void ShowTitleScreenMenu()
    {
        // The buttons are refreshed before the panel is activated, so it does not open showing
        // stale button states.
        guiTitleMenuGUI.UpdateButtons();
        titleMenuPanel.gameObject.SetActive(true);
        titleMenuPanel.BringIn();
    }

    void ChangeTapToStartVisible()
    {
        TapToStartGameObject.SetActive(!TapToStartGameObject.activeInHierarchy);
    }

    void hideTitleScreen()
    {
        CancelInvoke("ChangeTapToStartVisible");
        TapToStartGameObject.SetActive(false);
        titleMenuPanel.gameObject.SetActive(false);
    }

    /// <summary>
    /// Shows the story intro text and voice, then schedules HideStoryIntro after 7 s.
    /// HideStoryIntro then schedules EnableGameplay 1 s later, so play starts about 8 s after this
    /// call.
    /// </summary>
    void ShowStoryIntro()
    {
        FxFader02.gameObject.SetActive(false);

        storyIntroPanel.gameObject.SetActive(true);
        storyIntroPanel.BringIn();

        storyIntroText.Text = FPS01Language.lgStoryIntroText[FPS01Language.currentLanguage];

        if (mainEngine.IsInVrMode())
        {
            vrDownSpriteText.Text = FPS01Language.lgStoryIntroText[FPS01Language.currentLanguage];
        }


        voiceAudioSource.Stop();
        voiceAudioSource.clip = storyIntroAudioClips[FPS01Language.currentLanguage];
        voiceAudioSource.Play();

        Invoke("HideStoryIntro", 7f);
    }

    void HideStoryIntro()
    {
        storyIntroPanel.Dismiss();
        Invoke("EnableGameplay", 1f);
    }

    /// <summary>
    /// The point where turn input opens. It switches off the glitch and artefact effects whatever
    /// useArtefactFxFlag holds, starts the player moving and shows the in-game GUI.
    /// </summary>
    void EnableGameplay()
    {
        glitch01Fx.enabled = false;
        artefactFx.enabled = false;
        canPlayerPlay = true;

        fpsPlayer.RunPlayerMovement();

        inGameGuiGameObject.SetActive(true);
    }

    /// <summary>
    /// Chooses one random color for FxFader and for each VR fader, so all faders stay in step.
    /// fxColorsArray must not be empty, because Random.Range(0, 0) returns 0 and indexing it would
    /// throw.
    /// </summary>
    public void ChangeFxFaderColor()
    {
        int fxColorsArrayNum = Random.Range(0, fxColorsArray.Length);

        FxFader.Color = fxColorsArray[fxColorsArrayNum];

        if (mainEngine.IsInVrMode())
        {
            for (int i = 0; i < VrFxFadersGameArray.Length; i++)
            {
                VrFxFadersGameArray[i].Color = fxColorsArray[fxColorsArrayNum];
            }
        }

        // Random.Range with float bounds includes both ends, giving a roll from 0 to 1.
        float getRandomBetts = Random.Range(0f, 1f);

        if (useArtefactFxFlag)
        {
            // Roll 0.7 shows the artefact and turns compression off. Roll 0.05 hides the artefact
            // and turns compression on. Compression needs a roll below 0.1, so it never runs
            // together with the artefact.
            if (getRandomBetts >= 0.55f)
            {
                ShowArtefactFx();
            }
            else
            {
                HideArtefactFx();
            }

            if (getRandomBetts < 0.1f)
            {
                compresionFX.enabled = true;
            }
            else
            {
                compresionFX.enabled = false;
            }
        }
    }

	/// <summary>
	/// base.init runs first so that mainEngine and the base state are ready before showTitleScreen
	/// queries IsInVrMode.
	/// </summary>
	public override void init(MainEngine main)
	{
		base.init (main);

        showTitleScreen();
	}
	 
	protected override string getResultTitle ()
	{
		return "Your score: ";
	}
	 
	protected override string getResultString ()
	{
		return currentPointResult.ToString();
	}

    /// <summary>
    /// Runs on every turn. It speeds the player up, adds one point and, when the total is then a
    /// multiple of 5, changes the effect colors. For example, the fifth and tenth turns on a fresh
    /// score trigger ChangeFxFaderColor.
    /// </summary>
    public void AddScore()
    {
        fpsPlayer.SpeedUpPlayer();

        changePoints(1);

        if ((currentPointResult % 5) == 0)
        {
            ChangeFxFaderColor();
        }
    }

    /// <summary>
    /// Adds points without speeding the player up or changing colors. A trigger that moves the
    /// score past a multiple of 5 therefore does not cause the color change that AddScore would.
    /// </summary>
    public void AddScoreFromTrigger(int scoreValue)
    {
        changePoints(scoreValue);
    }

	/// <summary>
	/// Each press is taken only when play is allowed and no turn animation is running. It starts a
	/// relative yaw animation of ±90 degrees and clears canPlayerRotate until onRotationComplete.
	/// It also scores a point and advances turnNum, which may schedule a story text.
	/// </summary>
	protected override void handleActionsFromInput (bool leftPressed, bool rightPressed, bool leftHold, bool rightHold, bool leftUp, bool rightUp, bool jump)
	{
		if (leftPressed) {
            if (canPlayerPlay)
            {
                if (canPlayerRotate)
                {
                    currentRotation = -90;

                    AnimateRotationEuler.Do(fpsPlayer.gameObject, EZAnimation.ANIM_MODE.By,
                                 new Vector3(0, currentRotation, 0), EZAnimation.sinusInOut,
                                  playerRotationTime, 0.0f, null, onRotationComplete);

                    canPlayerRotate = false;

                    AddScore();

                    turnNum++;
                    CheckOnTurnActions();
                }
            }
		}
        if (rightPressed)
        {
            if (canPlayerPlay)
            {
                if (canPlayerRotate)
                {
                    currentRotation = 90;

                    AnimateRotationEuler.Do(fpsPlayer.gameObject, EZAnimation.ANIM_MODE.By,
                                 new Vector3(0, currentRotation, 0), EZAnimation.sinusInOut,
                                  playerRotationTime, 0.0f, null, onRotationComplete);

                    canPlayerRotate = false;

                    AddScore();

                    turnNum++;
                    CheckOnTurnActions();
                }
            }
        }
    }

    /// <summary>
    /// Handles the VR start screen and death restarts. Holding either gamepad button at any time
    /// hides the head-controls hint.
    /// </summary>
    protected override void HandleUpdateForVr()
    {
        if ((Input.GetButton("gamepad_left")) || (Input.GetButton("gamepad_right")))
        {
            headControlsGameObject.SetActive(false);
        }

        if (mainEngine.IsInVrMode())
        {
            // VRisStartScreenHiden is set in each branch, so the story intro starts only once even
            // though GetButton reports a held button on every frame.
            if (!VRisStartScreenHiden)
            {
                if (Input.GetButton("gamepad_left"))
                {
                    headControlsGameObject.SetActive(false);

                    tmpStartBoard.SetActive(false);
                    VRisStartScreenHiden = true;
                    ShowStoryIntro();
                }

                if (Input.GetButton("gamepad_right"))
                {
                    headControlsGameObject.SetActive(false);

                    tmpStartBoard.SetActive(false);

                    VRisStartScreenHiden = true;

                    ShowStoryIntro();
                }

                //on editor
                if (Input.GetMouseButtonDown(0))
                {
                    headControlsGameObject.SetActive(true);

                    tmpStartBoard.SetActive(false);

                    VRisStartScreenHiden = true;

                    ShowStoryIntro();
                }
            }

            // Depends on onPlayerDied having set DIED. Only a new press restarts, so a button held
            // through the death does not skip the death screen.
            if (currentState == MiniGameState.DIED)
            {
                //on editor
                if (Input.GetMouseButtonDown(0))
                {
                    headControlsGameObject.SetActive(true);

                    mainEngine.playAgain();

                    vrDownSpriteText.Text = " ";
                }

                if (Input.GetButtonDown("gamepad_left"))
                {
                    headControlsGameObject.SetActive(false);

                    mainEngine.playAgain();

                    vrDownSpriteText.Text = " ";
                }

                if (Input.GetButtonDown("gamepad_right"))
                {
                    headControlsGameObject.SetActive(false);

                    mainEngine.playAgain();

                    vrDownSpriteText.Text = " ";
                }
            }
        }
    }

    /// <summary>
    /// Same turn handling as handleActionsFromInput, but callable with swipe results from
    /// InputFromVrTouchpad. Both paths share the canPlayerPlay and canPlayerRotate gates.
    /// </summary>
    void DoActionsForInput(bool leftPressed, bool rightPressed)
    {
        if (leftPressed)
        {
            if (canPlayerPlay)
            {
                if (canPlayerRotate)
                {
                    currentRotation = -90;

                    AnimateRotationEuler.Do(fpsPlayer.gameObject, EZAnimation.ANIM_MODE.By,
                                 new Vector3(0, currentRotation, 0), EZAnimation.sinusInOut,
                                  playerRotationTime, 0.0f, null, onRotationComplete);

                    canPlayerRotate = false;

                    AddScore();

                    turnNum++;
                    CheckOnTurnActions();
                }
            }
        }
        if (rightPressed)
        {
            if (canPlayerPlay)
            {
                if (canPlayerRotate)
                {
                    currentRotation = 90;
                    
                    AnimateRotationEuler.Do(fpsPlayer.gameObject, EZAnimation.ANIM_MODE.By,
                                 new Vector3(0, currentRotation, 0), EZAnimation.sinusInOut,
                                  playerRotationTime, 0.0f, null, onRotationComplete);

                    canPlayerRotate = false;

                    AddScore();

                    turnNum++;
                    CheckOnTurnActions();
                }
            }
        }
    }

    public void InputFromVrTouchpad(bool swipeLeft, bool swipeRight)
    {
        DoActionsForInput(swipeLeft, swipeRight);
    }

    //Story actions
    void CheckOnTurnActions()
    {
        if (currentLevelMode == NothingLevelMode.STORYLINE)
        {
            for (int i = 0; i < mainEngine.currentLevel.onTurnStoryInfoTextsArray.Length; i++)
            {
                if (mainEngine.currentLevel.onTurnStoryInfoTextsArray[i].turnNumShow == turnNum)
                {
                    currentStoryInfoText = mainEngine.currentLevel.onTurnStoryInfoTextsArray[i];

                    Invoke("ShowDealayedStoryInfoText", mainEngine.currentLevel.onTurnStoryInfoTextsArray[i].turnShowDelay);
                }
            }
        }
    }

    void ShowDealayedStoryInfoText()
    {
        ShowStoryInfoText(currentStoryInfoText);
    }

    /// <summary>
    /// Stops gameplay and starts the death sequence: input off, player physics frozen, state set to
    /// DIED through onPlayerDied, effects and death panel on, music lowered. It then fills the
    /// game-over labels and records the best score, trophies, death count and gameplay minutes.
    /// </summary>
    public void KillPlayer()
    {
        if (mainEngine.IsInVrMode())
        {
            vrDownSpriteText.Text = " ";
        }

        headControlsGameObject.SetActive(false);

        levelStoryInfoSpriteText.Text = " ";

        playDie();

        fpsPlayer.fpsControllerScript.enabled = false;

        fpsPlayer.GetComponent<Rigidbody>().isKinematic = true;
        canPlayerPlay = false;
        // onPlayerDied sets MiniGameState.DIED, which HandleUpdateForVr checks before it allows a
        // restart.
        onPlayerDied(fpsPlayer);

        glitch01Fx.enabled = true;
        vintageFx.enabled = true;

        deathCameraPanel.BringIn();
        artefactFx.enabled = false;
        compresionFX.enabled = false;


        mainEngine.ChangeMusicVolume(0.2f);
        voiceAudioSource.Stop();


        // Cancels pending story texts so none of them appears over the death screen. The
        // broken-glass effect starts 0.2 s later, and a restart within that window cancels it.
        CancelInvoke("ShowDealayedStoryInfoText");
        Invoke("ShowBrokenGlass", 0.2f);

		Cursor.visible = true;

        isOnGameOver = true;

        long currentBest = GetMainEngine().GetGlobalBest();

        gameOverLevelLabel.Text =   mainEngine.currentLevel.levelCaption[FPS01Language.currentLanguage] +
                                " [" + levelCompletionPercent + "%] " + FPS01Language.lgGameOverScore[FPS01Language.currentLanguage];

        gameOverBestLabel.Text = mainEngine.currentLevel.levelCaption[FPS01Language.currentLanguage] + "\n" + 
                                FPS01Language.lgGameOverBest[FPS01Language.currentLanguage];
        gameOverGameOverLabel.Text = FPS01Language.lgGameOverGameOverLabel[FPS01Language.currentLanguage];
        gameOverTotalBestLabel.Text = FPS01Language.lgGameOverOverallBest[FPS01Language.currentLanguage];
        gameOverTotalBestResult.Text = currentBest.ToString();

        // The long best score is cast to int for the trophy check.
        mainEngine.CheckScoreTrophies((int)currentBest);

        mainEngine.SaveSocilaBestScore(currentBest);
        mainEngine.AddDeathToDeathsCouner();

        mainEngine.StoreGameplayMinutes();
    }

    /// <summary>
    /// Broken-glass sequence in four steps, 0.05 s apart. The first step enables the effect with
    /// only Broken_Small set, and each later step raises one more layer until all four are at 128.
    /// It also hides FxFader, which the restart paths reactivate.
    /// </summary>
    void ShowBrokenGlass()
    {
        brokenGlassFX.enabled = true;
        brokenGlassFX.Broken_Small = 128f;
        brokenGlassFX.Broken_Medium = 0f;
        brokenGlassFX.Broken_High = 0f;
        brokenGlassFX.Broken_Big = 0f;

        FxFader.gameObject.SetActive(false);

        Invoke("ShowBrokenGlassSteep2", 0.05f);
    }

     void ShowBrokenGlassSteep2()
    {
        brokenGlassFX.Broken_Medium = 128f;
        brokenGlassFX.Broken_High = 0f;
        brokenGlassFX.Broken_Big = 0f;
        Invoke("ShowBrokenGlassSteep3", 0.05f);
    }

    void ShowBrokenGlassSteep3()
    {
        brokenGlassFX.Broken_Medium = 128f;
        brokenGlassFX.Broken_High = 128f;
        brokenGlassFX.Broken_Big = 0f;
        Invoke("ShowBrokenGlassSteep4", 0.05f);
    }

    void ShowBrokenGlassSteep4()
    {
        brokenGlassFX.Broken_Medium = 128f;
        brokenGlassFX.Broken_High = 128f;
        brokenGlassFX.Broken_Big = 128f;
    }

    /// <summary>
    /// The points label includes autoMoveSpeed, so it is refreshed after every speed change.
    /// </summary>
    public void ChangePlayersAutoSpeed(float changeValue)
    {
        fpsPlayer.ChangePlayersAutoSpeed(changeValue);

        updatePoints();
    }

	public override void onPlayerDied (GamePlayer player)
	{
        currentState = MiniGameState.DIED;
		
        mainEngine.handlePlayerDied ();
	}

    /// <summary>
    /// Completion callback given to AnimateRotationEuler.Do. It reopens turning once the 0.3 s
    /// rotation has finished.
    /// </summary>
    private void onRotationComplete(EZAnimation anim)
    {
        canPlayerRotate = true;
    }

    /// <summary>
    /// Turns taken as a floored percentage of levelTurnsTo100, capped at 99. The float cast makes
    /// the division floating point. For example, 30 turns of 40 gives floor(0.75 × 100) = 75, while
    /// 40 or more turns gives 100 or more, which the cap reduces to 99.
    /// </summary>
    int CalculateLevelCompletionPercent()
    {
        int calculatedPercent = (int)Mathf.Floor(( (float)GetTurnNumber() / mainEngine.currentLevel.levelTurnsTo100) * 100);

        if (calculatedPercent >= 100)
        {
            calculatedPercent = 99;
        }

        levelCompletionPercent = calculatedPercent;

        return calculatedPercent;
    }

    /// <summary>
    /// Builds the label as score:percent%:level:hour:minute:speed. For example, score 12, 30 %,
    /// level index 1, 14:05 and speed 7.5 produce "12:30%:2:14:5:7.5"; the minute has no padding
    /// and the level is shown one-based. It also refreshes levelCompletionPercent, and when
    /// pointsLabel is null none of this runs.
    /// </summary>
    protected override void updatePoints ()
	{
		if (pointsLabel != null) {

            int currentLevelNumber = mainEngine.currentLevelID + 1;

            sb.Length = 0;

            sb.Append((int)currentPointResult);
            sb.Append(":");
            sb.Append(CalculateLevelCompletionPercent());
            sb.Append("%:"); 
            sb.Append(currentLevelNumber);
            sb.Append(":");
            sb.Append(System.DateTime.Now.Hour);
            sb.Append(":");
            sb.Append(System.DateTime.Now.Minute);
            sb.Append(":");
            sb.Append(fpsPlayer.fpsControllerScript.autoMoveSpeed);

            pointsLabel.Text = sb.ToString();

            if ((mainEngine != null) && (mainEngine.IsInVrMode()))
            {
                vrPointsSpriteText.Text = currentPointResult + ":" + currentLevelNumber + ":" + 
                    fpsPlayer.fpsControllerScript.autoMoveSpeed;
            }
		}
	}
	
	/// <summary>
	/// Captures position, rotation, score and auto-move speed so that SetPlayerOnLastCheckpoint can
	/// restore them. A new call overwrites the previous checkpoint.
	/// </summary>
	public void SaveCheckpointData ()
	{
        checkpointPlayerTransform = new EigCheckpointPlayerTransform();
        checkpointPlayerTransform.position = fpsPlayer.transform.position;
        checkpointPlayerTransform.rotation = fpsPlayer.transform.rotation;
        checkpointPlayerScore = currentPointResult;
        chceckpointPlayerSpeed = fpsPlayer.fpsControllerScript.autoMoveSpeed;
		
        isCheckpointOnCurrentLevelSet = true;
	}
	
	/// <summary>
	/// Does nothing unless a checkpoint is saved. It restores score, transform and speed, clears
	/// the checkpoint flag so it can be used only once, reopens input and undoes the death effects
	/// and music dip. turnNum is not reset, so the completion percent carries on from its value at
	/// death.
	/// </summary>
	public void SetPlayerOnLastCheckpoint (){
        if (isCheckpointOnCurrentLevelSet)
        {
            continueUseInARowCounter++;

            currentPointResult = checkpointPlayerScore;

            fpsPlayer.transform.position = checkpointPlayerTransform.position;
            fpsPlayer.transform.rotation = checkpointPlayerTransform.rotation;
            isCheckpointOnCurrentLevelSet = false;

            canPlayerRotate = true;
            canPlayerPlay = true;

            deathTrigger.ResetDeathTrigger();

            startPlaying();

            FxFader.gameObject.SetActive(true);

            glitch01Fx.enabled = false;
            vintageFx.enabled = false;

            CancelInvoke("ShowBrokenGlass");
            brokenGlassFX.enabled = false;

            compresionFX.enabled = false;

            isOnGameOver = false;

            mainEngine.ChangeMusicVolume(1f);

            fpsPlayer.fpsControllerScript.enabled = true;
            fpsPlayer.SetPlayersAutoSpeed(chceckpointPlayerSpeed);

            fpsPlayer.RunPlayerMovement();

            updatePoints();
        }
	}

	public MainEngine GetMainEngine(){
		return mainEngine;
	}

    /// <summary>
    /// Moves the player to the level's respawn point and sets the level's starting fader color.
    /// With saveScore false, turnNum and the level score are reset; with it true, both carry over.
    /// With startGameplay false, only the position, fader color and label change, and canPlayerPlay
    /// keeps its value.
    /// </summary>
    public void SetPlayerOnRestartPosition(FPS01GameLevel gameLevelToRestart, bool saveScore = false, bool startGameplay = true)
    {
        isOnGameOver = false;
        // Clears any checkpoint from the earlier attempt, so continuing is unavailable until
        // SaveCheckpointData runs again.
        isCheckpointOnCurrentLevelSet = false;

        if (!saveScore)
        {
            turnNum = 0;
        }

        Transform respawnTransform = gameLevelToRestart.playerRespawnPoint;
        float playerAutoSpeed = gameLevelToRestart.playersStartAutoSpeed;

        fpsPlayer.transform.position = respawnTransform.position;
        fpsPlayer.transform.rotation = respawnTransform.rotation;

        FxFader.Color = gameLevelToRestart.levelStartFxFaderColor;

        if (startGameplay)
        {
            RestartFPS01Engine(saveScore);

            FxFader.gameObject.SetActive(true);

            glitch01Fx.enabled = false;
            vintageFx.enabled = false;

            CancelInvoke("ShowBrokenGlass");
            brokenGlassFX.enabled = false;


            compresionFX.enabled = false;



            mainEngine.ChangeMusicVolume(1f);

            fpsPlayer.fpsControllerScript.enabled = true;
            fpsPlayer.SetPlayersAutoSpeed(playerAutoSpeed);

            fpsPlayer.RunPlayerMovement();
        }

        updatePoints();
    }

    /// <summary>
    /// Reopens both input gates and resets the death trigger before startPlaying. The score is
    /// reset only when saveScore is false.
    /// </summary>
    void RestartFPS01Engine(bool saveScore = false)
    {
        canPlayerRotate = true;
        canPlayerPlay = true;

        deathTrigger.ResetDeathTrigger();

        if (!saveScore)
        {
            ResetLevelPointResult();
        }

        startPlaying();
    }

    public void ShowStorylineMenu()
    {
        PlayButtonSound();

        currentLevelMode = NothingLevelMode.STORYLINE;

        storylineMenuPanel.gameObject.SetActive(true);
        hideTitleScreen();

        // A new storyline run counts turns from zero, so the story texts fire on the intended
        // turns.
        turnNum = 0;
    }

    public void ShowEndlessMenu()
    {
        PlayButtonSound();

        hideTitleScreen();

        endlessMenuPanel.gameObject.SetActive(true);
    }

    public void OnBackFromEndlessMenuClick()
    {
        PlayButtonSound();

        titleMenuPanel.gameObject.SetActive(true);
        endlessMenuPanel.gameObject.SetActive(false);

        guiTitleMenuGUI.UpdateButtons();
    }

    

    public void OnBackToMainMenuClick()
    {
        PlayButtonSound();

        storylineMenuPanel.gameObject.SetActive(false);
        titleMenuPanel.gameObject.SetActive(true);

        guiTitleMenuGUI.UpdateButtons();
    }


	/// <summary>
	/// Does nothing while play is allowed. Otherwise it dismisses the menus and starts the intro 1
	/// s later; with the intro and hide delays, gameplay opens about 9 s after this call.
	/// </summary>
	public void StartNewStorylineGame()
	{
		if (!canPlayerPlay)
		{
			storylineMenuPanel.Dismiss();
			titleScreenPanel.Dismiss();
			Invoke("ShowStoryIntro", 1f);
		}
	}

    /// <summary>
    /// Starts play at once, without the story intro or its delays.
    /// </summary>
    public void PrepareForGameFromMenu()
    {
        storylineMenuPanel.Dismiss();
        titleScreenPanel.Dismiss();

        FxFader02.gameObject.SetActive(false);

        EnableGameplay();
    }

	/// <summary>
	/// Any pending hide is cancelled first, so an earlier text's timer cannot blank this one early.
	/// A null argument clears the text and stops the voice. Otherwise the text is shown and hidden
	/// after hideTime, and the voice plays the current language's clip, or the clip at index 0 when
	/// that one is null.
	/// </summary>
	public void ShowStoryInfoText(FPS01StoryInfoText storyInfoText)
	{
        CancelInvoke("HideStoryInfoText");
		if(storyInfoText == null)
		{
			levelStoryInfoSpriteText.Text = " ";

            if (mainEngine.IsInVrMode())
            {
                vrDownSpriteText.Text = " ";
            }

            voiceAudioSource.Stop();
			return;
		}

		levelStoryInfoSpriteText.Text = storyInfoText.storyText[FPS01Language.currentLanguage];

        if (mainEngine.IsInVrMode())
        {
            vrDownSpriteText.Text = levelStoryInfoSpriteText.Text;
        }
        

		Invoke ("HideStoryInfoText", storyInfoText.hideTime);
		
		if(storyInfoText.storyAudio[FPS01Language.currentLanguage] != null)
		{
			voiceAudioSource.Stop();
			voiceAudioSource.clip = storyInfoText.storyAudio[FPS01Language.currentLanguage];
			voiceAudioSource.Play();
		}
        else if (storyInfoText.storyAudio[0] != null)
        {
            voiceAudioSource.Stop();
            voiceAudioSource.clip = storyInfoText.storyAudio[0];
            voiceAudioSource.Play();
        }
	}

	void HideStoryInfoText()
	{
		levelStoryInfoSpriteText.Text = " ";

        if (mainEngine.IsInVrMode())
        {
            vrDownSpriteText.Text = " ";
        }
	}
     

	/// <summary>
	/// Toggles between languages 0 and 1. A current value of 1 becomes 0, and any other value
	/// becomes 1.
	/// </summary>
	public void ChangeGameLanguage ()
	{		
        int newGameLanguage = 1;

        if (FPS01Language.currentLanguage == 1)
        {
            newGameLanguage = 0;
        }
		
        FPS01Language.currentLanguage = newGameLanguage;
        guiTitleMenuGUI.UpdateButtons();
	}



    public void PlayCollectableSound(AudioClip clipToPlay)
    {
        collectableAudioSource.Stop();
        collectableAudioSource.clip = clipToPlay;
        collectableAudioSource.Play();
    }

    /// <summary>
    /// Freezes the player and resets turnNum before the level change, so the next level counts its
    /// story turns and completion percent from zero.
    /// </summary>
    public void StoryModeNextLevel()
    {
        fpsPlayer.fpsControllerScript.enabled = false;

        fpsPlayer.GetComponent<Rigidbody>().isKinematic = true;
        turnNum = 0;
        mainEngine.StoryModeNextLevel();
    }

    public int GetTurnNumber()
    {
        return turnNum;
    }

    public void OnOptionsMenuButtonClick()
    {
        PlayButtonSound();

        optionsMenuPanel.gameObject.SetActive(true);
        titleMenuPanel.gameObject.SetActive(false);
    }

	public void OnBackFromOptionsButtonClick()
    {
        PlayButtonSound();

		titleMenuPanel.gameObject.SetActive(true);
		optionsMenuPanel.gameObject.SetActive(false);

        guiTitleMenuGUI.UpdateButtons();
	}

    public void OnTrophiesButtonClick()
    {
        PlayButtonSound();

        trophiesGui.gameObject.SetActive(true);

        trophiesGui.ShowTrophesGUI();

        trophiesGui.UpdateButtons();
        titleMenuPanel.gameObject.SetActive(false);
    }

    public void OnBackFromTrophiesButtonClick()
    {
        PlayButtonSound();

        trophiesGui.HideTrophiesGUI();
        trophiesGui.gameObject.SetActive(false);

        titleMenuPanel.gameObject.SetActive(true);
        guiTitleMenuGUI.UpdateButtons();
    }

    public bool IsSoundOn()
    {
        return mainEngine.isSoundOn;
    }

    public bool CanPlayerPlayTheGame()
    {
        return canPlayerPlay;
    }

    /// <summary>
    /// Calls StoreGameplayMinutes before reading the total with GetGameplayMinutes.
    /// </summary>
    public int GetGameplayMinutes()
    {
        mainEngine.StoreGameplayMinutes();

        return mainEngine.GetGameplayMinutes();
    }

    public bool CanIContinueOnThisLevel()
    {
        if (isCheckpointOnCurrentLevelSet)
        {
            return true;
        }

        return false;
    }

    public void PlayButtonSound()
    {
        playPoint();
    }

    /// <summary>
    /// Ignored on the game-over screen. Otherwise it closes both input gates, shows the pause panel
    /// and effects, sets Time.timeScale to 0 and lowers the music.
    /// </summary>
    public void ShowPausePanel()
    {
        if (isOnGameOver)
        {
            return;
        }

        canPlayerRotate = false;
        canPlayerPlay = false;

        guiPausePanel.gameObject.SetActive(true);

        vintageFx.enabled = true;

        glitch01Fx.enabled = true;

        Time.timeScale = 0;

        mainEngine.ChangeMusicVolume(0.2f);
    }

    /// <summary>
    /// Input reopens at once, but time restarts at 0.1 and ResumeTimeScale raises it step by step.
    /// vintageFx and the play label stay on until full speed is reached.
    /// </summary>
    public void HidePausePanel()
    {
        canPlayerRotate = true;
        canPlayerPlay = true;
        guiPausePanel.gameObject.SetActive(false);

        glitch01Fx.enabled = false;

        Time.timeScale = 0.1f;
        InvokeRepeating("ResumeTimeScale", 0.1f, 0.1f);

        playLabelAfterPause.SetActive(true);
    }

    /// <summary>
    /// Adds 0.1 to timeScale on each repeat and sets the music volume to match, so the music fades
    /// in from 0.1 to 1. Float rounding can leave the sum just under or over 1 after nine steps.
    /// The clamp above 1 makes the exact comparison with 1 match within a step, which stops the
    /// repeat.
    /// </summary>
    void ResumeTimeScale()
    {
        if (Time.timeScale < 1)
        {
            Time.timeScale += 0.1f;
        }

        if (Time.timeScale > 1)
        {
            Time.timeScale = 1;
        }

        mainEngine.ChangeMusicVolume(Time.timeScale);

        if (Time.timeScale == 1)
        {
            vintageFx.enabled = false;

            playLabelAfterPause.SetActive(false);

            CancelInvoke("ResumeTimeScale");
        }
    }

	
}

/// <summary>
/// Plain holder for the position and rotation saved at a checkpoint.
/// </summary>
public class EigCheckpointPlayerTransform
{
    public Vector3 position;
    public Quaternion rotation;
}
