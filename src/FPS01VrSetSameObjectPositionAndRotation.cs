using UnityEngine;
//
public class FPS01VrSetSameObjectPositionAndRotation : MonoBehaviour
{
	//
	public Transform targetTransform;
	//
	// Use this for initialization
	void Start()
	{
		//
	}
	
	// Update is called once per frame
	void Update()
	{
		//
		transform.position = targetTransform.position;
		// World-space copy, so it matches the target whatever the parent of either object.
		transform.eulerAngles = targetTransform.eulerAngles;
		//
	}
	//
}
