/*
 * Checks how GameManager keeps records in PlayerPrefs: a best result per level, a global best over
 * all levels, and the counters, flags and trophy times that ClearSavedData wipes. Parallel test
 * runs are turned off for the whole assembly because PlayerPrefs, Input and the host are static
 * state that every test shares.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameManagerTests
{
	static GameManager NewGameManager()
	{
		// Clearing first keeps values from an earlier test from counting as a stored best.
		PlayerPrefs.DeleteAll();
		return new GameObject("GameManager").AddComponent<GameManager>();
	}

	[Fact]
	public void BestRecordIsStoredWhenThereIsNoneYet()
	{
		GameManager gameManager = NewGameManager();
		Assert.True(gameManager.checkNewBestRecord(7, 0, false, false, "level0"));
		Assert.Equal(7, gameManager.GetBestResultForGameLevel("level0"));
		Assert.Equal(0, gameManager.GetBestResultForGameLevel("level1"));
	}

	[Fact]
	public void HigherResultBeatsTheBestWhenHigherIsBetter()
	{
		GameManager gameManager = NewGameManager();
		gameManager.checkNewBestRecord(7, 0, false, false, "level0");
		// A result equal to the stored best is not a record: with 7 stored, both 7 and 3 return
		// false.
		Assert.False(gameManager.checkNewBestRecord(7, 7, false, false, "level0"));
		Assert.False(gameManager.checkNewBestRecord(3, 7, false, false, "level0"));
		Assert.Equal(7, gameManager.GetBestResultForGameLevel("level0"));
		Assert.True(gameManager.checkNewBestRecord(9, 7, false, false, "level0"));
		Assert.Equal(9, gameManager.GetBestResultForGameLevel("level0"));
	}

	[Fact]
	public void LowerResultBeatsTheBestWhenLowerIsBetter()
	{
		GameManager gameManager = NewGameManager();
		// With both flags true, lower wins: 12.25 under 20.5 is a record, and 25 is not.
		gameManager.checkNewBestRecord(20.5f, 0, true, true, "level0");
		Assert.False(gameManager.checkNewBestRecord(25, 20.5f, true, true, "level0"));
		Assert.True(gameManager.checkNewBestRecord(12.25f, 20.5f, true, true, "level0"));
		Assert.Equal(12.25f, gameManager.GetBestResultForGameLevel("level0"));
	}

	[Fact]
	public void GlobalBestIsTheHighestStoredOnAnyLevel()
	{
		GameManager gameManager = NewGameManager();
		gameManager.checkNewBestRecord(12, 0, false, false, "level0");
		gameManager.checkNewBestRecord(4, 0, false, false, "level1");
		// Level0 holds 12 and level1 holds 4, so the global best is 12; raising level1 to 15 makes
		// it 15.
		Assert.Equal(12, gameManager.GetGlobalBest());
		gameManager.checkNewBestRecord(15, 4, false, false, "level1");
		Assert.Equal(15, gameManager.GetGlobalBest());
	}

	[Fact]
	public void ClearSavedDataForgetsEverything()
	{
		GameManager gameManager = NewGameManager();
		gameManager.saveMusicOnOff(false);
		gameManager.setDeathsCounter(3);
		gameManager.saveLastUnlockedLevelID(1);
		gameManager.SetTrophyUnlocked("tr0", "2026:1:1:0:0");
		gameManager.checkNewBestRecord(12, 0, false, false, "level0");
		gameManager.ClearSavedData();
		// Music reads as on after clearing, while the other values fall back to zero or empty.
		Assert.True(gameManager.getMusicOnOff());
		Assert.Equal(0, gameManager.getDeathsCounter());
		Assert.Equal(0, gameManager.getLastUnlockedLevelID());
		Assert.Equal(string.Empty, gameManager.GetIsTrophyUnlocked("tr0"));
		Assert.Equal(0, gameManager.GetBestResultForGameLevel("level0"));
		Assert.Equal(0, gameManager.GetGlobalBest());
	}
}
