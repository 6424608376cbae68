/*
 * Turns this object toward the Player-tagged object on a timer instead of every frame, starting at
 * once and then every intervalTime seconds.
 */
using UnityEngine;

public class FPS01RoateToIntervalScript : MonoBehaviour {

	public bool useSelfXRotation;
	public float intervalTime = 0.5f; 
	private GameObject target;
	
	// Use this for initialization
	void Awake () 
	{
		target = GameObject.FindWithTag("Player");

		// intervalTime is read only here, so later changes do not change the rate.
		InvokeRepeating( "RotateToCamera", 0, intervalTime );
	}

	void RotateToCamera()
	{
		if( !this.gameObject.activeInHierarchy )
			return;

		if( target == null )
		{
			target = GameObject.FindWithTag("Player");
			return;
		}
		
		// With useSelfXRotation, the look point keeps this object's own height, so it turns only
		// about the vertical axis.
		if( useSelfXRotation )
			transform.LookAt( new Vector3( target.transform.position.x, transform.position.y, target.transform.position.z ) );
		else
			transform.LookAt( new Vector3( target.transform.position.x, target.transform.position.y, target.transform.position.z ) );
	}
}
