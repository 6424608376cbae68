using System;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// Starts the example's scene as `dotnet run --project example` does and types commands into it.
/// </summary>
public abstract class SceneTest : IDisposable
{
	protected SceneTest()
	{
		PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "playerprefs-tests.txt");
		PlayerPrefs.DeleteAll();
		Host.exceptions.Clear();
		Time.timeScale = 1;
		Cursor.visible = true;
		Input.axes.Clear();
		Input.heldButtons.Clear();
		Input.heldKeys.Clear();
		Input.mouseButtonHeld = false;
		Input.multiTouchEnabled = false;
		Input.touches = new Touch[0];
		SteamPlatform.unlockedAchievements.Clear();
		SteamPlatform.bestUploadedScore = 0;
		SteamPlatform.lastOverlay = null;
	}

	public void Dispose()
	{
		Assert.Empty(Host.exceptions);
	}

	protected static void Start(params string[] switches)
	{
		Commands.Start(switches);
	}

	protected static string Run(params string[] lines)
	{
		string output = string.Empty;
		foreach(string line in lines)
			output += Commands.Run(line);
		return output;
	}

	protected static string Show()
	{
		return Commands.Run("show");
	}

	protected static FPS01Engine Engine { get { return FPS01Engine.refToFPS01Engine; } }

	protected static Vector3 PlayerPosition { get { return Engine.fpsPlayer.transform.position; } }

	protected static float Heading { get { return Engine.fpsPlayer.transform.eulerAngles.y; } }

	/// <summary>
	/// Frames of 1/60 s until the condition holds; fails after the given seconds.
	/// </summary>
	protected static void RunUntil(Func<bool> condition, float seconds = 20)
	{
		for(int frame = 0; !condition(); frame++)
		{
			Assert.True(frame < seconds * 60, "condition not met in time");
			Host.Frame(1f / 60);
		}
	}

	/// <summary>
	/// The first level from the endless menu, as a user starts it.
	/// </summary>
	protected static void PlayFirstLevel(params string[] switches)
	{
		Start(switches);
		Run("wait 2", "tap titleEndless", "wait 0.5", "tap endlessPlay", "wait 0.1");
	}
}
