/*
 * Drives the storyline menu, whose layout depends on whether the main engine reports a last
 * unlocked level above zero. With progress it offers back, continue, new game and select level;
 * without progress it offers only back and new game, and the other two buttons are deactivated.
 * UpdateButtons rebuilds the captions, including a progress percentage, and sets buttonsNum and
 * selectedButtonRef for the current layout. Taps and directional input both go through the same
 * selection index. New game either opens the confirmation panel or starts right away, continue
 * loads and starts the last unlocked level, and select level swaps this panel for the
 * level-selection screen.
 */
using UnityEngine;

public class FPS01StorylineMenuGUI : MonoBehaviour 
{

	public UIButton3D storyButton;
	public UIButton3D continueButton;
	public UIButton3D newGameButton;
	public UIButton3D selectLevelButton;
	public UIButton3D backButton;
	public FPS01SelectLevelGUI selectLevelGUI;
	public UIPanel areYouSureStartPanel;

	/// <summary>
	/// Defaults to 1, which is continue when there is progress and new game when there is none.
	/// OnEnable resets it.
	/// </summary>
	private int selectedIndex=1;
	/// <summary>
	/// UpdateButtons sets this to 4 or 2 to match the layout, so ChangeSelectedIndex wraps only
	/// within the visible buttons.
	/// </summary>
	private int buttonsNum=4;
	private UIButton3D selectedButtonRef;
	/// <summary>
	/// Set once continue or a direct new game has begun. It blocks repeated continue clicks until
	/// the menu is enabled again.
	/// </summary>
	private bool wasStartPress=false;
	private Vector3 lastMousePosition;

	public void ChangeSelectedIndex(int changeDir , int actionInt)
	{
		/*vertical change*/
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

	}

	private void ExecuteSelectedButton() 
	{
		if(gameObject.activeInHierarchy)
		{
			FPS01Engine.refToFPS01Engine.PlayButtonSound();
			selectedButtonRef.scriptWithMethodToInvoke.Invoke(selectedButtonRef.methodToInvoke, 0);
		}
	}

	void OnEnable()
	{
		selectedIndex=1;
		UpdateButtons();
		wasStartPress=false;
	}

	public void UpdateButtons()
	{
		// Does nothing while the panel is inactive; OnEnable redraws once the panel is shown. For
		// example, OnBackFromSelectLevel calls this before reactivating the panel.
		if(gameObject.activeInHierarchy==false) return;

		string backCaption="<" + FPS01Language.lgBack[FPS01Language.currentLanguage];
		string storyCaption="**" + FPS01Language.lgStoryline[FPS01Language.currentLanguage] + " (" + FPS01Engine.refToFPS01Engine.GetMainEngine().GetStorylineProgress() + "%)";
		string continueCaption=FPS01Language.lgContinue[FPS01Language.currentLanguage];
		string newGameCaption=FPS01Language.lgStartNewGame[FPS01Language.currentLanguage];
		string selectLevelCaption=FPS01Language.lgSelectLevel[FPS01Language.currentLanguage];

		// Any saved progress past level 0 gives the four-button layout.
		if(FPS01Engine.refToFPS01Engine.GetMainEngine().GetLastUnlockedLevelID() > 0)
		{
			buttonsNum=4;
			if(selectedIndex==0) 
			{
				selectedButtonRef=backButton;
				backCaption="> " + backCaption;
			}
			
			if(selectedIndex==1) 
			{
				selectedButtonRef=continueButton;
				continueCaption="> " + continueCaption;
			}
			
			if(selectedIndex==2) 
			{
				selectedButtonRef=newGameButton;
				newGameCaption="> " + newGameCaption;
			}

			if(selectedIndex==3) 
			{
				selectedButtonRef=selectLevelButton;
				selectLevelCaption="> " + selectLevelCaption;
			}

			storyButton.GetComponent<EigButtonLabelAnimator>().AnimateButton3dLabel(storyButton , storyCaption , 3);
			newGameButton.GetComponent<EigButtonLabelAnimator>().AnimateButton3dLabel(newGameButton , newGameCaption , 4);
			continueButton.GetComponent<EigButtonLabelAnimator>().AnimateButton3dLabel(continueButton , continueCaption , 5);
			backButton.GetComponent<EigButtonLabelAnimator>().AnimateButton3dLabel(backButton , backCaption , 6);
			selectLevelButton.GetComponent<EigButtonLabelAnimator>().AnimateButton3dLabel(selectLevelButton , selectLevelCaption , 7);

			storyButton.gameObject.SetActive(true);
			newGameButton.gameObject.SetActive(true);
			continueButton.gameObject.SetActive(true);
			backButton.gameObject.SetActive(true);
			selectLevelButton.gameObject.SetActive(true);
			
			EigButtonsInput.refToInputEngine.ChangeActiveMenu(EigButtonsInput.MENU_STORYLINE);
		} else
		{
			// In this layout, index 1 means new game instead of continue, and the continue and
			// select level buttons are deactivated.
			buttonsNum=2;
			if(selectedIndex==0) 
			{
				selectedButtonRef=backButton;
				backCaption="> " + backCaption;
			}
			
			if(selectedIndex==1) 
			{
				selectedButtonRef=newGameButton;
				newGameCaption="> " + newGameCaption;
			}
			
			storyButton.GetComponent<EigButtonLabelAnimator>().AnimateButton3dLabel(storyButton , storyCaption , 3);
			newGameButton.GetComponent<EigButtonLabelAnimator>().AnimateButton3dLabel(newGameButton , newGameCaption , 4);
			backButton.GetComponent<EigButtonLabelAnimator>().AnimateButton3dLabel(backButton , backCaption , 6);

			storyButton.gameObject.SetActive(true);
			newGameButton.gameObject.SetActive(true);
			continueButton.gameObject.SetActive(false);
			backButton.gameObject.SetActive(true);
			selectLevelButton.gameObject.SetActive(false);
			
			EigButtonsInput.refToInputEngine.ChangeActiveMenu(EigButtonsInput.MENU_STORYLINE);
		}
	}

