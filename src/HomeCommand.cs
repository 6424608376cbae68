//
public enum HomeCommand
{
	/// <summary>
	/// None is -1 and NewGame is 0, so default(HomeCommand) is NewGame.
	/// </summary>
	None = -1,
	NewGame = 0,
	Continue = 1,
	Quit = 2,
}
