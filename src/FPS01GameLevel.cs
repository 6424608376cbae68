/*
 * Holds per-level inspector settings: captions, fader colour, unlock state, respawn point, story
 * texts, key and starting auto speed.
 */
using UnityEngine;

public class FPS01GameLevel : MonoBehaviour {

	public int levelID;
	public string[] levelCaption;
	public Color levelStartFxFaderColor;
	public bool unlocked;
	public Transform playerRespawnPoint;
	public FPS01StoryInfoText[] onTurnStoryInfoTextsArray;
	public string levelKey = "m56s88";
	public float playersStartAutoSpeed = 1.5f;
	public int levelTurnsTo100 = 100;

}
