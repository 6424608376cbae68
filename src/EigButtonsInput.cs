/*
 * Turns the Horizontal and Vertical axes, the A key and the select and quit buttons into menu
 * actions. Each action goes to whichever menu last registered itself through ChangeActiveMenu.
 * Awake stores the instance in a static field so the menus can reach it. Each Update turns the
 * start of an axis push into a step and gives it an action name. actionForCurentActiveMenu then
 * turns that name into index and select values for the active menu's ChangeSelectedIndex.
 */
using UnityEngine;
//
public class EigButtonsInput : MonoBehaviour
{
	//
	public static EigButtonsInput refToInputEngine;
	//
	//
	public FPS01TitleMenuGUI titleMenuGUI;
	public FPS01StorylineMenuGUI storylineMenuGUI;
	public FPS01SelectLevelGUI selectLevelGUI;
	public FPS01StartAreYouSure startAreYouSureGUI;
	public FPS01OptionsMenuGUI optionsMenuGUI;
	public FPS01TrophiesGUI trophiesGUI;
	//
	//
	public const int MENU_NONE = 0;
	public const int MENU_TITLE = 1;
	public const int MENU_STORYLINE = 2;
	public const int MENU_SELECT_LEVEL = 3;
	public const int MENU_YOU_SURE_START = 4;
	public const int MENU_OPTIONS = 5;
	public const int MENU_TROPHIES = 6;
	//
	private float lastHorizontal;
	/// <summary>
	/// Holds the last nonzero reading of the current push, or 0 once the axis has come back to
	/// rest. The new reading is compared with it to spot a fresh push.
	/// </summary>
	private float lastVertical;
	//
	private float tmpHorizontal;
	private float tmpVertical;
	//
	private float newHorizontal;
	/// <summary>
	/// Is 1 or -1 on the frame a push begins and 0 while it is held. The sign is flipped from the
	/// axis: a negative vertical reading gives 1, which is sent as down.
	/// </summary>
	private float newVertical;
	//
	private int currentActiveGuiMenu = MENU_NONE;
	//
	//
	public SpriteText testConsoleSpriteText;
	//
	//
	void  Awake ()
	{
		//
		refToInputEngine = this;
	}
	//
	//
	void  Update ()
	{
		//
		tmpHorizontal = Input.GetAxis("Horizontal");
			//
		tmpVertical = Input.GetAxis("Vertical");
		//
		//
		// vertical
		if(tmpVertical==0)
			{
			lastVertical = 0;
			}
			//
		if(tmpVertical<0)
			{
			// A fresh push is a reading whose sign differs from lastVertical, so going straight
			// from up to down without passing zero also counts.
			if(lastVertical>=0)
				{
				newVertical = 1;
				lastVertical = tmpVertical;
				}
				else
				{
				newVertical = 0;
				}
			}
			//
		if(tmpVertical>0)
			{
			if(lastVertical<=0)
				{
				newVertical = -1;
				lastVertical = tmpVertical;
				}
				else
				{
				newVertical = 0;
				}
			}
			//
		// horizontal
		if(tmpHorizontal==0)
			{
			lastHorizontal = 0;
			}
			//
		if(tmpHorizontal<0)
			{
			if(lastHorizontal>=0)
				{
				newHorizontal = 1;
				lastHorizontal = tmpHorizontal;
				}
				else
				{
				newHorizontal = 0;
				}
			}
			//
		if(tmpHorizontal>0)
			{
			if(lastHorizontal<=0)
				{
				newHorizontal = -1;
				lastHorizontal = tmpHorizontal;
				}
				else
				{
				newHorizontal = 0;
				}
			}
		//
		//
		// keyboard input
		if(Input.GetKeyDown(KeyCode.A))
		{
			// A is a second key for select, alongside the select button below.
			actionForCurentActiveMenu("select");
		}
		//
		// quit
		if (Input.GetButtonDown("quit"))
			{
			Application.Quit();
			}
			//
		//
		// up
		if(newVertical<0)
			{
			actionForCurentActiveMenu("up");
			}
		//
		// down
		if(newVertical>0)
			{
			actionForCurentActiveMenu("down");
			}
			//
		// left
		if(newHorizontal>0)
			{
			// Horizontal is inverted the same way: a negative axis gives newHorizontal 1, which is
			// sent as left.
			actionForCurentActiveMenu("left");
			}
		//
		// right
		if(newHorizontal<0)
			{
			actionForCurentActiveMenu("right");
			}
			//
		// select
		if (Input.GetButtonDown("select"))
			{
			actionForCurentActiveMenu("select");
			//
		}
		//
		//
	}
	//
	private void actionForCurentActiveMenu(string actionName)
	{
			//
		int changeSelectedIndex = 0;
		// select gives index change 0, direction 0 and actionInt 1, and the menus treat this as
		// running the highlighted button. An unrecognised name leaves all three at 0.
		int actionInt = 0;
		//
		int horChangeDir = 0;
		//
		//
		if(actionName=="up")
			changeSelectedIndex = -1;
		if(actionName=="down")
			changeSelectedIndex = 1;
		if(actionName=="left")
			horChangeDir = -1;
		if(actionName=="right")
			horChangeDir = 1;
		if(actionName=="select")
		{
			changeSelectedIndex = 0;
			//
			horChangeDir = 0;
			actionInt = 1;
		}
		//
		//
		#region MENU_NONE == 0
		if(currentActiveGuiMenu == MENU_NONE)
		{
			//
			return;
			//
		}
		#endregion MENU_NONE
		//
		#region MENU_TITLE == 1
		if(currentActiveGuiMenu == MENU_TITLE)
		{
			//
			titleMenuGUI.ChangeSelectedIndex(changeSelectedIndex, actionInt);
			//
		}
		#endregion MENU_TITLE
		//
		#region MENU_STORYLINE == 2
		if(currentActiveGuiMenu == MENU_STORYLINE)
		{
			//
			storylineMenuGUI.ChangeSelectedIndex(changeSelectedIndex, actionInt);
			//
		}
		#endregion MENU_STORYLINE
		//
		#region MENU_SELECT_LEVEL == 3
		if(currentActiveGuiMenu == MENU_SELECT_LEVEL)
		{
			//
			selectLevelGUI.ChangeSelectedIndex(changeSelectedIndex, actionInt, horChangeDir);
			//
		}
		#endregion MENU_SELECT_LEVEL
		//
		#region MENU_YOU_SURE_START == 4
		if(currentActiveGuiMenu == MENU_YOU_SURE_START)
		{
			//
			startAreYouSureGUI.ChangeSelectedIndex(changeSelectedIndex, actionInt, horChangeDir);
			//
		}
		#endregion MENU_YOU_SURE_START
		//
		#region MENU_OPTIONS == 5
		if(currentActiveGuiMenu == MENU_OPTIONS)
		{
			//
			optionsMenuGUI.ChangeSelectedIndex(changeSelectedIndex, actionInt);
			//
		}
		#endregion MENU_OPTIONS
		//
		#region MENU_TROPHIES == 6
		if(currentActiveGuiMenu == MENU_TROPHIES)
		{
			//
			trophiesGUI.ChangeSelectedIndex(changeSelectedIndex, actionInt, horChangeDir);
			//
		}
		#endregion MENU_TROPHIES
		//
		}
	//
	public void ChangeActiveMenu(int newActiveId)
	{
		// The title and trophies menus call this from UpdateButtons, so the last one refreshed
		// takes input. An id with no matching branch makes every action a no-op.
		currentActiveGuiMenu = newActiveId;
		//
		}
}
