using UnityEngine;

public class FPS01RoateToCameraScript : MonoBehaviour {

	public bool useSelfXRotation;
	private GameObject target;
	
	// Use this for initialization
	void Awake () 
	{
		target = GameObject.FindWithTag("Player");
	}
	
	void Start () 
	{
	
	}
	//Rotate every frame so it keeps looking at the target 
	void LateUpdate() {

		// Retries the lookup each frame until a Player-tagged object exists; rotation starts on
		// the following frame.
		if( target == null )
		{
			target = GameObject.FindWithTag("Player");
			return;
		}
		
		// Keeping its own height makes the object turn only around the vertical axis.
		if( useSelfXRotation )
			transform.LookAt( new Vector3( target.transform.position.x, transform.position.y, target.transform.position.z ) );
		else
			transform.LookAt( new Vector3( target.transform.position.x, target.transform.position.y, target.transform.position.z ) );
	}

}
