using UnityEngine;

/// <summary>
/// One source of turn input; SimpleGameEngine ORs the answers of all its handlers.
/// </summary>
public abstract class InputHandler : MonoBehaviour
{
	public abstract bool directionHold(Direction dir);

	public abstract bool directionPressed(Direction dir);

	public abstract bool directionReleased(Direction dir);

	public abstract bool shootHold();
}
