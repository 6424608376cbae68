/*
 * Pairs a position and an orientation into one value type.
 */
using UnityEngine;
//
public struct OVRPose
{
	public Vector3 position;
	public Quaternion orientation;
}
