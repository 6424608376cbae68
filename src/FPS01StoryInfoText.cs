/*
 * Stores story text, audio clips and timing values; it has no behaviour of its own.
 */
using UnityEngine;

public class FPS01StoryInfoText : MonoBehaviour
{

	public string[] storyText;
	public AudioClip[] storyAudio;
	public int  turnNumShow;
	public float  hideTime=2.0f;
	public float  turnShowDelay=0.1f;
}
