/*
 * Drives the level-selection screen, which is used for the storyline or, when isInEndlessMode is
 * set, for endless mode. Vertical input moves between the back and play buttons. Horizontal input
 * or the arrow buttons step through the main engine's gameLevelsArray with wrap-around, and each
 * chosen level is loaded without being started. UpdateButtons rebuilds the captions (a two-digit
 * counter, the level caption and its best result) and recomputes the shown level's unlocked flag
 * before choosing a Start or Locked caption. OnSelectClick starts the loaded level only when that
 * flag is set.
 */
using UnityEngine;

public class FPS01SelectLevelGUI : MonoBehaviour 
{
	public bool isInEndlessMode;
	public UIButton3D backButton;
	public UIButton3D titleButton;
	public UIButton3D levelTitleButton;
	public UIButton3D arrowRightButton;
	public UIButton3D levelCounterButton;
	public UIButton3D arrowLeftButton;
	public UIButton3D playButton;
	public MainEngine refToMainEngine;

	/// <summary>
	/// Index into refToMainEngine.gameLevelsArray. The arrow handlers keep it between 0 and
	/// Length-1.
	/// </summary>
	private int selectedLevelId=0;
	private int selectedIndex=0;
	/// <summary>
	/// Index 0 is the back button and 1 the play button.
	/// </summary>
	private int buttonsNum=2;
	private UIButton3D selectedButtonRef;
	private Vector3 lastMousePosition;
	private bool wasStartPressed=true;

	public void ChangeSelectedIndex(int changeDir , int actionInt , int horChangeDir)
	{
		/*vertical change*/
		if(gameObject.activeInHierarchy)
		{
			if(changeDir!=0) 
			{		
				int targetIndex=selectedIndex + changeDir;
				if(targetIndex < 0 ) targetIndex=buttonsNum-1;
				if(targetIndex > buttonsNum-1 ) targetIndex=0;
				selectedIndex=targetIndex;
				UpdateButtons();
			}

			/*action*/
			if(actionInt!=0) {
				if(actionInt==1) ExecuteSelectedButton();
			}

			/*horizontal change*/
			if(horChangeDir!=0) {
				// Horizontal input reuses the arrow handlers, so it loads the neighbouring level
				// just as a click would.
				if(horChangeDir==-1) OnLeftArrowClick();
				if(horChangeDir==1) OnRightArrowClick();			
			}
		}
	}

	private void ExecuteSelectedButton() 
	{
		if(gameObject.activeInHierarchy)
		{
			Debug.Log("button press!");
			// Calls the selected button's configured method by name with zero delay.
			selectedButtonRef.scriptWithMethodToInvoke.Invoke(selectedButtonRef.methodToInvoke, 0);
		}
	}

	void OnEnable()
	{
		UpdateButtons();
	}

	public void UpdateButtons()
	{
		// One-based number shown in the counter; for example, id 0 is shown as 01.
		int levelNum=selectedLevelId+1;

		string backCaption=string.Empty;
		string titleCaption=string.Empty;
		string levelCounterCaption=string.Empty;
		string levelTitleCaption=string.Empty;
		string playCaption=string.Empty;

		backCaption="<" + FPS01Language.lgBack[FPS01Language.currentLanguage];

		if(!isInEndlessMode) titleCaption="**" + FPS01Language.lgSelectLevel[FPS01Language.currentLanguage];
		  else titleCaption="**" + FPS01Language.lgEndless[FPS01Language.currentLanguage];

		// For example, the fifth of twelve levels gives "05/12".
		levelCounterCaption=formatNumberForString(levelNum) + "/" 
							+ formatNumberForString(refToMainEngine.gameLevelsArray.Length);

		levelTitleCaption=refToMainEngine.gameLevelsArray[selectedLevelId].levelCaption[FPS01Language.currentLanguage] 
						  + " (" + refToMainEngine.GetBestResultForGameLevel(refToMainEngine.gameLevelsArray[selectedLevelId].levelKey) + ")";

		// The shown level's unlocked flag is recomputed on every redraw. The console unlock forces
		// it to true. Otherwise it is true only when the level's id is at most the last unlocked
		// level id; for example, a last unlocked id of 2 makes ids 0 to 2 playable and id 3
		// locked.
		if(FPS01Engine.refToFPS01Engine.GetMainEngine().allLevelsUnlocked)
		{
			refToMainEngine.gameLevelsArray[selectedLevelId].unlocked=true;
		} else
		if(FPS01Engine.refToFPS01Engine.GetMainEngine().GetLastUnlockedLevelID() < selectedLevelId) 
		{
			refToMainEngine.gameLevelsArray[selectedLevelId].unlocked=false;
		} else refToMainEngine.gameLevelsArray[selectedLevelId].unlocked=true;

		if(refToMainEngine.gameLevelsArray[selectedLevelId].unlocked)
		{
			playCaption=FPS01Language.lgStart[FPS01Language.currentLanguage];
		} else playCaption="x " + FPS01Language.lgLocked[FPS01Language.currentLanguage];

		if(selectedIndex==0) 
		{
			selectedButtonRef=backButton;
			backCaption="> " + backCaption;
		}

		if(selectedIndex==1) 
		{
			selectedButtonRef=playButton;
			playCaption="> " + playCaption;
		}

		backButton.GetComponent<EigButtonLabelAnimator>().AnimateButton3dLabel(backButton , backCaption , 3);
		titleButton.GetComponent<EigButtonLabelAnimator>().AnimateButton3dLabel(titleButton , titleCaption , 4);
		levelCounterButton.GetComponent<EigButtonLabelAnimator>().AnimateButton3dLabel(levelCounterButton , levelCounterCaption , 4);
		levelTitleButton.GetComponent<EigButtonLabelAnimator>().AnimateButton3dLabel(levelTitleButton , levelTitleCaption , 4);
		playButton.GetComponent<EigButtonLabelAnimator>().AnimateButton3dLabel(playButton , playCaption , 5);

		EigButtonsInput.refToInputEngine.ChangeActiveMenu(EigButtonsInput.MENU_SELECT_LEVEL);
	}

