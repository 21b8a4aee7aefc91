// Stand-in for the Unity engine: application, clock, saved prefs, log, random numbers, device facts
// and resources, for a console host.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11 }
	public enum SystemLanguage { Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English, Estonian, Faroese, Finnish, French, German, Greek, Hebrew, Hungarian, Icelandic, Indonesian, Italian, Japanese, Korean, Latvian, Lithuanian, Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian, Slovak, Slovenian, Spanish, Swedish, Thai, Turkish, Ukrainian, Vietnamese, Unknown }
	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }
	public enum iPhoneNetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaWiFiNetwork }

	/// <summary>Unity's iOS settings: reachability follows Application.internetReachability.</summary>
	public static class iPhoneSettings
	{
		public static iPhoneNetworkReachability internetReachability {
			get { return (iPhoneNetworkReachability)(int)Application.internetReachability; }
		}
	}

	public class AsyncOperation : YieldInstruction
	{
		public bool isDone { get; internal set; }
		public float progress { get; internal set; }
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; } = "";
		public static int loadedLevel { get; internal set; } = -1;
		public static bool runInBackground { get; set; }
		public static bool isEditor { get { return false; } }
		public static bool isPlaying { get { return true; } }
		/// <summary>
		/// Unity reports whether it runs in the editor and which platform it runs on; in this stub
		/// isEditor is always false and the platform is always Android.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }

		/// <summary>This machine's language, from its culture; a setting may name another.</summary>
		public static SystemLanguage systemLanguage {
			get {
				if (languageSetting.HasValue) return languageSetting.Value;
				CultureInfo culture = CultureInfo.CurrentUICulture;
				while (!culture.IsNeutralCulture && culture.Parent != culture && !culture.Equals (CultureInfo.InvariantCulture)) culture = culture.Parent;
				string name = culture.EnglishName.Split (' ')[0];
				SystemLanguage language;
				return Enum.TryParse (name, out language) ? language : SystemLanguage.Unknown;
			}
			// Unity's systemLanguage is read-only; a value set here replaces the culture lookup
			// for the rest of the process.
			set { languageSetting = value; }
		}
		static SystemLanguage? languageSetting;

		/// <summary>Where saved data lives: the GAME_DATA_PATH setting, or a folder in the user's data folder.</summary>
		public static string persistentDataPath {
			get {
				string path = dataPathSetting ?? Environment.GetEnvironmentVariable ("GAME_DATA_PATH");
				if (string.IsNullOrEmpty (path)) path = Path.Combine (Environment.GetFolderPath (Environment.SpecialFolder.LocalApplicationData), "game-data");
				Directory.CreateDirectory (path);
				return path;
			}
			// Unity offers no setter for this path; setting it here also drops the cached prefs,
			// so the next access reads prefs.txt from the new folder.
			set { dataPathSetting = value; PlayerPrefs.Reload (); }
		}
		static string dataPathSetting;

		public static void LoadLevel (string name) { Engine.RequestLevel (name, false); }
		public static void LoadLevel (int index) { LoadLevel (Engine.SceneName (index) ?? index.ToString ()); }
		public static AsyncOperation LoadLevelAdditiveAsync (string name) { return Engine.RequestLevel (name, true); }

		/// <summary>A setting of this stand-in (GAME_REACHABILITY=none|carrier|local); the local network by default.</summary>
		public static NetworkReachability internetReachability {
			get {
				if (reachabilitySetting.HasValue) return reachabilitySetting.Value;
				string s = Environment.GetEnvironmentVariable ("GAME_REACHABILITY");
				return s == "none" ? NetworkReachability.NotReachable : s == "carrier" ? NetworkReachability.ReachableViaCarrierDataNetwork : NetworkReachability.ReachableViaLocalAreaNetwork;
			}
			set { reachabilitySetting = value; }
		}
		static NetworkReachability? reachabilitySetting;

		/// <summary>Nothing is rendered: the screenshot is a blank 1x1 PNG in persistentDataPath.</summary>
		public static void CaptureScreenshot (string filename)
		{
			File.WriteAllBytes (Path.Combine (persistentDataPath, filename), Convert.FromBase64String ("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mP8z8DwHwAFBQIAX8jx0gAAAABJRU5ErkJggg=="));
		}

		/// <summary>A device action: logged.</summary>
		public static void OpenURL (string url) { Debug.Log ("Application.OpenURL: " + url); }
		public static void Quit () { Debug.Log ("Application.Quit"); Engine.QuitRequested = true; }
	}

	public static class Time
	{
		public static float time { get; private set; }
		public static float deltaTime { get; private set; }
		public static float unscaledDeltaTime { get; private set; }
		public static float realtimeSinceStartup { get; private set; }
		public static float fixedDeltaTime { get; set; } = 0.02f;
		public static float timeScale { get; set; } = 1f;

		internal static void Advance (float seconds)
		{
			unscaledDeltaTime = seconds;
			deltaTime = seconds * timeScale;
			time += deltaTime;
			// Unity's realtimeSinceStartup follows the wall clock; here it grows only by the
			// seconds handed to Advance.
			realtimeSinceStartup += seconds;
		}
		internal static void ResetClock () { time = deltaTime = unscaledDeltaTime = realtimeSinceStartup = 0f; timeScale = 1f; }
	}

	/// <summary>Saved prefs, kept in a file under Application.persistentDataPath and written at each change.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, string> values;
		static string FilePath { get { return Path.Combine (Application.persistentDataPath, "prefs.txt"); } }

		static Dictionary<string, string> Values {
			get {
				if (values != null) return values;
				values = new Dictionary<string, string> ();
				if (File.Exists (FilePath))
					foreach (string line in File.ReadAllLines (FilePath)) {
						int tab = line.IndexOf ('\t');
						if (tab > 0) values[Uri.UnescapeDataString (line.Substring (0, tab))] = Uri.UnescapeDataString (line.Substring (tab + 1));
					}
				return values;
			}
		}
		internal static void Reload () { values = null; }
		public static void Save ()
		{
			List<string> lines = new List<string> ();
			foreach (KeyValuePair<string, string> kv in Values) lines.Add (Uri.EscapeDataString (kv.Key) + "\t" + Uri.EscapeDataString (kv.Value));
			File.WriteAllLines (FilePath, lines);
		}
		/// <summary>Every saved key and its stored text, for the host's `prefs` command.</summary>
		public static IEnumerable<KeyValuePair<string, string>> All () { return Values; }

		public static bool HasKey (string key) { return Values.ContainsKey (key); }
		public static void DeleteKey (string key) { if (Values.Remove (key)) Save (); }
		public static void DeleteAll () { Values.Clear (); Save (); }
		public static void SetString (string key, string value) { Values[key] = value ?? ""; Save (); }
		public static void SetInt (string key, int value) { SetString (key, value.ToString (CultureInfo.InvariantCulture)); }
		public static void SetFloat (string key, float value) { SetString (key, value.ToString ("R", CultureInfo.InvariantCulture)); }
		public static string GetString (string key) { return GetString (key, ""); }
		public static string GetString (string key, string defaultValue) { string v; return Values.TryGetValue (key, out v) ? v : defaultValue; }
		public static int GetInt (string key) { return GetInt (key, 0); }
		public static int GetInt (string key, int defaultValue)
		{
			string v; int i;
			return Values.TryGetValue (key, out v) && int.TryParse (v, NumberStyles.Integer, CultureInfo.InvariantCulture, out i) ? i : defaultValue;
		}
		public static float GetFloat (string key) { return GetFloat (key, 0f); }
		public static float GetFloat (string key, float defaultValue)
		{
			string v; float f;
			return Values.TryGetValue (key, out v) && float.TryParse (v, NumberStyles.Float, CultureInfo.InvariantCulture, out f) ? f : defaultValue;
		}
	}

	public static class Debug
	{
		public static void Log (object message) { Console.WriteLine (message); }
		public static void Log (object message, Object context) { Log (message); }
		public static void LogWarning (object message) { Console.WriteLine ("Warning: " + message); }
		public static void LogWarning (object message, Object context) { LogWarning (message); }
		public static void LogError (object message) { Console.WriteLine ("Error: " + message); }
		public static void LogError (object message, Object context) { LogError (message); }
		public static void LogException (Exception exception) { Console.WriteLine ("Exception: " + exception); }
		/// <summary>
		/// The Draw calls do nothing in this stub; Unity draws the line in the Scene view for the
		/// given duration.
		/// </summary>
		public static void DrawLine (Vector3 start, Vector3 end) { }
		public static void DrawLine (Vector3 start, Vector3 end, Color color) { }
		public static void DrawLine (Vector3 start, Vector3 end, Color color, float duration) { }
		public static void DrawRay (Vector3 start, Vector3 dir) { }
		public static void DrawRay (Vector3 start, Vector3 dir, Color color) { }
		public static void DrawRay (Vector3 start, Vector3 dir, Color color, float duration) { }
	}

	/// <summary>Random numbers, seedable so that runs repeat.</summary>
	public static class Random
	{
		/// <summary>
		/// Every run starts from seed 0 and gives the same numbers until seed is set; Unity seeds
		/// its generator differently on each start.
		/// </summary>
		static System.Random generator = new System.Random (0);
		public static int seed { set { generator = new System.Random (value); } }
		public static float value { get { return (float)generator.NextDouble (); } }
		/// <summary>Ints exclude the upper bound; floats include both.</summary>
		public static int Range (int min, int max) { return max <= min ? min : generator.Next (min, max); }
		public static float Range (float min, float max) { return min + (float)generator.NextDouble () * (max - min); }
		public static Vector3 insideUnitSphere {
			get { Vector3 v; do v = new Vector3 (Range (-1f, 1f), Range (-1f, 1f), Range (-1f, 1f)); while (v.sqrMagnitude > 1f); return v; }
		}
		public static Vector2 insideUnitCircle {
			get { Vector2 v; do v = new Vector2 (Range (-1f, 1f), Range (-1f, 1f)); while (v.sqrMagnitude > 1f); return v; }
		}
	}

	public static class Screen
	{
		/// <summary>
		/// These sizes are fixed and settable in this stub; Unity's width, height and dpi are
		/// read-only and come from the real display.
		/// </summary>
		public static int width { get; set; } = 1280;
		public static int height { get; set; } = 720;
		public static float dpi { get; set; } = 240f;
	}

	public static class SystemInfo
	{
		public static string operatingSystem { get { return Environment.OSVersion.ToString (); } }
	}
}
