// Stand-in for the Unity engine (a host program, not rebuilt here): time, input, application, screen,
// cursor, log, random numbers, saved preferences, audio, camera and the social sign-in service.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		/// <summary>
		/// Scaled time of this frame, or of the fixed step inside FixedUpdate.
		/// </summary>
		public static float deltaTime;
		public static float timeScale = 1;
	}

	public enum KeyCode
	{
		A,
		BackQuote,
	}

	public enum TouchPhase
	{
		Began,
		Moved,
		Stationary,
		Ended,
		Canceled,
	}

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
		public int fingerId;
	}

	/// <summary>
	/// Input that the host side sets for each frame; "down" and "up" compare with the frame before.
	/// </summary>
	public static class Input
	{
		public static Vector3 mousePosition;
		public static bool multiTouchEnabled = false;
		public static Touch[] touches = new Touch[0];
		public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		public static readonly HashSet<string> heldButtons = new HashSet<string>();
		public static readonly HashSet<KeyCode> heldKeys = new HashSet<KeyCode>();
		public static bool mouseButtonHeld;
		private static readonly HashSet<string> lastButtons = new HashSet<string>();
		private static readonly HashSet<KeyCode> lastKeys = new HashSet<KeyCode>();
		private static bool lastMouseButton;

		public static int touchCount { get { return touches.Length; } }

		public static float GetAxis(string axisName)
		{
			float value;
			return axes.TryGetValue(axisName, out value) ? value : 0;
		}

		public static float GetAxisRaw(string axisName)
		{
			return GetAxis(axisName);
		}

		public static bool GetButton(string buttonName)
		{
			return heldButtons.Contains(buttonName);
		}

		public static bool GetButtonDown(string buttonName)
		{
			return heldButtons.Contains(buttonName) && !lastButtons.Contains(buttonName);
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return heldKeys.Contains(key) && !lastKeys.Contains(key);
		}

		public static bool GetKeyUp(KeyCode key)
		{
			return !heldKeys.Contains(key) && lastKeys.Contains(key);
		}

		public static bool GetMouseButton(int button)
		{
			return button == 0 && mouseButtonHeld;
		}

		public static bool GetMouseButtonDown(int button)
		{
			return button == 0 && mouseButtonHeld && !lastMouseButton;
		}

		public static bool GetMouseButtonUp(int button)
		{
			return button == 0 && !mouseButtonHeld && lastMouseButton;
		}

		internal static void EndFrame()
		{
			lastButtons.Clear();
			lastButtons.UnionWith(heldButtons);
			lastKeys.Clear();
			lastKeys.UnionWith(heldKeys);
			lastMouseButton = mouseButtonHeld;
		}
	}

	public static class Application
	{
		public static int targetFrameRate;

		/// <summary>
		/// Saves the preferences and asks the host side to end the run.
		/// </summary>
		public static void Quit()
		{
			PlayerPrefs.Save();
			Host.quitRequested = true;
		}

		/// <summary>
		/// The scene is dropped and built again at the end of the frame.
		/// </summary>
		public static void LoadLevel(int index)
		{
			Host.loadRequested = true;
		}
	}

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
	}

	public static class Cursor
	{
		public static bool visible = true;
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public static class Random
	{
		private static readonly System.Random generator = new System.Random();

		public static int Range(int min, int max)
		{
			return max <= min ? min : generator.Next(min, max);
		}

		public static float Range(float min, float max)
		{
			return min + generator.Next(0, 1000001) / 1000000f * (max - min);
		}
	}

	/// <summary>
	/// Kept in a plain key=value file: read at first use, written on Save.
	/// </summary>
	public static class PlayerPrefs
	{
		public static string path = Environment.GetEnvironmentVariable("PLAYERPREFS_PATH") ?? "playerprefs.txt";
		private static Dictionary<string, string> values;

		private static Dictionary<string, string> Values
		{
			get
			{
				if(values == null)
				{
					values = new Dictionary<string, string>();
					if(File.Exists(path))
					{
						foreach(string line in File.ReadAllLines(path))
						{
							int split = line.IndexOf('=');
							if(split > 0)
								values[line.Substring(0, split)] = Uri.UnescapeDataString(line.Substring(split + 1));
						}
					}
				}
				return values;
			}
		}

		public static bool HasKey(string key) { return Values.ContainsKey(key); }

		public static void SetInt(string key, int value) { Values[key] = value.ToString(); }

		public static void SetFloat(string key, float value) { Values[key] = value.ToString(System.Globalization.CultureInfo.InvariantCulture); }

		public static void SetString(string key, string value) { Values[key] = value; }

		public static int GetInt(string key, int defaultValue = 0) { return HasKey(key) ? int.Parse(Values[key]) : defaultValue; }

		public static float GetFloat(string key, float defaultValue = 0) { return HasKey(key) ? float.Parse(Values[key], System.Globalization.CultureInfo.InvariantCulture) : defaultValue; }

		public static string GetString(string key, string defaultValue = "") { return HasKey(key) ? Values[key] : defaultValue; }

		public static void DeleteAll() { Values.Clear(); }

		public static void Save()
		{
			List<string> lines = new List<string>();
			foreach(KeyValuePair<string, string> pair in Values)
				lines.Add(pair.Key + "=" + Uri.EscapeDataString(pair.Value));
			File.WriteAllLines(path, lines);
		}
	}

	/// <summary>
	/// A named blank placeholder: no sound data.
	/// </summary>
	public class AudioClip : Object
	{
		public AudioClip(string name)
		{
			this.name = name;
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		private bool playing;

		public bool isPlaying { get { return playing; } }

		public void Play() { playing = clip != null; }

		public void Stop() { playing = false; }
	}

	public class Camera : Behaviour
	{
	}

	public static class Social
	{
		/// <summary>
		/// Sign-in service stand-in: no account, so no achievements are loaded.
		/// </summary>
		public static void LoadAchievements(Action<SocialPlatforms.IAchievement[]> callback)
		{
			callback(new SocialPlatforms.IAchievement[0]);
		}
	}

	namespace SocialPlatforms
	{
		public interface IAchievement
		{
		}
	}
}