	void Start() 
	{
		backButton.AddInputDelegate(ButtonDelegate);
		continueButton.AddInputDelegate(ButtonDelegate);
		newGameButton.AddInputDelegate(ButtonDelegate);
		selectLevelButton.AddInputDelegate(ButtonDelegate);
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
		if(gameObject.activeInHierarchy==false) return;

		if( ptr.evt == POINTER_INFO.INPUT_EVENT.TAP ) 
		{
			if(lastMousePosition==Input.mousePosition) return;
			lastMousePosition=Input.mousePosition;

			// Tap indices follow the layout chosen in UpdateButtons, so a tapped button maps to
			// the same index that directional input uses.
			if(FPS01Engine.refToFPS01Engine.GetMainEngine().GetLastUnlockedLevelID() > 0)
			{
				if(ptr.targetObj==backButton) 
				{
					ChangeSelectedButton(0);
				}
				
				if(ptr.targetObj==continueButton) 
				{
					ChangeSelectedButton(1);			
				}
				
				if(ptr.targetObj==newGameButton) 
				{
					ChangeSelectedButton(2);		
				}

				if(ptr.targetObj==selectLevelButton) 
				{
					ChangeSelectedButton(3);		
				}
			} else
			{
				if(ptr.targetObj==backButton) 
				{
					ChangeSelectedButton(0);
				}

				if(ptr.targetObj==newGameButton) 
				{
					ChangeSelectedButton(1);		
				}
			}
		}
	}

	/*-----Event functions------*/

	public void OnStartNewGameClick()
	{
		FPS01Engine.refToFPS01Engine.PlayButtonSound();
		UpdateButtons();
		// Sets the new game caption directly after the redraw so that it shows as selected.
		newGameButton.Text="> " + FPS01Language.lgStartNewGame[FPS01Language.currentLanguage];
		// With progress, the are-you-sure panel asks for confirmation first and calls StartNewGame
		// on Yes. Without progress, the game starts at once.
		if(FPS01Engine.refToFPS01Engine.GetMainEngine().GetLastUnlockedLevelID() > 0) 
		{
			areYouSureStartPanel.gameObject.SetActive(true);
			gameObject.SetActive(false);
		} else
		{
			wasStartPress=true;
			FPS01Engine.refToFPS01Engine.StartNewStorylineGame();
		}
	}

	public void StartNewGame()
	{
		// Plays no button sound; the confirmation panel's Yes handler plays one before calling
		// this.
		FPS01Engine.refToFPS01Engine.StartNewStorylineGame();
	}

	
	public void OnSelectLevelClick()
	{
		FPS01Engine.refToFPS01Engine.PlayButtonSound();
		UpdateButtons();
		selectLevelGUI.gameObject.SetActive(true);
		gameObject.SetActive(false);
	}

	
	public void OnBackFromSelectLevel()
	{
		FPS01Engine.refToFPS01Engine.PlayButtonSound();
		// Resets the level screen to the first level before hiding it.
		selectLevelGUI.ResetSelectedLevelToFirst();
		UpdateButtons();
		selectLevelGUI.gameObject.SetActive(false);
		gameObject.SetActive(true);
	}

	private void SelectContinueButton()
	{
		continueButton.Text="> " + FPS01Language.lgContinue[FPS01Language.currentLanguage];
	}

	public void OnContiueClick()
	{
		// Only the first continue click in each activation runs; OnEnable clears wasStartPress
		// again.
		if(!wasStartPress) {
			FPS01Engine.refToFPS01Engine.PlayButtonSound();
			wasStartPress=true;
			UpdateButtons();
			SelectContinueButton();
			// Loads the last unlocked level id without starting it, then starts play from that
			// level.
			int levelToLoadID=FPS01Engine.refToFPS01Engine.GetMainEngine().GetLastUnlockedLevelID();
			FPS01Engine.refToFPS01Engine.GetMainEngine().LoadLevelAndDontStart(levelToLoadID);
			FPS01Engine.refToFPS01Engine.GetMainEngine().StartFromCurrentLevel();
		}
	}
}
