/*
 * Each frame copies the chosen local Euler axes from rotationTarget onto this object and keeps its
 * own value on any axis whose flag is false. Because Euler axes are not independent, a partial
 * copy can give a rotation unlike either object's.
 */
using UnityEngine;
//
public class FPS01MakeSameRotation : MonoBehaviour
{
	//
	public Transform rotationTarget;
	//
	public bool rotX = true;
	public bool rotY = true;
	public bool rotZ = true;
	//
	//
	// Use this for initialization
	void Start ()
	{
		//
	}
	
	// Update is called once per frame
	void Update ()
	{
		//
		//
		float xRot = transform.localEulerAngles.x;
		float yRot = transform.localEulerAngles.y;
		float zRot = transform.localEulerAngles.z;
		//
		if(rotX)
			xRot = rotationTarget.localEulerAngles.x;
		//
		if(rotY)
			yRot = rotationTarget.localEulerAngles.y;
		//
		if(rotZ)
			zRot = rotationTarget.localEulerAngles.z;
		//
		transform.localEulerAngles = new Vector3(xRot, yRot, zRot);
		//
	}
}
