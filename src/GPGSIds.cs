//
public static class GPGSIds
{
	/// <summary>
	/// Twelve achievement ids and one leaderboard id, held as string constants. Const values are
	/// compiled into each caller, so changing one means rebuilding its callers.
	/// </summary>
	public const string achievement_politician = "YOUR_ACHIEVEMENT_POLITICIAN_ID";
	public const string achievement_dark_forest = "YOUR_ACHIEVEMENT_DARK_FOREST_ID";
	public const string achievement_soldier = "YOUR_ACHIEVEMENT_SOLDIER_ID";
	public const string achievement_factory = "YOUR_ACHIEVEMENT_FACTORY_ID";
	/// <summary>
	/// The only leaderboard entry among the achievement constants.
	/// </summary>
	public const string leaderboard_no_thing_best_score = "YOUR_LEADERBOARD_BEST_SCORE_ID";
	public const string achievement_the_small_one = "YOUR_ACHIEVEMENT_THE_SMALL_ONE_ID";
	public const string achievement_gambler = "YOUR_ACHIEVEMENT_GAMBLER_ID";
	public const string achievement_television = "YOUR_ACHIEVEMENT_TELEVISION_ID";
	public const string achievement_queen = "YOUR_ACHIEVEMENT_QUEEN_ID";
	public const string achievement_palace = "YOUR_ACHIEVEMENT_PALACE_ID";
	public const string achievement_best_friend = "YOUR_ACHIEVEMENT_BEST_FRIEND_ID";
	public const string achievement_actress = "YOUR_ACHIEVEMENT_ACTRESS_ID";
	public const string achievement_polon = "YOUR_ACHIEVEMENT_POLON_ID";
}
