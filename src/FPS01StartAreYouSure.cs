/*
 * Confirms starting a new storyline game, with No and Yes options. Vertical and horizontal input
 * both cycle through the same two-entry selection. UpdateTextsLanguage redraws the captions and
 * marks the selected option, and the action input calls that button's configured method. Yes
 * clears the last unlocked level and asks the storyline menu to start a new game; No shows the
 * storyline menu again. Both hide this panel.
 */
using UnityEngine;

public class FPS01StartAreYouSure : MonoBehaviour
{
	public UIButton3D questionTextButton;
	public UIButton3D yesButton;
	public UIButton3D noButton;
	public FPS01StorylineMenuGUI storylineMenuGUIScript;

	/// <summary>
	/// 0 selects No and 1 selects Yes. OnEnable does not reset this, so the panel reopens with the
	/// last choice still selected.
	/// </summary>
	private int selectedIndex=0;
	private int buttonsNum=2;
	private UIButton3D selectedButtonRef;
	private Vector3 lastMousePosition;
	
	public void ChangeSelectedIndex(int changeDir , int actionInt , int horChangeDir)
	{
		/*vertical change*/
		if(changeDir!=0) 
		{		
			int targetIndex=selectedIndex + changeDir;
			if(targetIndex < 0 ) targetIndex=buttonsNum-1;
			if(targetIndex > buttonsNum-1 ) targetIndex=0;
			selectedIndex=targetIndex;
			UpdateTextsLanguage();
		}

		/*action*/
		if(actionInt!=0) {
			if(actionInt==1) ExecuteSelectedButton();
		}

		/*horizontal change*/
		if(horChangeDir!=0) 
		{		
			// Wraps the same way as vertical input, so with two entries any single step toggles
			// between No and Yes.
			int targetIndex=selectedIndex + horChangeDir;
			if(targetIndex < 0 ) targetIndex=buttonsNum-1;
			if(targetIndex > buttonsNum-1 ) targetIndex=0;
			selectedIndex=targetIndex;
			UpdateTextsLanguage();
		}
	}

	private void ExecuteSelectedButton() 
	{
		if(gameObject.activeInHierarchy)
		{
			FPS01Engine.refToFPS01Engine.PlayButtonSound();
			// Calls the selected button's configured method by name with zero delay.
			selectedButtonRef.scriptWithMethodToInvoke.Invoke(selectedButtonRef.methodToInvoke, 0);
		}
	}

	void OnEnable()
	{
		UpdateTextsLanguage();
	}

	public void UpdateTextsLanguage()
	{
		string actionCaption=FPS01Language.lgAreYouSure[FPS01Language.currentLanguage];
		string yesCaption=FPS01Language.lgYes[FPS01Language.currentLanguage];
		string noCaption=FPS01Language.lgNo[FPS01Language.currentLanguage];

		if(selectedIndex==0) 
		{
			selectedButtonRef=noButton;
			noCaption="> " + noCaption;
		}

		if(selectedIndex==1) 
		{
			selectedButtonRef=yesButton;
			yesCaption="> " + yesCaption;
		}

		questionTextButton.GetComponent<EigButtonLabelAnimator>().AnimateButton3dLabel(questionTextButton , actionCaption , 6);
		yesButton.GetComponent<EigButtonLabelAnimator>().AnimateButton3dLabel(yesButton , yesCaption , 7);
		noButton.GetComponent<EigButtonLabelAnimator>().AnimateButton3dLabel(noButton , noCaption , 8);

		EigButtonsInput.refToInputEngine.ChangeActiveMenu(EigButtonsInput.MENU_YOU_SURE_START);
	}

	void Start() 
	{
		yesButton.AddInputDelegate(ButtonDelegate);
		noButton.AddInputDelegate(ButtonDelegate);
	}

	private void ChangeSelectedButton(int buttonIndex)
	{
		if(selectedIndex!=buttonIndex)
		{
			selectedIndex=buttonIndex;
			UpdateTextsLanguage();
		}
	}

	private void ButtonDelegate (ref POINTER_INFO ptr) 
	{
		if( ptr.evt == POINTER_INFO.INPUT_EVENT.TAP ) 
		{
			// Ignores a tap when the pointer has not moved since the last handled tap.
			if(lastMousePosition==Input.mousePosition) return;
			lastMousePosition=Input.mousePosition;
			if(ptr.targetObj==noButton) 
			{
				ChangeSelectedButton(0);
			}

			if(ptr.targetObj==yesButton) 
			{
				ChangeSelectedButton(1);			
			}
		}
	}

	/*-----Event functions------*/

	public void OnYesClick()
	{
		FPS01Engine.refToFPS01Engine.PlayButtonSound();
		// Progress is cleared before the new game starts.
		FPS01Engine.refToFPS01Engine.GetMainEngine().ClearLastUnlockedLevel();
		storylineMenuGUIScript.StartNewGame();
		gameObject.SetActive(false);
	}

	
	public void OnNoClick()
	{
		FPS01Engine.refToFPS01Engine.PlayButtonSound();
		// Brings the storyline menu back before this panel hides itself.
		storylineMenuGUIScript.gameObject.SetActive(true);
		gameObject.SetActive(false);
	}
}
