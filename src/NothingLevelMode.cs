//
public enum NothingLevelMode
{
	/// <summary>
	/// STORYLINE is 0, so it is the default level mode.
	/// </summary>
	STORYLINE = 0,
	ENDLESS = 1,
}