	void Start() 
	{
		backButton.AddInputDelegate(ButtonDelegate);
		playButton.AddInputDelegate(ButtonDelegate);
	}

	private void ChangeSelectedButton(int buttonIndex)
	{
		if(selectedIndex!=buttonIndex)
		{
			selectedIndex=buttonIndex;
			UpdateButtons();
		}
	}

	private void ButtonDelegate (ref POINTER_INFO ptr) 
	{
		if( ptr.evt == POINTER_INFO.INPUT_EVENT.TAP ) 
		{
			if(lastMousePosition==Input.mousePosition) return;
			lastMousePosition=Input.mousePosition;
			if(ptr.targetObj==backButton) 
			{
				ChangeSelectedButton(0);
			}

			// A tap on the play button of a locked level does not select it.
			if(ptr.targetObj==playButton && refToMainEngine.gameLevelsArray[selectedLevelId].unlocked) 
			{
				ChangeSelectedButton(1);			
			}
		}
	}

	/*-----Event functions------*/
	public void ResetSelectedLevelToFirst()
	{
		// Loads level 0 only when another level is currently selected.
		if(selectedLevelId!=0) {
			selectedLevelId=0;
			refToMainEngine.LoadLevelAndDontStart(selectedLevelId);
		}
	}

	public void OnRightArrowClick()
	{	
		FPS01Engine.refToFPS01Engine.PlayButtonSound();
		FPS01Engine.refToFPS01Engine.PlayButtonSound();
		// Steps forward and wraps around: on the last index the id goes back to 0.
		if(selectedLevelId+1 < refToMainEngine.gameLevelsArray.Length) selectedLevelId++;
		 else selectedLevelId=0;
		refToMainEngine.LoadLevelAndDontStart(selectedLevelId);
		UpdateButtons();
	}

	
	public void OnLeftArrowClick()
	{
		FPS01Engine.refToFPS01Engine.PlayButtonSound();
		FPS01Engine.refToFPS01Engine.PlayButtonSound();
		// selectedLevelId+1 > 1 means the id is above 0. At 0 it wraps to the last index.
		if(selectedLevelId+1 > 1) selectedLevelId--;
		 else selectedLevelId=refToMainEngine.gameLevelsArray.Length-1;
		refToMainEngine.LoadLevelAndDontStart(selectedLevelId);
		UpdateButtons();
	}

	private string formatNumberForString(int numToFormat)
	{
		string returnValue=numToFormat.ToString();
		// Pads only 0 to 9 with a leading zero: 7 gives "07", 12 stays "12", and negative numbers
		// are left as they are.
		if(numToFormat<10 && numToFormat>=0) returnValue="0" + numToFormat.ToString();
		return returnValue;
	}

	
	public void OnSelectClick()
	{
		FPS01Engine.refToFPS01Engine.PlayButtonSound();
		// Starting depends on the unlocked flag last computed by UpdateButtons. After starting,
		// the screen hides itself.
		if(refToMainEngine.gameLevelsArray[selectedLevelId].unlocked)
		{
			FPS01Engine.refToFPS01Engine.PlayButtonSound();
			refToMainEngine.StartFromCurrentLevel();
			gameObject.SetActive(false);
		}
	}
}
