/*
 * Turns a trigger collider into a scripted event. When the Player-tagged object enters, it shows
 * and hides listed objects. It also calls the shared FPS01Engine instance to change the fader,
 * score or player speed, play a sound, advance the story level or save a checkpoint. A
 * storyline-only trigger deactivates itself in other modes, and a trigger can wait for a minimum
 * turn number. An optional model spins each frame while the trigger is active.
 */
using UnityEngine;

public class FPS01ObjectTrigger : MonoBehaviour {

	public bool isInStorylineMode;
	public bool isStorylineNextLevelTrigger;
	public bool isPositionSaveCheckpoint;
	public int minTurnNum;
	public GameObject[] gameObjectsToShow;
	public GameObject[] gameObjectsToHide;
	public bool deactivateAfterTrigger = true;

	public bool rotateObject;
	public float rotateX;
	public float rotateY;
	public float rotateZ;
	public Transform modelToRotate;
	
	public bool changeFXFader;
	public int changeScoreOnTrigger;
	public float changePlayerAutoSpeed;
	
	public bool showStoryInfoText;
	public FPS01StoryInfoText storyInfoText;

	public bool playTriggerSoundOnAction;
	public AudioClip triggerAudioClip;

	private Vector3 rotationVector;
	private bool isObjectActive = true;

	// Use this for initialization
	void Start () 
	{
		isObjectActive = true;
		// Read once here, so changing rotateX/Y/Z after Start does not change the spin.
		rotationVector = new Vector3( rotateX, rotateY, rotateZ );
	}

	void OnEnable()
	{
		isObjectActive = true;
	}

	void OnTriggerEnter ( Collider other )
	{
		// This runs before the turn and tag checks, so any collider entering a storyline-only
		// trigger outside STORYLINE mode deactivates it.
		if( isInStorylineMode && ( FPS01Engine.refToFPS01Engine.currentLevelMode != NothingLevelMode.STORYLINE ) )
		{
			this.gameObject.SetActive( false );
			return;
		}

		// Below the minimum turn the trigger stays armed and can fire on a later entry.
		if( minTurnNum > FPS01Engine.refToFPS01Engine.GetTurnNumber() )
			return;

		if( isObjectActive && other.gameObject.tag == "Player" )
		{
			if( isInStorylineMode && this.showStoryInfoText )
				FPS01Engine.refToFPS01Engine.ShowStoryInfoText( storyInfoText );

			TriggerAction();
		}
	}

	// Update is called once per frame
	void Update () 
	{
		if( !isObjectActive )
			return;

		if( rotateObject )
			modelToRotate.Rotate( rotationVector * Time.deltaTime, Space.World );
	}

	/// <summary>
	/// Public, so it can fire the effects without a collision. Show runs before hide, so an object
	/// in both lists ends up hidden.
	/// </summary>
	public void TriggerAction()
	{
		int t = 0;

		for( t = 0 ; t < gameObjectsToShow.Length ; t++ )
			gameObjectsToShow[ t ].SetActive( true );

		for( t = 0 ; t < gameObjectsToHide.Length ; t++ )
			gameObjectsToHide[ t ].SetActive( false );

		if( changeFXFader )
			FPS01Engine.refToFPS01Engine.ChangeFxFaderColor();

		if( changeScoreOnTrigger != 0 )
			FPS01Engine.refToFPS01Engine.AddScoreFromTrigger( changeScoreOnTrigger );

		if( changePlayerAutoSpeed != 0 )
			FPS01Engine.refToFPS01Engine.ChangePlayersAutoSpeed( changePlayerAutoSpeed );

		if( playTriggerSoundOnAction && triggerAudioClip != null && FPS01Engine.refToFPS01Engine.IsSoundOn() )
			FPS01Engine.refToFPS01Engine.PlayCollectableSound( triggerAudioClip );

		if( isStorylineNextLevelTrigger )
			FPS01Engine.refToFPS01Engine.StoryModeNextLevel();

		if( isPositionSaveCheckpoint )
			FPS01Engine.refToFPS01Engine.SaveCheckpointData();

		// OnEnable sets isObjectActive back to true, so the trigger can fire again once the object
		// is reactivated.
		if( deactivateAfterTrigger )
		{
			this.gameObject.SetActive( false );
			isObjectActive = false;
		}
	}
}
