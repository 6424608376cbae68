/*
 * Runs the trophies screen, which has a main view with statistics and a trophy count and a details
 * view for one trophy. OnEnable first asks every trophy entry for its unlock state and counts the
 * unlocked ones. UpdateButtons then animates the labels of whichever view is active and claims
 * input as MENU_TROPHIES. A trophy entry fills the two details strings and calls
 * ShowTrophiesDetails, and BackFromTrophiesDetails returns to the main view. selectedButtonRef is
 * only ever set to one of the two back buttons.
 */
using UnityEngine;
//
public class FPS01TrophiesGUI : MonoBehaviour
{
	public UIButton3D backButton;
	public UIButton3D trophiesModeTitle;
	public UIButton3D statisticsModeTitle;
	public UIButton3D statisticsText;
	public UIButton3D separatorButton;
	public UIButton3D onlineLeaderboardsButton;
	public UIButton3D onlineAchievementsButton;
	//
	public UIButton3D detailsSeparatorButton;
	public UIButton3D detailsBack;
	public UIButton3D detailsTrophyName;
	public UIButton3D detailsInstruction;
	//
	public UIPanel titleScreenPanel;
	//
	int selectedIndex = 0;
	/// <summary>
	/// Keyboard steps wrap over 4 indices, so up from 0 gives 3. Only index 0 marks and selects the
	/// back button. At 1–3 the "&gt; " marker disappears and selectedButtonRef keeps its previous
	/// value.
	/// </summary>
	int buttonsNum = 4;
	UIButton3D selectedButtonRef;
	//
	public string trophyDeatilsNameString = "test trophy name";
	public string trophyDetailsInstructionString = "test instruction";
	//
	Vector3 lastMousePosition;
	//
	public GameObject trophiesMainViewGameObject;
	public GameObject trophiesDetailsViewGameObject;
	//
	public GameObject[] thropiesBigImagesArray;
	//
	//
	//
	public FPS01TrophiesAchievementGUI[] trophiesObjectsArray;
	//
	public MainEngine refToMainEngine;
	//
	int unlockedTrophiesNum;
	//
	//
	//
	public void ChangeSelectedIndex(int changeDir, int actionInt, int horChangeDir)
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
		if(horChangeDir!=0)
		{
			//
		}
		//
	}
	//
	//
	private void CountUnlockedTrophies()
	{
		//
		unlockedTrophiesNum = 0;
		//
		for(int i=0; i<trophiesObjectsArray.Length; i++)
		{
			//
			if(trophiesObjectsArray[i].CheckIfTrophyIsUnlocked())
			{
				// CheckIfTrophyIsUnlocked also recolours each trophy's images, so this loop
				// refreshes the images as it counts.
				unlockedTrophiesNum++;
			}
			//
		}
		//
		}
	//
	//
	//
	private void ExecuteSelectedButton()
	{
		// Select is ignored while this object is inactive. UpdateButtons must already have set
		// selectedButtonRef.
		if(gameObject.activeInHierarchy)
		{
			//
			FPS01Engine.refToFPS01Engine.PlayButtonSound();
			//
			selectedButtonRef.scriptWithMethodToInvoke.Invoke(selectedButtonRef.methodToInvoke, 0);
			//
		}
	}
	//
	//
	void OnEnable()
	{
		//
		CountUnlockedTrophies(); // count trophies
		//
		UpdateButtons();
	}
	//
	//
	public void UpdateButtons()
	{
		//
		if(trophiesMainViewGameObject.activeInHierarchy)
		{
			//
			string backButtonString = string.Empty;
			// "**" marks the two section titles. The trophy title shows the unlocked count over a
			// fixed 12, for example "[5/12]".
			string statisticsTitleString = "**"+FPS01Language.lgStatistics[FPS01Language.currentLanguage];
			string separatorString = "* * * * * * * * *";
			string trophiesTextString = "**"+FPS01Language.lgTrophies[FPS01Language.currentLanguage]+" ["+unlockedTrophiesNum+"/"+12+"]";
			// Builds three lines, each after its localized label: deaths, play time in minutes and
			// global best.
			string statisticsTextString = "- "+FPS01Language.lgDeaths[FPS01Language.currentLanguage]+" "+FPS01Engine.refToFPS01Engine.GetMainEngine().GetDeathsCounter()+
				"\n- "+FPS01Language.lgTime[FPS01Language.currentLanguage]+" "+FPS01Engine.refToFPS01Engine.GetGameplayMinutes()+" min"+
					"\n- "+FPS01Language.lgBest[FPS01Language.currentLanguage]+" "+FPS01Engine.refToFPS01Engine.GetMainEngine().GetGlobalBest();
			//
			//
			//
			string onlineLeaderboardsString = FPS01Language.lgOnlineLeaderboards[FPS01Language.currentLanguage];
			string onlineAchievementssString = FPS01Language.lgOnlineAchievements[FPS01Language.currentLanguage];
			//
			//
			// back
			backButtonString = "<"+FPS01Language.lgBack[FPS01Language.currentLanguage];
			//
			if(selectedIndex==0)
			{
				selectedButtonRef = backButton;
				backButtonString = "> "+backButtonString;
			}
			//
			//
			//
			// animate
			{
				// The counts stagger when labels settle, from 0.3 s for the statistics to 0.7 s
				// for the online labels.
				statisticsModeTitle.GetComponent<EigButtonLabelAnimator>().AnimateButton3dLabel(statisticsModeTitle, statisticsTitleString, 3);
				statisticsText.GetComponent<EigButtonLabelAnimator>().AnimateButton3dLabel(statisticsText, statisticsTextString, 3);
				separatorButton.GetComponent<EigButtonLabelAnimator>().AnimateButton3dLabel(separatorButton, separatorString, 4);
				trophiesModeTitle.GetComponent<EigButtonLabelAnimator>().AnimateButton3dLabel(trophiesModeTitle, trophiesTextString, 5);
				onlineLeaderboardsButton.GetComponent<EigButtonLabelAnimator>().AnimateButton3dLabel(onlineLeaderboardsButton, onlineLeaderboardsString, 7);
				onlineAchievementsButton.GetComponent<EigButtonLabelAnimator>().AnimateButton3dLabel(onlineAchievementsButton, onlineAchievementssString, 7);
				backButton.GetComponent<EigButtonLabelAnimator>().AnimateButton3dLabel(backButton, backButtonString, 6);
			}
		}
		//
		// check details
		if(trophiesDetailsViewGameObject.activeInHierarchy)
		{
			//
			//
			string separatorString = "* * * * * * * * *";
			// The details view has a single button, so selection is fixed to detailsBack whatever
			// selectedIndex holds.
			string backButtonString = "<"+FPS01Language.lgBack[FPS01Language.currentLanguage];
			//
			selectedButtonRef = detailsBack;
			//
			// animate
			{
				detailsSeparatorButton.GetComponent<EigButtonLabelAnimator>().AnimateButton3dLabel(detailsSeparatorButton, separatorString, 4);
				detailsBack.GetComponent<EigButtonLabelAnimator>().AnimateButton3dLabel(detailsBack, backButtonString, 6);
				detailsTrophyName.GetComponent<EigButtonLabelAnimator>().AnimateButton3dLabel(detailsTrophyName, trophyDeatilsNameString, 7);
				// The instruction has the largest count, 8, so it settles last, at about 0.8 s.
				detailsInstruction.GetComponent<EigButtonLabelAnimator>().AnimateButton3dLabel(detailsInstruction, trophyDetailsInstructionString, 8);
			}
			//
			//
			}
		//
		// tell EigButtonsInput that this is active menu
		EigButtonsInput.refToInputEngine.ChangeActiveMenu(EigButtonsInput.MENU_TROPHIES);
	}
	//
	//
	public void ShowTrophesGUI()
	{
		//
		titleScreenPanel.gameObject.SetActive(false);
		// Only hides the title panel and the details view; the main view keeps whatever active
		// state it had.
		trophiesDetailsViewGameObject.SetActive(false);
		//
		}
	//
	//
	public void HideTrophiesGUI()
	{
		//
		titleScreenPanel.gameObject.SetActive(true);
		//
		}
	//
	void Start()
	{
		// Only the two back buttons get hover handling.
		backButton.AddInputDelegate(ButtonDelegate);
		detailsBack.AddInputDelegate(ButtonDelegate);
	}
	//
	private void ChangeSelectedButton(int buttonIndex)
	{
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
		// Acts only on MOVE events where the mouse really moved. Hovering the main back button
		// selects index 0, and detailsBack has no branch here.
		if(ptr.evt == POINTER_INFO.INPUT_EVENT.MOVE)
		{
			//
			if(lastMousePosition==Input.mousePosition)
				return;
			//
			lastMousePosition = Input.mousePosition;
			//
			if(ptr.targetObj == backButton)
			{
				ChangeSelectedButton(0);
			}
			//
		}
		//
	}
	//
	//
	public void ShowTrophiesDetails()
	{
		//
		FPS01Engine.refToFPS01Engine.PlayButtonSound();
		//
		trophiesMainViewGameObject.SetActive(false);
		// The details view must be active before UpdateButtons runs, because UpdateButtons chooses
		// the view to animate by activeInHierarchy.
		trophiesDetailsViewGameObject.SetActive(true);
		//
		HideAllBigTrophyImages();
		//
		UpdateButtons();
		//
		}
	//
	private void HideAllBigTrophyImages()
	{
		//
		for(int i=0; i<thropiesBigImagesArray.Length; i++)
		{
			// OnTrophyClick re-enables its own first big image after ShowTrophiesDetails returns.
			thropiesBigImagesArray[i].SetActive(false);
		}
		//
		}
	//
	//
	public void BackFromTrophiesDetails()
	{
		//
		FPS01Engine.refToFPS01Engine.PlayButtonSound();
		//
		trophiesMainViewGameObject.SetActive(true);
		// Mirrors ShowTrophiesDetails and leaves selectedIndex as it was.
		trophiesDetailsViewGameObject.SetActive(false);
		//
		UpdateButtons();
		//
		//
		}
	//
}
