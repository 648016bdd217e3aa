// Stand-in for the Unity engine (not Unity): time, screen, input, application, log, prefs and GUI.
// The host sets input, screen and platform through Engine.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; private set; }
		public static float time { get; private set; }
		public static float timeScale = 1;
		public static int frameCount { get; private set; }
		public static int captureFramerate;

		internal static void Reset()
		{
			deltaTime = time = frameCount = captureFramerate = 0;
			timeScale = 1;
		}
		internal static void Advance(float seconds)
		{
			deltaTime = seconds * timeScale;
			time += deltaTime;
			frameCount++;
		}
	}

	public static class Screen
	{
		public static int width { get; internal set; } = 960;
		public static int height { get; internal set; } = 640;
	}

	public static class Input
	{
		internal static bool held, down, up;
		internal static HashSet<KeyCode> keys = new HashSet<KeyCode>();
		public static Vector3 mousePosition { get; internal set; }
		public static Touch[] touches { get; internal set; } = new Touch[0];
		public static int touchCount { get { return touches.Length; } }
		public static Vector3 acceleration { get; internal set; }

		/// <summary>
		/// Only button 0 is ever reported here; Unity also reports the right and middle buttons, 1
		/// and 2.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
		public static bool GetMouseButton(int button) { return button == 0 && held; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
		public static bool GetKey(KeyCode key) { return keys.Contains(key); }

		internal static void EndFrame() { down = up = false; }
		internal static void Reset()
		{
			held = down = up = false;
			keys.Clear();
			mousePosition = acceleration = Vector3.zero;
			touches = new Touch[0];
		}
	}

	public static class Application
	{
		public delegate void LogCallback(string condition, string stackTrace, LogType type);
		static LogCallback logCallback;

		public static string loadedLevelName { get; internal set; }
		public static int loadedLevel { get; internal set; }
		public static RuntimePlatform platform { get; internal set; }
		public static bool runInBackground;

		internal static void Reset()
		{
			loadedLevelName = "";
			loadedLevel = -1;
			platform = RuntimePlatform.LinuxPlayer;
			runInBackground = false;
			logCallback = null;
		}

		/// <summary>Every scene object not kept by DontDestroyOnLoad goes at the end of the frame (at once outside one).</summary>
		public static void LoadLevel(string name) { Load(name, -1); }
		/// <summary>Scenes are not written, so a level loaded by index has no name.</summary>
		public static void LoadLevel(int index) { Load("", index); }
		static void Load(string name, int index)
		{
			Engine.pendingLevelName = name;
			Engine.pendingLevel = index;
			Engine.levelPending = true;
			if (!Engine.inFrame)
			{
				Engine.LoadPendingLevel();
			}
		}
		/// <summary>
		/// This only sets a flag that the host reads through Engine.QuitCalled, while a Unity
		/// player closes.
		/// </summary>
		public static void Quit() { Engine.quit = true; }
		public static void RegisterLogCallback(LogCallback handler) { logCallback = handler; }

		internal static void Log(string message, LogType type)
		{
			Console.Error.WriteLine(message);
			if (logCallback != null)
			{
				logCallback(message, "", type);
			}
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Application.Log(message == null ? "Null" : message.ToString(), LogType.Log); }
		public static void LogError(object message) { Application.Log(message == null ? "Null" : message.ToString(), LogType.Error); }
		/// <summary>
		/// This stub draws nothing, unlike Unity, which draws the line in the Scene view.
		/// </summary>
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
	}

	/// <summary>Integers by key; Flush writes them to the file the host names, which a later run reads back.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> values = new Dictionary<string, int>();
		static string path;

		public static int GetInt(string key)
		{
			int value;
			return values.TryGetValue(key, out value) ? value : 0;
		}
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void Flush()
		{
			if (path != null)
			{
				List<string> lines = new List<string>();
				foreach (KeyValuePair<string, int> pair in values)
				{
					lines.Add(pair.Key + "=" + pair.Value);
				}
				File.WriteAllLines(path, lines);
			}
		}
		internal static void Load(string file)
		{
			path = file;
			values.Clear();
			if (file != null && File.Exists(file))
			{
				foreach (string line in File.ReadAllLines(file))
				{
					int at = line.LastIndexOf('=');
					values[line.Substring(0, at)] = int.Parse(line.Substring(at + 1));
				}
			}
		}
	}

	/// <summary>Nothing is drawn; a button is pressed when the pointer was released inside it this frame.</summary>
	public static class GUI
	{
		static readonly Stack<Vector2> groups = new Stack<Vector2>();

		static Vector2 Offset { get { return groups.Count > 0 ? groups.Peek() : Vector2.zero; } }
		public static void BeginGroup(Rect position) { groups.Push(Offset + new Vector2(position.x, position.y)); }
		public static void EndGroup() { groups.Pop(); }
		/// <summary>
		/// Nothing is shown here, unlike Unity, which draws the label text.
		/// </summary>
		public static void Label(Rect position, string text) { }
		public static bool Button(Rect position, string text)
		{
			// GUI y runs down from the top of the screen.
			float x = Input.mousePosition.x - Offset.x, y = Screen.height - Input.mousePosition.y - Offset.y;
			return Input.up && x >= position.x && x < position.x + position.width && y >= position.y && y < position.y + position.height;
		}
	}

	public class AddComponentMenu : Attribute
	{
		/// <summary>
		/// The menu name is ignored here; in Unity it places the script under the Component menu.
		/// </summary>
		public AddComponentMenu(string menuName) { }
	}
}
