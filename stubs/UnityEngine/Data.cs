// Stand-in for Unity's data and host services: PlayerPrefs (in memory), Time, Screen, Application,
// Debug, Resources (prefabs registered by the host, blank placeholder art), AsyncOperation and
// WaitForSeconds, SceneManager with its sceneLoaded event.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		/// <summary>
		/// Values live only in this dictionary, so they are gone when the process ends, unlike
		/// Unity, which saves them between runs.
		/// </summary>
		static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();
		public static int GetInt(string key, int def = 0) => prefs.TryGetValue(key, out object v) && v is int i ? i : def;
		public static float GetFloat(string key, float def = 0f) => prefs.TryGetValue(key, out object v) && v is float f ? f : def;
		public static string GetString(string key, string def = "") => prefs.TryGetValue(key, out object v) && v is string s ? s : def;
		public static void SetInt(string key, int value) { prefs[key] = value; }
		public static void SetFloat(string key, float value) { prefs[key] = value; }
		public static void SetString(string key, string value) { prefs[key] = value; }
		public static bool HasKey(string key) => prefs.ContainsKey(key);
		public static void DeleteAll() { prefs.Clear(); }
	}

	public static class Time
	{
		internal static float deltaTimeRaw = 0.02f;
		public static float time { get; internal set; }
		public static float timeScale = 1;
		/// <summary>Host-facing: the length of a frame (0.02 s unless set).</summary>
		public static float deltaTime { get { return deltaTimeRaw * timeScale; } set { deltaTimeRaw = value; } }
	}

	public static class Screen
	{
		/// <summary>
		/// These are plain fields that start at 1280 by 720 and change only when set, unlike Unity,
		/// where they are read-only and report the real screen or window size.
		/// </summary>
		public static int width = 1280;
		public static int height = 720;
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; } = "";
		/// <summary>Raised by Quit, for the host.</summary>
		public static event Action quitting;
		/// <summary>
		/// Quit only raises quitting and the run goes on, unlike Unity, where it also shuts the
		/// player down.
		/// </summary>
		public static void Quit() { quitting?.Invoke(); }
		public static void LoadLevel(string name) { Engine.pendingScene = name; }
		public static AsyncOperation LoadLevelAsync(string name) => AsyncOperation.loading = new AsyncOperation { scene = name };
	}

	public class AsyncOperation
	{
		internal static AsyncOperation loading;
		internal string scene;
		public float progress { get; private set; }
		public bool isDone { get; private set; }
		internal static void Advance()
		{
			AsyncOperation a = loading;
			if (a == null) return;
			// Progress climbs by 0.1 a frame up to 0.9, and the next Advance after that sets it to
			// 1 and hands the scene to Step, unlike Unity, whose progress follows real loading.
			if (a.progress < 0.9f) { a.progress = Math.Min(0.9f, a.progress + 0.1f); return; }
			loading = null;
			a.progress = 1; a.isDone = true;
			Engine.pendingScene = a.scene;
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public class Sprite : Object { }
	public class Material : Object { }
	public class AudioClip : Object
	{
		public float length { get; private set; }
		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) =>
			new AudioClip { name = name, length = (float)lengthSamples / frequency };
	}

	public static class Resources
	{
		static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
		/// <summary>Host-facing: registers an asset under its Resources path; a prefab leaves the scene.</summary>
		public static void Register(string path, Object asset)
		{
			assets[path] = asset;
			if (asset is GameObject g) Engine.objects.RemoveAll(o => o.transform.root == g.transform);
		}
		internal static void Clear() { assets.Clear(); }
		public static Object Load(string path) => Load(path, typeof(Object));
		public static T Load<T>(string path) where T : Object => (T)Load(path, typeof(T));
		public static Object Load(string path, Type type)
		{
			if (assets.TryGetValue(path, out Object o) && type.IsInstanceOfType(o)) return o;
			// A path that was never registered gives a new blank Sprite or Material named after
			// the path, unlike Unity, which returns null for a missing asset, as this code does
			// for other types.
			if (type != typeof(Sprite) && type != typeof(Material)) return null;
			var art = (Object)Activator.CreateInstance(type);
			art.name = path;
			return art;
		}
		public static Object[] LoadAll(string folder) =>
			assets.Where(a => a.Key.StartsWith(folder.TrimEnd('/') + "/")).OrderBy(a => a.Key).Select(a => a.Value).ToArray();
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name { get; internal set; }
	}
	public enum LoadSceneMode { Single, Additive }

	public static class SceneManager
	{
		/// <summary>Raised after a scene load: the host builds that scene's objects.</summary>
		public static event Action<Scene, LoadSceneMode> sceneLoaded;
		internal static void RaiseLoaded(string name) { sceneLoaded?.Invoke(new Scene { name = name }, LoadSceneMode.Single); }
	}
}
