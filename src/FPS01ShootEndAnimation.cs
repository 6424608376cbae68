/*
 * Loops a shoot effect while enabled. The objects stay hidden for 5 seconds, then show for 1
 * second with an optional sound, repeating through chained Invoke calls.
 */
using UnityEngine;

public class FPS01ShootEndAnimation : MonoBehaviour {

	public GameObject[] shootObjectsArray;
	public AudioClip shootAudioClip;

	void OnEnable()
	{
		ChangeObjectsVis( false );
		// Cancelling both pending calls first stops re-enabling from starting a second,
		// overlapping cycle.
		CancelInvoke( "HideShoot" );
		CancelInvoke( "ShowShoot" );
		Invoke( "ShowShoot", 5.0f );
	}

	void ShowShoot()
	{
		CancelInvoke( "HideShoot" );
		ChangeObjectsVis( true );
		Invoke( "HideShoot", 1.0f );

		if( shootAudioClip != null && FPS01Engine.refToFPS01Engine.IsSoundOn() )
			FPS01Engine.refToFPS01Engine.PlayCollectableSound( shootAudioClip );
	}

	void HideShoot()
	{
		ChangeObjectsVis( false );
		Invoke( "ShowShoot", 5.0f );
	}

	void ChangeObjectsVis( bool newVis )
	{
		for( int i = 0  ; i < shootObjectsArray.Length ; i++ )
			shootObjectsArray[ i ].SetActive( newVis );
	}
}
