using UnityEngine;

/// <summary>
/// Base for the player of a minigame.
/// </summary>
public class GamePlayer : MonoBehaviour
{
	protected virtual void handleDied()
	{
	}
}
