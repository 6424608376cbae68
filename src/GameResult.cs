//
public enum GameResult
{
	/// <summary>
	/// PLAYING is 0, so a default GameResult means still playing.
	/// </summary>
	PLAYING = 0,
	LOST = 1,
	WIN = 2,
}
