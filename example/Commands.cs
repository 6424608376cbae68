// The start: does the host's part that Unity's player would. It builds the scene, registers it for
// scene reloads, and runs frames as the typed commands say, one command a line.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public static class Commands
{
	/// <summary>
	/// Every simulated frame advances by this many seconds, so a time in seconds becomes a frame
	/// count by dividing by it: 0.5 s is 30 frames.
	/// </summary>
	const float frameTime = 1f / 60;

	public static void Start(string[] switches)
	{
		// The switches are matched as whole, case-sensitive words, so "vr" turns VR mode on but
		// "VR" or "vr=1" does not.
		List<string> on = new List<string>(switches);
		GameScene.vrMode = on.Contains("vr");
		GameScene.devConsole = on.Contains("console");
		GameScene.steam = on.Contains("steam");
		GameScene.endless = on.Contains("endless");
		// These statics must be set before LoadScene, because GameScene.Build copies them into the
		// engines at the end of each build.
		Host.quitRequested = false;
		Host.sceneBuilder = GameScene.Build;
		Host.LoadScene();
	}

	public static void Main(string[] args)
	{
		Start(args);
		string line;
		// The quit flag is checked before each read, and the loop also ends when input runs out
		// (ReadLine gives null).
		while(!Host.quitRequested && (line = Console.ReadLine()) != null)
		{
			string output = Run(line);
			// Commands that only act return an empty string, so only messages and "show" output
			// are printed.
			if(output != string.Empty)
				Console.WriteLine(output);
		}
		Application.Quit();
	}

	static void Frames(int count)
	{
		// A quit request made during a frame skips the remaining frames.
		for(int i = 0; i < count && !Host.quitRequested; i++)
			Host.Frame(frameTime);
	}

	/// <summary>
	/// Runs one typed command and returns what it prints.
	/// </summary>
	public static string Run(string line)
	{
		// The line splits into at most two parts, so the argument keeps its inner spaces: "axis
		// Mouse X 0.5" gives "axis" and "Mouse X 0.5".
		string[] words = line.Trim().Split(new char[] { ' ' }, 2);
		string argument = words.Length > 1 ? words[1].Trim() : string.Empty;
		switch(words[0])
		{
			case "":
				return string.Empty;
			case "wait":
				// Seconds are rounded to whole frames: "wait 0.01" is 0.6 frames and runs 1, while
				// "wait 0.005" is 0.3 frames and runs none.
				Frames((int)Math.Round(float.Parse(argument, CultureInfo.InvariantCulture) / frameTime));
				return string.Empty;
			case "key":
				// The key name must match a KeyCode member exactly, and an unknown name throws out
				// of Run.
				KeyCode key = (KeyCode)Enum.Parse(typeof(KeyCode), argument);
				// The key is held for exactly one frame and released for the next, so one frame
				// sees it down and the following frame sees it up.
				Input.heldKeys.Add(key);
				Frames(1);
				Input.heldKeys.Remove(key);
				Frames(1);
				return string.Empty;
			case "button":
				Input.heldButtons.Add(argument);
				Frames(1);
				Input.heldButtons.Remove(argument);
				Frames(1);
				return string.Empty;
			case "axis":
				string[] axis = argument.Split(' ');
				// The axis name is the first word, joined with the second when there are three
				// words, and the value is always the last word. "Mouse X 0.5" sets "Mouse X" to
				// 0.5, and "Horizontal -1" sets "Horizontal" to -1. The value stays until another
				// axis command changes it.
				Input.axes[axis[0] + (axis.Length > 2 ? " " + axis[1] : "")] = float.Parse(axis[axis.Length - 1], CultureInfo.InvariantCulture);
				return string.Empty;
			case "click":
				// "left" clicks at a quarter of the screen width, and any other argument clicks at
				// three quarters, always at half height.
				Input.mousePosition = new Vector3(Screen.width * (argument == "left" ? 0.25f : 0.75f), Screen.height / 2, 0);
				Input.mouseButtonHeld = true;
				Frames(1);
				Input.mouseButtonHeld = false;
				Frames(1);
				return string.Empty;
			case "hover":
			case "tap":
				// "hover" and "tap" share the lookup by object name, and the first word then picks
				// which method runs.
				GameObject buttonObject = GameObject.Find(argument);
				UIButton3D button = buttonObject == null ? null : buttonObject.GetComponent<UIButton3D>();
				if(button == null)
					return "no button " + argument + " is shown";
				if(words[0] == "tap")
					button.Tap();
				else
					button.Hover();
				Frames(1);
				return string.Empty;
			case "enter":
				// Only the first text field found receives the text.
				List<UITextField> fields = Host.Find<UITextField>();
				if(fields.Count == 0)
					return "no text field is shown";
				fields[0].Commit(argument);
				Frames(1);
				return string.Empty;
			case "swipe":
				// "tap" maps to SingleTap, and any other word gets only its first letter raised,
				// so "left" becomes "Left" before the enum lookup.
				string gesture = argument == "tap" ? "SingleTap" : char.ToUpper(argument[0]) + argument.Substring(1);
				OVRTouchpad.RaiseTouchEvent((OVRTouchpad.TouchEvent)Enum.Parse(typeof(OVRTouchpad.TouchEvent), gesture));
				Frames(1);
				return string.Empty;
			case "head":
				// Only the yaw of the VR anchor is set, and no frame runs, so the next
				// frame-running command is the first to see it.
				FPS01Engine.refToFPS01Engine.vrCentralAnachorTransform.localEulerAngles = new Vector3(0, float.Parse(argument, CultureInfo.InvariantCulture), 0);
				return string.Empty;
			case "show":
				return Show();
			case "quit":
				Application.Quit();
				return string.Empty;
			default:
				return "unknown command: " + line;
		}
	}

	/// <summary>
	/// What is visible: texts, panels, image effects, sounds, time scale, cursor and the player.
	/// </summary>
	public static string Show()
	{
		List<string> lines = new List<string>();
		List<string> panels = new List<string>();
		List<string> effects = new List<string>();
		foreach(Component component in Host.Find<Component>())
		{
			SpriteText label = component as SpriteText;
			UIButton3D button = component as UIButton3D;
			// A SpriteText's text wins over a button's text. Blank texts are skipped, and line
			// breaks print as " / ", so "a\nb" shows as "a / b".
			string text = label != null ? label.Text : button != null ? button.Text : null;
			if(text != null && text.Trim() != string.Empty)
				lines.Add(component.name + ": " + text.Replace("\n", " / "));
			if(component is UIPanel)
				panels.Add(component.name);
			// Image effects are recognised by their type-name prefix and listed only while
			// enabled, with the prefix cut off: CameraFilterPack_FX_Glitch1 shows as "FX_Glitch1".
			if(component.GetType().Name.StartsWith("CameraFilterPack") && ((Behaviour)component).enabled)
				effects.Add(component.GetType().Name.Substring("CameraFilterPack_".Length));
		}
		// The panels and effects lines are printed even when their lists are empty.
		lines.Add("panels: " + string.Join(", ", panels));
		lines.Add("effects: " + string.Join(", ", effects));
		foreach(AudioSource source in Host.Find<AudioSource>())
		{
			if(source.isPlaying)
				lines.Add("sound: " + source.clip.name + " (volume " + source.volume.ToString(CultureInfo.InvariantCulture) + ")");
		}
		Transform player = FPS01Engine.refToFPS01Engine.fpsPlayer.transform;
		lines.Add("time scale: " + Time.timeScale.ToString(CultureInfo.InvariantCulture) + ", cursor " + (Cursor.visible ? "visible" : "hidden"));
		// The heading is the player's yaw rounded to whole degrees.
		lines.Add("player: " + player.position + " heading " + Math.Round(player.eulerAngles.y));
		return string.Join("\n", lines);
	}
}
