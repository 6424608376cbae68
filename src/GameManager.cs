using UnityEngine;

/// <summary>
/// The game's saved data, kept in PlayerPrefs. One instance lives in the scene, named "GameManager".
/// </summary>
public class GameManager : MonoBehaviour
{
	public GameData currentGameData;
	public AudioClip currentGameMusic;
	public bool startImmediatelly;

	public GameData getCurrentGameData()
	{
		return currentGameData;
	}

	public AudioClip getCurrentGameMusic()
	{
		return currentGameMusic;
	}

	public void setStartImmediatelly()
	{
		startImmediatelly = true;
	}

	public void saveMusicOnOff(bool setOn)
	{
		PlayerPrefs.SetInt("musicOn", setOn ? 1 : 0);
	}

	public bool getMusicOnOff()
	{
		return PlayerPrefs.GetInt("musicOn", 1) == 1;
	}

	public void saveSoundOnOff(bool setOn)
	{
		PlayerPrefs.SetInt("soundOn", setOn ? 1 : 0);
	}

	public bool getSoundOnOff()
	{
		return PlayerPrefs.GetInt("soundOn", 1) == 1;
	}

	public int getDeathsCounter()
	{
		return PlayerPrefs.GetInt("deaths", 0);
	}

	public void setDeathsCounter(int deaths)
	{
		PlayerPrefs.SetInt("deaths", deaths);
	}

	public int getStoredGameplayMinutes()
	{
		return PlayerPrefs.GetInt("gameplayMinutes", 0);
	}

	public void StoreGameplayMinutes(int minutes)
	{
		PlayerPrefs.SetInt("gameplayMinutes", minutes);
	}

	public int getLastUnlockedLevelID()
	{
		return PlayerPrefs.GetInt("lastUnlockedLevel", 0);
	}

	public void saveLastUnlockedLevelID(int levelID)
	{
		PlayerPrefs.SetInt("lastUnlockedLevel", levelID);
	}

	public int getCurrentLanguageID()
	{
		return PlayerPrefs.GetInt("language", 0);
	}

	public void saveCurrentLanguageID(int languageID)
	{
		PlayerPrefs.SetInt("language", languageID);
	}

	/// <summary>
	/// The unlock date of the trophy, or string.Empty while it is locked.
	/// </summary>
	public string GetIsTrophyUnlocked(string trophyKey)
	{
		return PlayerPrefs.GetString("trophy_" + trophyKey, string.Empty);
	}

	public void SetTrophyUnlocked(string trophyKey, string unlockedDate)
	{
		PlayerPrefs.SetString("trophy_" + trophyKey, unlockedDate);
	}

	/// <summary>
	/// 0 when the level has no record yet.
	/// </summary>
	public float GetBestResultForGameLevel(string levelKey)
	{
		return PlayerPrefs.GetFloat("best_" + levelKey, 0);
	}

	/// <summary>
	/// A best of 0 means no record yet. A new best is stored for the level, and for the global best when
	/// it is higher.
	/// </summary>
	public bool checkNewBestRecord(float result, float best, bool isTimeResult, bool lowerBetter, string levelKey)
	{
		if(best != 0 && (lowerBetter ? result >= best : result <= best))
		{
			return false;
		}
		PlayerPrefs.SetFloat("best_" + levelKey, result);
		if(result > GetGlobalBest())
		{
			PlayerPrefs.SetInt("globalBest", (int)result);
		}
		return true;
	}

	public int GetGlobalBest()
	{
		return PlayerPrefs.GetInt("globalBest", 0);
	}

	public void ClearSavedData()
	{
		PlayerPrefs.DeleteAll();
	}
}

/// <summary>
/// The game that the GameManager prefab starts.
/// </summary>
[System.Serializable]
public class GameData
{
	public GameObject gamePrefab;
}
