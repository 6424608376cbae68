//
public enum Direction
{
	/// <summary>
	/// Explicit values keep casts stable: 0 is LEFT, 1 RIGHT.
	/// </summary>
	LEFT = 0,
	RIGHT = 1,
}
