//
public enum MiniGameState
{
	/// <summary>
	/// Zero is WAITING_FOR_START, the default for an unassigned state.
	/// </summary>
	WAITING_FOR_START = 0,
	PLAYING = 1,
	DIED = 2,
	FINISHED = 3,
}
