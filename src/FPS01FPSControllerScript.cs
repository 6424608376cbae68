/*
 * Drives a rigidbody capsule along its own local Z axis each physics step. The target speed comes
 * from the Vertical input axis, or from a fixed auto speed when autoMove is set, and is zero while
 * isStoped is set. Awake turns off built-in gravity, so a manual downward force is applied every
 * step. A jump sets the vertical speed directly when a short downward raycast finds ground.
 */
using UnityEngine;

[RequireComponent(typeof(Rigidbody))]
[RequireComponent(typeof(CapsuleCollider))]

public class FPS01FPSControllerScript : MonoBehaviour 
{
	private float distToGround;
	public float speed = 10.0f;
	public float gravity = 10.0f;
	public float maxVelocityChange = 10.0f;
	public bool canJump = true;
	public float jumpHeight = 2.0f;
	public bool autoMove = true;
	public float autoMoveSpeed = 0.8f;
	public bool isStoped = true;

	private void Awake () {
		GetComponent<Rigidbody>().freezeRotation = true;
		GetComponent<Rigidbody>().useGravity = false;

		// Half the collider's height, so a ray cast down from the centre just reaches the bottom;
		// IsGrounded adds 0.1 of slack.
		distToGround = GetComponent<Collider>().bounds.extents.y;
	}

	private void FixedUpdate () 
	{
		Vector3 targetVelocity;

		if(!autoMove)
			targetVelocity = new Vector3( 0, 0, Input.GetAxis("Vertical") );
		else
			targetVelocity = new Vector3( 0, 0, autoMoveSpeed );


		if(isStoped)
			targetVelocity = new Vector3( 0, 0, 0 );

		targetVelocity = transform.TransformDirection(targetVelocity);
		targetVelocity *= speed;

		// Apply a force that attempts to reach our target velocity
		Vector3 velocity = GetComponent<Rigidbody>().velocity;
		// Example: target z = 0.8 * 10 = 8 with current z = 0 gives a change of 8, inside the ±10
		// clamp. Y is zeroed so that only gravity and jumps set vertical motion.
		Vector3 velocityChange = (targetVelocity - velocity);
		velocityChange.x = Mathf.Clamp(velocityChange.x, -maxVelocityChange, maxVelocityChange);
		velocityChange.z = Mathf.Clamp(velocityChange.z, -maxVelocityChange, maxVelocityChange);
		velocityChange.y = 0;
		GetComponent<Rigidbody>().AddForce(velocityChange, ForceMode.VelocityChange);

		// Jump
		if (canJump && Input.GetButton("Jump") && IsGrounded())
			GetComponent<Rigidbody>().velocity = new Vector3(velocity.x, CalculateJumpVerticalSpeed(), velocity.z);


		// We apply gravity manually for more tuning control
		ApplyGravity ();
	}

	private float CalculateJumpVerticalSpeed () {
		// From v = sqrt(2gh), so jumpHeight 2 and gravity 10 give sqrt(40), about 6.32.
		return Mathf.Sqrt(2 * jumpHeight * gravity);
	}

	public bool IsGrounded()
	{
		return Physics.Raycast( transform.position, -Vector3.up, distToGround + 0.1f );
	}

	private void ApplyGravity () {
		// Multiplying by mass makes the acceleration equal gravity for any body mass.
		GetComponent<Rigidbody>().AddForce(new Vector3 (0, -gravity * GetComponent<Rigidbody>().mass, 0));
	}
}
