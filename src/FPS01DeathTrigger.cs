/*
 * Calls FPS01Engine.refToFPS01Engine.KillPlayer once when a Player-tagged collider enters, until
 * ResetDeathTrigger re-arms it.
 */
using UnityEngine;

public class FPS01DeathTrigger : MonoBehaviour 
{
	private bool isActive=true;
	
	void OnTriggerEnter(Collider other)
	{	
		if(isActive)
		{
			if(other.gameObject.tag=="Player")
			{
				FPS01Engine.refToFPS01Engine.KillPlayer();
				isActive=false;//dont trigger more then once

			}
		}				
	}
	
	public void ResetDeathTrigger ()
	{
		isActive=true;
	}
}
