//
public enum GameDifficulty
{
	/// <summary>
	/// Values rise with difficulty, so EASY &lt; MEDIUM &lt; HARD compares correctly.
	/// </summary>
	EASY = 0,
	MEDIUM = 1,
	HARD = 2,
}
