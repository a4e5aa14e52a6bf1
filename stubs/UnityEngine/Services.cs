// Plain stand-in for Unity's services: Time, Debug, Application, PlayerPrefs, Resources, Input, SceneManager.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// Reads Sim's clock and log; unlike Unity, deltaTime is always a fixed 1/30 s.
	/// </summary>
	public static class Time
	{
		public static float deltaTime { get { return Sim.FrameTime; } }
		public static float time { get { return (float)Sim.now; } }
	}

	public static class Debug
	{
		public static void Log(object message) { Sim.Print(message == null ? "Null" : message.ToString()); }
		public static void LogWarning(object message) { Sim.Print("warning: " + message); }
		public static void LogError(object message) { Sim.Print("error: " + message); }
	}

	public enum SystemLanguage { English, Japanese }

	public static class Application
	{
		public static SystemLanguage systemLanguage
		{
			get
			{
				var lang = Environment.GetEnvironmentVariable("LANG") ?? "";
				// Only English or Japanese, chosen by a LANG value starting with ja; Unity reports
				// the device's language from many more values.
				return lang.StartsWith("ja") ? SystemLanguage.Japanese : SystemLanguage.English;
			}
		}
		public static void OpenURL(string url) { Sim.Print("open url: " + url); }
	}

	/// <summary>Kept in a text file (PLAYERPREFS_FILE, default playerprefs.txt): one "type key value" line a key.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, string> values;
		static string loadedFrom;

		static string FilePath { get { return Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "playerprefs.txt"; } }

		static Dictionary<string, string> Values
		{
			get
			{
				if (values == null || loadedFrom != FilePath)
				{
					loadedFrom = FilePath;
					values = new Dictionary<string, string>();
					if (File.Exists(loadedFrom))
						foreach (var line in File.ReadAllLines(loadedFrom))
						{
							int tab = line.IndexOf('\t');
							if (tab > 0) values[line.Substring(0, tab)] = line.Substring(tab + 1);
						}
				}
				return values;
			}
		}

		internal static void Forget() { values = null; }

		static string Get(string key, char type)
		{
			string v;
			return Values.TryGetValue(key, out v) && v.Length > 0 && v[0] == type ? v.Substring(1) : null;
		}

		public static void SetInt(string key, int value) { Values[key] = "i" + value.ToString(CultureInfo.InvariantCulture); }
		public static void SetString(string key, string value) { Values[key] = "s" + value; }
		public static int GetInt(string key, int defaultValue = 0) { var v = Get(key, 'i'); return v == null ? defaultValue : int.Parse(v, CultureInfo.InvariantCulture); }
		public static string GetString(string key, string defaultValue = "") { return Get(key, 's') ?? defaultValue; }
		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static void DeleteAll() { Values.Clear(); }
		public static void Save() { File.WriteAllLines(FilePath, Values.Select(kv => kv.Key + "\t" + kv.Value.Replace("\n", " "))); }
	}

	public class AsyncOperation { }

	public static class Resources
	{
		static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

		public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }
		public static Object Load(string path) { return Load(path, typeof(Object)); }
		public static Object Load(string path, Type type)
		{
			Object asset;
			if (loaded.TryGetValue(path, out asset) && asset && type.IsInstanceOfType(asset)) return asset;
			Func<GameObject> builder;
			if (Sim.prefabs.TryGetValue(path, out builder)) asset = Sim.MakePrefab(path, builder);
			else
			{
				string last = path.Substring(path.LastIndexOf('/') + 1);
				// A path with no registered prefab gives a new empty Sprite, Texture2D or
				// AudioClip named after its last segment, where Unity gives null for a missing
				// asset.
				if (type == typeof(Sprite)) asset = new Sprite();
				else if (type == typeof(Texture2D) || type == typeof(Texture)) asset = new Texture2D();
				else if (type == typeof(AudioClip)) asset = new AudioClip();
				else return null;
				asset.name = last;
			}
			loaded[path] = asset;
			return type.IsInstanceOfType(asset) ? asset : null;
		}

		public static void UnloadAsset(Object asset)
		{
			if ((object)asset == null) return;
			foreach (var key in loaded.Where(kv => ReferenceEquals(kv.Value, asset)).Select(kv => kv.Key).ToList()) loaded.Remove(key);
		}
		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation(); }
		internal static void Forget() { loaded.Clear(); }
	}

	public static class WWW
	{
		public static string EscapeURL(string s) { return EscapeURL(s, System.Text.Encoding.UTF8); }
		public static string EscapeURL(string s, System.Text.Encoding e) { return System.Web.HttpUtility.UrlEncode(s, e); }
	}

	public static class Input
	{
		internal static bool down, held, up;
		internal static Vector3 position;
		public static Vector3 mousePosition { get { return position; } }
		/// <summary>
		/// Only button 0 is ever pressed here; unlike Unity, other buttons always read false.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
		public static bool GetMouseButton(int button) { return button == 0 && held; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene(string sceneName) { Sim.pendingScene = sceneName; }
	}
}
