/*
 * Drives the options menu, which has four rows that can be selected with directional input through
 * ChangeSelectedIndex or by tapping them. UpdateTextsLanguage rebuilds every caption in the
 * current language, puts "> " in front of the selected row, records which button the action input
 * should trigger, and animates the labels. It runs after every selection change and every setting
 * toggle. The action input calls the selected button's configured method by name, which lets the
 * music, sound and language handlers flip and save their setting and then redraw.
 */
using UnityEngine;

public class FPS01OptionsMenuGUI : MonoBehaviour {

	public UIButton3D backButton;
	public UIButton3D optionsCaptionButton;
	public UIButton3D musicButton;
	public UIButton3D soundButton;
	public UIButton3D languageButton;
	public MainEngine refToMainEngine;

	/// <summary>
	/// Row index: 0 is back, 1 is music, 2 is sound and 3 is language. UpdateTextsLanguage turns
	/// this index into selectedButtonRef.
	/// </summary>
	private int selectedIndex=0;
	private int buttonsNum=4;
	private UIButton3D selectedButtonRef;
	private Vector3 lastMousePosition;
	
	public void ChangeSelectedIndex(int changeDir , int actionInt)
	{
		if(changeDir!=0) 
		{		
			// The index wraps around. From 0 with changeDir -1 the target -1 becomes 3, and from 3
			// with +1 the target 4 becomes 0.
			int targetIndex=selectedIndex + changeDir;
			if(targetIndex < 0 ) targetIndex=buttonsNum-1;
			if(targetIndex > buttonsNum-1 ) targetIndex=0;
			selectedIndex=targetIndex;
			UpdateTextsLanguage();
		}

		// Only an action value of 1 runs the selected button; any other nonzero value is ignored.
		if(actionInt!=0) {
			if(actionInt==1) ExecuteSelectedButton();
		}
	}

	private void ExecuteSelectedButton() 
	{
		if(gameObject.activeInHierarchy)
		{
			FPS01Engine.refToFPS01Engine.PlayButtonSound();
			// Calls the method named by methodToInvoke on scriptWithMethodToInvoke with zero
			// delay, so the selected row acts as if it had been clicked.
			selectedButtonRef.scriptWithMethodToInvoke.Invoke(selectedButtonRef.methodToInvoke, 0);
		}
	}

	void OnEnable()
	{
		// Each time the menu is shown, the selection goes back to the back row.
		selectedIndex=0;
		UpdateTextsLanguage();
	}

	public void UpdateTextsLanguage()
	{
		// Skipped while the menu is inactive, so selectedButtonRef keeps its previous value until
		// the menu is shown again.
		if(gameObject.activeInHierarchy==false) return;

		string backCaption="<" + FPS01Language.lgBack[FPS01Language.currentLanguage];
		string optionsCaption="**" + FPS01Language.lgOptions[FPS01Language.currentLanguage];
		string musicValue=FPS01Language.lgMusic[FPS01Language.currentLanguage];
		string soundValue=FPS01Language.lgSound[FPS01Language.currentLanguage];
		string languageValue=FPS01Language.lgLanguage[FPS01Language.currentLanguage];

		if(refToMainEngine.isMusicOn) musicValue+=" " + FPS01Language.lgON[FPS01Language.currentLanguage];
		  	else  musicValue+=" " + FPS01Language.lgOFF[FPS01Language.currentLanguage];
		if(refToMainEngine.isSoundOn) soundValue+=" " + FPS01Language.lgON[FPS01Language.currentLanguage];
			else  soundValue+=" " + FPS01Language.lgOFF[FPS01Language.currentLanguage];

		// Only language indices 0 and 1 get a code suffix; any other index leaves the label
		// without one.
		if(FPS01Language.currentLanguage==0) languageValue+=" EN";
		if(FPS01Language.currentLanguage==1) languageValue+=" PL";

		if(selectedIndex==0) 
		{
			selectedButtonRef=backButton;
			backCaption="> " + backCaption;
		}

		if(selectedIndex==1) 
		{
			selectedButtonRef=musicButton;
			musicValue="> " + musicValue;
		}

		if(selectedIndex==2) 
		{
			selectedButtonRef=soundButton;
			soundValue="> " + soundValue;
		}

		if(selectedIndex==3) 
		{
			selectedButtonRef=languageButton;
			languageValue="> " + languageValue;
		}

		backButton.GetComponent<EigButtonLabelAnimator>().AnimateButton3dLabel(backButton , backCaption , 3);
		optionsCaptionButton.GetComponent<EigButtonLabelAnimator>().AnimateButton3dLabel(optionsCaptionButton , optionsCaption , 4);
		musicButton.GetComponent<EigButtonLabelAnimator>().AnimateButton3dLabel(musicButton , musicValue , 5);
		soundButton.GetComponent<EigButtonLabelAnimator>().AnimateButton3dLabel(soundButton , soundValue , 6);
		languageButton.GetComponent<EigButtonLabelAnimator>().AnimateButton3dLabel(languageButton , languageValue , 7);

		// Tells the input engine that this options menu now receives navigation input.
		EigButtonsInput.refToInputEngine.ChangeActiveMenu(EigButtonsInput.MENU_OPTIONS);
	}

	void Start() 
	{
		backButton.AddInputDelegate(ButtonDelegate);
		musicButton.AddInputDelegate(ButtonDelegate);
		soundButton.AddInputDelegate(ButtonDelegate);
		languageButton.AddInputDelegate(ButtonDelegate);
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
			// Ignores a tap when the pointer has not moved since the last handled tap. Taps only
			// change which row is highlighted.
			if(lastMousePosition==Input.mousePosition) return;
			lastMousePosition=Input.mousePosition;
			if(ptr.targetObj==backButton) 
			{
				ChangeSelectedButton(0);
			}

			if(ptr.targetObj==musicButton) 
			{
				ChangeSelectedButton(1);			
			}

			if(ptr.targetObj==soundButton) 
			{
				ChangeSelectedButton(2);		
			}

			if(ptr.targetObj==languageButton) 
			{
				ChangeSelectedButton(3);		
			}
		}
	}

	/*-----Event functions------*/

	public void OnLanguageButtonClick()
	{
		FPS01Engine.refToFPS01Engine.PlayButtonSound();
		FPS01Engine.refToFPS01Engine.ChangeGameLanguage();
		// Redraws the labels in the new language, then saves the language index through the main
		// engine.
		UpdateTextsLanguage();
		refToMainEngine.SaveCurrentLanguageID();
	}

	public void OnMusicClick()
	{
		FPS01Engine.refToFPS01Engine.PlayButtonSound();
		// Toggles by saving the opposite of the current flag. UpdateTextsLanguage then reads the
		// flag again to show ON or OFF.
		if(refToMainEngine.isMusicOn) refToMainEngine.SaveMusicOnOff(false);
		 else refToMainEngine.SaveMusicOnOff(true);
		UpdateTextsLanguage();
	}
	
	public void OnSoundClick()
	{
		FPS01Engine.refToFPS01Engine.PlayButtonSound();
		if(refToMainEngine.isSoundOn) refToMainEngine.SaveSoundOnOff(false);
		 else refToMainEngine.SaveSoundOnOff(true);
		UpdateTextsLanguage();
	}
}
