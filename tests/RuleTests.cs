/*
 * Pins down the input and game rules that the journeys rely on, using the same scene helpers and
 * typed commands.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The rules that the jobs rest on: menu input, turn input, triggers, checkpoints and the points label.
/// </summary>
public class RuleTests : SceneTest
{
	/// <summary>
	/// Holds the axis for 0.2 s, releases it and waits 0.7 s, so each call is one push.
	/// </summary>
	static void Axis(string name, string value)
	{
		Run("axis " + name + " " + value, "wait 0.2", "axis " + name + " 0", "wait 0.7");
	}

	[Fact]
	public void MenusWrapAroundAtBothEnds()
	{
		Start();
		Run("wait 2");
		// The selection wraps at both ends, in the title menu and in the options menu.
		Axis("Vertical", "1");
		Assert.Contains("titleOptions: > options", Show());
		Axis("Vertical", "-1");
		Assert.Contains("titleStory: > storyline", Show());
		Run("tap titleOptions", "wait 0.5");
		Axis("Vertical", "1");
		Assert.Contains("optionsLanguage: > language EN", Show());
		Axis("Vertical", "-1");
		Assert.Contains("optionsBack: > <back", Show());
	}

	[Fact]
	public void HeldAxisMovesTheSelectionOnce()
	{
		Start();
		// An axis held for a full second still moves only one step.
		Run("wait 2", "axis Vertical -1", "wait 1");
		Assert.Contains("titleTrophies: > trophies", Show());
		Run("axis Vertical 1", "wait 1");
		Assert.Contains("titleStory: > storyline", Show());
	}

	[Fact]
	public void MousePressTurnsByItsHalfOnceAndNotInTheTopBand()
	{
		PlayFirstLevel();
		// A press at 90% of the height is ignored; a left-half press held 0.8 s turns once, to
		// 270.
		Input.mousePosition = new Vector3(Screen.width * 0.25f, Screen.height * 0.9f, 0);
		Input.mouseButtonHeld = true;
		Run("wait 0.4");
		Input.mouseButtonHeld = false;
		Run("wait 0.1");
		Assert.Equal(0, Heading, 3);
		Input.mousePosition = new Vector3(Screen.width * 0.25f, Screen.height * 0.5f, 0);
		Input.mouseButtonHeld = true;
		Run("wait 0.8");
		Input.mouseButtonHeld = false;
		Assert.Equal(270, Heading, 3);
	}

	[Fact]
	public void TouchesTurnOnANewFingerOnly()
	{
		PlayFirstLevel();
		Input.multiTouchEnabled = true;
		// Only a finger's Began phase turns: right gives 90, a new left finger gives 0, and a
		// finger near the top edge does nothing.
		Input.touches = new Touch[] { new Touch { position = new Vector2(Screen.width * 0.75f, 100), phase = TouchPhase.Began, fingerId = 1 } };
		Run("wait 0.02");
		Input.touches[0].phase = TouchPhase.Stationary;
		Run("wait 0.5");
		Assert.Equal(90, Heading, 3);
		Input.touches = new Touch[] { Input.touches[0], new Touch { position = new Vector2(10, 100), phase = TouchPhase.Began, fingerId = 2 } };
		Run("wait 0.02");
		Input.touches = new Touch[] { new Touch { position = new Vector2(10, 100), phase = TouchPhase.Moved, fingerId = 2 } };
		Run("wait 0.5");
		Assert.Equal(0, Heading, 3);
		Input.touches = new Touch[] { new Touch { position = new Vector2(10, Screen.height - 10), phase = TouchPhase.Began, fingerId = 3 } };
		Run("wait 0.5");
		Assert.Equal(0, Heading, 3);
		Input.touches = new Touch[] { new Touch { position = new Vector2(10, 100), phase = TouchPhase.Stationary, fingerId = 2 }, new Touch { position = new Vector2(Screen.width * 0.75f, 100), phase = TouchPhase.Began, fingerId = 4 } };
		Run("wait 0.02");
		Input.touches[1].phase = TouchPhase.Stationary;
		Run("wait 0.5");
		Assert.Equal(90, Heading, 3);
	}

	[Fact]
	public void StoryOnlyTriggersGoAwayOutsideStoryAndMinimumTurnTriggersWait()
	{
		PlayFirstLevel();
		// Endless mode removes the story-only trigger, and a trigger needing one turn never fires
		// with none made.
		Engine.currentLevelMode = NothingLevelMode.ENDLESS;
		GameObject.Find("SpeedTrigger").GetComponent<FPS01ObjectTrigger>().minTurnNum = 1;
		RunUntil(() => PlayerPosition.z > 7);
		Assert.Null(GameObject.Find("BonusTrigger"));
		Assert.NotNull(GameObject.Find("SpeedTrigger"));
		Assert.Contains("Points: 0:", Show());
		Assert.Equal(1.5f, Engine.fpsPlayer.fpsControllerScript.autoMoveSpeed, 3);
	}

	[Fact]
	public void NoContinueOfferWithoutACheckpointAndNoPauseOnTheDeathScreen()
	{
		PlayFirstLevel("endless");
		// Dying before the checkpoint gives no continue offer, and pause on that screen leaves
		// time scale at 1.
		Run("click left");
		RunUntil(() => Engine.isOnGameOver);
		Run("wait 0.1", "button pause");
		string shown = Show();
		Assert.Contains("panels: DeathCamera, EndlessEndPanel, GameOverContent", shown);
		Assert.Contains("BestEndlessResult: 1", shown);
		Assert.Contains("time scale: 1,", shown);
		Assert.False(Engine.CanIContinueOnThisLevel());
	}

	[Fact]
	public void ALevelStartedAfterLongInTheMenusKeepsThePlayerOnTheFloor()
	{
		Start();
		Run("wait 20", "tap titleEndless", "wait 1", "tap endlessPlay", "wait 1.5");
		Assert.Equal(1, PlayerPosition.y, 1);
		Assert.False(Engine.isOnGameOver);
	}

	[Fact]
	public void CompletionPercentIsCappedAt99()
	{
		PlayFirstLevel();
		// Ten turns read 90%, and an eleventh reads 99%.
		for(int turn = 0; turn < 10; turn++)
			Run("click right", "wait 0.32");
		Assert.Contains("Points: 10:90%:", Show());
		Run("click right");
		Assert.Contains("Points: 11:99%:", Show());
	}
}
