/*
 * Extends GamePlayer to control the attached FPS controller. The player starts stopped,
 * RunPlayerMovement makes the rigidbody non-kinematic and releases it, and the speed methods
 * change autoMoveSpeed.
 */
using UnityEngine;

public class FPS01Player : GamePlayer {

	public FPS01FPSControllerScript fpsControllerScript;
	public float speedUpValue = 0.1f;
	public float autoSpeedMax = 3.0f;
	public float speedUpValueMax = 0.01f;

	void Start()
	{
		fpsControllerScript.isStoped = true;
	}

	public void RunPlayerMovement()
	{
		GetComponent<Rigidbody>().isKinematic = false;
		fpsControllerScript.isStoped = false;
	}

	public void SpeedUpPlayer()
	{
		// Large steps apply below autoSpeedMax and small steps above it. With the defaults, 2.95
		// becomes 3.05, and each later call adds 0.01.
		if( fpsControllerScript.autoMoveSpeed < autoSpeedMax )
			fpsControllerScript.autoMoveSpeed += speedUpValue;
		else
			fpsControllerScript.autoMoveSpeed += speedUpValueMax;
	}

	public void ChangePlayersAutoSpeed( float changeValue )
	{
		fpsControllerScript.autoMoveSpeed += changeValue;
	}

	public void SetPlayersAutoSpeed( float autoSpeedValue )
	{
		fpsControllerScript.autoMoveSpeed = autoSpeedValue;
	}

	protected override void handleDied()
	{
		base.handleDied();
	}

}
