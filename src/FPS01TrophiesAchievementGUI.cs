/*
 * Represents one trophy entry. CheckIfTrophyIsUnlocked asks the main engine for the unlock text,
 * treats an empty result as locked and tints the small and big images to match. OnTrophyClick
 * writes the localized name, the instruction and either the achieved text or a not-achieved note
 * into FPS01TrophiesGUI. It then calls ShowTrophiesDetails, which hides every image in its
 * big-image list, and only after that re-enables this entry's first big image.
 */
using UnityEngine;
//
public class FPS01TrophiesAchievementGUI : MonoBehaviour
{
	//
	public FPS01TrophiesGUI trophiesGuiScript;
	//
	public int trophyValue;
	public string trophyKey = "tr0";
	//
	public string trophySocialID; // for iphone and android
	public string trophyGooglePlayID; // for android
	//
	public string[] trophyName;
	/// <summary>
	/// Both arrays are indexed by FPS01Language.currentLanguage, so each needs one entry per
	/// language.
	/// </summary>
	public string[] trophyInstruction;
	//
	public Color lockedColor;
	public Color unlockedColor;
	//
	private string unlockmentString = string.Empty; // time, level, or other data, that unlocked the trophy
	//
	//
	public bool isUnlocked;
	//
	//
	public PackedSprite[] smallTrophyImages;
	public PackedSprite[] bigTrophyImages;
	//
	//
	//
	public bool CheckIfTrophyIsUnlocked()
	{
		//
		string unlockmentString = trophiesGuiScript.refToMainEngine.CheckIfTrophyWasUnlocked(this);
		//
		if(unlockmentString!=string.Empty)
		{
			isUnlocked = true;
			// Stored for OnTrophyClick. A locked result leaves the previous text in place, but
			// that text is shown only when unlocked.
			this.unlockmentString = unlockmentString;
		}
		else
		{
			isUnlocked = false;
		}
		//
		SetImagesColors();
		//
		return isUnlocked;
	}
	//
	//
	private void SetImagesColors()
	{
		//
		int i = 0;
		//
		if(isUnlocked)
		{
			//
			for(i=0; i<smallTrophyImages.Length; i++)
			{
				smallTrophyImages[i].Color = unlockedColor;
			}
			//
			for(i=0; i<bigTrophyImages.Length; i++)
			{
				bigTrophyImages[i].Color = unlockedColor;
			}
			//
		}
		else
		{
			//
			for(i=0; i<smallTrophyImages.Length; i++)
			{
				smallTrophyImages[i].Color = lockedColor;
			}
			//
			for(i=0; i<bigTrophyImages.Length; i++)
			{
				bigTrophyImages[i].Color = lockedColor;
			}
			//
		}
		//
		}
	//
	//
	public void OnTrophyClick()
	{
		//
		// set trophy details gui here
		trophiesGuiScript.trophyDeatilsNameString = trophyName[FPS01Language.currentLanguage];
		//
		trophiesGuiScript.trophyDetailsInstructionString = trophyInstruction[FPS01Language.currentLanguage];
		//
		if(isUnlocked)
			trophiesGuiScript.trophyDetailsInstructionString += "\n"+FPS01Language.lgAchieved[FPS01Language.currentLanguage]+"\n"+unlockmentString;
		else
			trophiesGuiScript.trophyDetailsInstructionString += "\n\n"+FPS01Language.lgNotAchievedYet[FPS01Language.currentLanguage];
		//
		SetImagesColors();
		//
		trophiesGuiScript.ShowTrophiesDetails();
		//
		// show enter animation just for the first big image
		bigTrophyImages[0].gameObject.SetActive(true);
		//
	}

}
