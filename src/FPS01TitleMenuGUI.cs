/*
 * Runs the title menu. Keyboard steps from EigButtonsInput and mouse hover both change
 * selectedIndex. UpdateButtons then rebuilds every label, puts "> " before the chosen one, replays
 * the scramble animation and claims input as MENU_TITLE. Select plays a sound and then invokes the
 * chosen button's configured method. Only indices 0–2 (story, trophies, options) are used, so the
 * endless button gets a label but is never selected.
 */
using UnityEngine;
//
public class FPS01TitleMenuGUI : MonoBehaviour
{
	public UIButton3D storyButton;
	public UIButton3D endlessButton;
	public UIButton3D trophiesButton;
	public UIButton3D optionsButton;
	//
	private int selectedIndex = 0;
	/// <summary>
	/// Sets the wrap for keyboard steps: with 3, stepping up from 0 goes to 2 and stepping down
	/// from 2 goes to 0.
	/// </summary>
	private int buttonsNum = 3;
	private UIButton3D selectedButtonRef;
	//
	private Vector3 lastMousePosition;
	//
	//
	public void ChangeSelectedIndex(int changeDir, int actionInt)
	{
		//
		// change index
		if(changeDir!=0)
		{
			int tmpInt = selectedIndex+changeDir;
			//
			if(tmpInt<0)
				tmpInt = buttonsNum-1;	
			//
			if(tmpInt>buttonsNum-1)
				tmpInt = 0;
			//
			selectedIndex = tmpInt;
			//
			UpdateButtons();
		}
		//
		// animate
		if(actionInt!=0)
		{
			// 1=select
			if(actionInt==1)
				ExecuteSelectedButton();
		}
		//
	}
	//
	//
	private void ExecuteSelectedButton()
	{
		// Select is ignored while this object is inactive. selectedButtonRef is set only by
		// UpdateButtons, so UpdateButtons must have run before any select arrives.
		if(gameObject.activeInHierarchy)
		{
			//
			FPS01Engine.refToFPS01Engine.PlayButtonSound();
			//
			selectedButtonRef.scriptWithMethodToInvoke.Invoke(selectedButtonRef.methodToInvoke, 0);
		}
	}
	//
	//
	public void UpdateButtons()
	{
		// Adds the storyline progress, giving for example the localized word followed by " (40%)".
		string storyButtonString = FPS01Language.lgStoryline[FPS01Language.currentLanguage]+" ("+FPS01Engine.refToFPS01Engine.GetMainEngine().GetStorylineProgress()+"%)";
		string endlessButtonString = FPS01Language.lgEndless[FPS01Language.currentLanguage];
		string trophiesButtonString = FPS01Language.lgTrophies[FPS01Language.currentLanguage];
		string optionsButtonString = FPS01Language.lgOptions[FPS01Language.currentLanguage];
		//
		// story
		if(selectedIndex==0) // change index: 0=story, 1=trophies, 2=options
		{
			selectedButtonRef = storyButton;
			storyButtonString = "> "+storyButtonString;
		}
		//
		// trophies
		if(selectedIndex==1)
		{
			selectedButtonRef = trophiesButton;
			trophiesButtonString = "> "+trophiesButtonString;
		}
		//
		// options
		if(selectedIndex==2)
		{
			selectedButtonRef = optionsButton;
			optionsButtonString = "> "+optionsButtonString;
		}
		//
		//
		// animate
		{
			// The counts 3 to 6 stagger the labels at 0.1 s per frame: story settles at about 0.3
			// s and options at 0.6 s.
			storyButton.GetComponent<EigButtonLabelAnimator>().AnimateButton3dLabel(storyButton, storyButtonString, 3);
			endlessButton.GetComponent<EigButtonLabelAnimator>().AnimateButton3dLabel(endlessButton, endlessButtonString, 4);
			trophiesButton.GetComponent<EigButtonLabelAnimator>().AnimateButton3dLabel(trophiesButton, trophiesButtonString, 5);
			optionsButton.GetComponent<EigButtonLabelAnimator>().AnimateButton3dLabel(optionsButton, optionsButtonString, 6);
		}
		//
		//
		// tell EigButtonsInput that this is active menu
		EigButtonsInput.refToInputEngine.ChangeActiveMenu(EigButtonsInput.MENU_TITLE);
	}
	//
	void Start()
	{
		storyButton.AddInputDelegate(ButtonDelegate);
		endlessButton.AddInputDelegate(ButtonDelegate);
		trophiesButton.AddInputDelegate(ButtonDelegate);
		optionsButton.AddInputDelegate(ButtonDelegate);
	}
	//
	private void ChangeSelectedButton(int buttonIndex)
	{
		// Rebuilds only on a real change, because each rebuild restarts every label's animation.
		if(selectedIndex!=buttonIndex)
		{
			selectedIndex = buttonIndex;
			//
			UpdateButtons();	
		}
	}
	//
	private void ButtonDelegate(ref POINTER_INFO ptr)
	{
		// Only MOVE events with an actual mouse movement count, so the keyboard selection stays
		// put while the cursor rests on a button.
		if(ptr.evt == POINTER_INFO.INPUT_EVENT.MOVE)
		{
			//
			if(lastMousePosition==Input.mousePosition)
				return;
			//
			lastMousePosition = Input.mousePosition;
			//
			if(ptr.targetObj == storyButton)
			{
				ChangeSelectedButton(0);
			}
			//
			if(ptr.targetObj == trophiesButton)
			{
				ChangeSelectedButton(1);
			}
			//
			if(ptr.targetObj == optionsButton)
			{
				ChangeSelectedButton(2);
			}
			//
		}
		//
	}
}
