// Stand-ins for UnityEngine's device and service classes, done plainly: Time, Screen, Input,
// Application (OpenURL printed and kept, Quit), SystemInfo, QualitySettings, Debug (printed),
// PlayerPrefs (saved to a file in Application.persistentDataPath), WWW.EscapeURL and yield
// instructions.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1f;
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 640 by 1136 unless the host sets them, unlike Unity, which reports the real
		/// screen or window size.
		/// </summary>
		public static int width { get; internal set; } = 640;
		public static int height { get; internal set; } = 1136;
	}

	public enum KeyCode { None = 0, Escape = 27, Space = 32 }

	public static class Input
	{
		internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
		internal static readonly HashSet<KeyCode> up = new HashSet<KeyCode>();
		internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();

		public static bool GetKeyDown(KeyCode key) => down.Contains(key);
		public static bool GetKeyUp(KeyCode key) => up.Contains(key);
		public static bool GetKeyDown(string name) => down.Contains(KeyByName(name));

		internal static KeyCode KeyByName(string name)
		{
			// An unknown name gives KeyCode.None, so GetKeyDown returns false, unlike Unity, which
			// throws an ArgumentException; names match this enum's members case-insensitively, so
			// only these few keys are known.
			return Enum.TryParse(name, true, out KeyCode k) ? k : KeyCode.None;
		}

		/// <summary>A key pressed by the host goes down this frame and up the next.</summary>
		internal static void EndFrame()
		{
			up.Clear();
			foreach (KeyCode k in down) { held.Remove(k); up.Add(k); }
			down.Clear();
		}
	}

	public enum RuntimePlatform { OSXEditor = 0, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }
	public enum SystemLanguage { English = 10, Japanese = 22, Unknown = 43 }
	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		internal static readonly List<string> openedUrls = new List<string>();
		internal static bool quitRequested;
		static string dataFolder = Path.Combine(Path.GetTempPath(), "catcher-save");

		public static RuntimePlatform platform { get; internal set; } = RuntimePlatform.IPhonePlayer;
		public static NetworkReachability internetReachability { get; internal set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
		public static string version { get; internal set; } = "1.0.0";
		public static int targetFrameRate = -1;
		public static string dataPath => AppContext.BaseDirectory;

		public static string persistentDataPath
		{
			get { Directory.CreateDirectory(dataFolder); return dataFolder; }
			internal set { dataFolder = value; PlayerPrefs.Reload(); }
		}

		/// <summary>Japanese when the machine's UI culture is Japanese, else English.</summary>
		public static SystemLanguage systemLanguage =>
			CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "ja" ? SystemLanguage.Japanese : SystemLanguage.English;

		public static void OpenURL(string url)
		{
			openedUrls.Add(url);
			Console.WriteLine("OpenURL: " + url);
		}

		/// <summary>
		/// Only sets a flag for the host to read; Unity's Quit ends the player.
		/// </summary>
		public static void Quit() { quitRequested = true; }
	}

	public static class SystemInfo
	{
		public static string deviceModel => Environment.MachineName;
	}

	public static class QualitySettings
	{
		public static int vSyncCount = 1;
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine(message); }
		public static void LogException(Exception e) { Console.WriteLine(e); }
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, string> values;

		static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");

		static Dictionary<string, string> Values
		{
			get
			{
				if (values != null) return values;
				values = new Dictionary<string, string>();
				if (File.Exists(FilePath))
				{
					foreach (string line in File.ReadAllLines(FilePath))
					{
						int tab = line.IndexOf('\t');
						if (tab > 0) values[Uri.UnescapeDataString(line.Substring(0, tab))] = Uri.UnescapeDataString(line.Substring(tab + 1));
					}
				}
				return values;
			}
		}

		internal static void Reload() { values = null; }

		public static int GetInt(string key) => GetInt(key, 0);
		public static int GetInt(string key, int defaultValue) =>
			Values.TryGetValue(key, out string v) && int.TryParse(v, NumberStyles.Integer, CultureInfo.InvariantCulture, out int i) ? i : defaultValue;
		public static float GetFloat(string key) => GetFloat(key, 0f);
		public static float GetFloat(string key, float defaultValue) =>
			Values.TryGetValue(key, out string v) && float.TryParse(v, NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : defaultValue;
		public static string GetString(string key) => GetString(key, "");
		public static string GetString(string key, string defaultValue) => Values.TryGetValue(key, out string v) ? v : defaultValue;

		/// <summary>
		/// Each Set writes the whole file at once, unlike Unity, which keeps changes in memory
		/// until Save or quitting.
		/// </summary>
		public static void SetInt(string key, int value) { Values[key] = value.ToString(CultureInfo.InvariantCulture); Save(); }
		public static void SetFloat(string key, float value) { Values[key] = value.ToString("R", CultureInfo.InvariantCulture); Save(); }
		public static void SetString(string key, string value) { Values[key] = value; Save(); }

		public static void Save()
		{
			var lines = new List<string>();
			foreach (var kv in Values) lines.Add(Uri.EscapeDataString(kv.Key) + "\t" + Uri.EscapeDataString(kv.Value));
			File.WriteAllLines(FilePath, lines);
		}
	}

	public class WWW
	{
		public static string EscapeURL(string s) => Uri.EscapeDataString(s).Replace("%20", "+");
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal string methodName;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal object waiting;
		internal int frame;
		internal float resumeTime;
		internal bool done;
	}

	public class AsyncOperation : YieldInstruction
	{
		public bool isDone { get; internal set; }
		public float progress { get; internal set; }
	}
}
