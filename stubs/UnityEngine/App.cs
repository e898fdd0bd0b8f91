// Stand-in for the engine's application services (UnityEngine): scene loads, URLs, quit and movies
// are recorded in Host.requests; PlayerPrefs live in memory; WWW is a real HTTP GET.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;

namespace UnityEngine {

	public class YieldInstruction { }

	public class WaitForSeconds : YieldInstruction {
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class AsyncOperation : YieldInstruction {
		/// <summary>
		/// Always reports a finished load, from the first check on; Unity's AsyncOperation starts
		/// with isDone false and progress below 1 and completes over later frames.
		/// </summary>
		public bool isDone { get { return true; } }
		public float progress { get { return 1; } }
	}

	public static class Application {
		public static int loadedLevel { get { return Host.levelIndex; } }
		public static string loadedLevelName { get { return Host.levelName; } }
		/// <summary>
		/// No scene is ever loaded. loadedLevel and loadedLevelName keep whatever Host.levelIndex
		/// and Host.levelName hold, while in Unity they change once the requested load completes.
		/// </summary>
		[Obsolete("Use SceneManager.LoadScene")]
		public static void LoadLevel(string name) { Host.Request("LoadLevel " + name); }
		[Obsolete("Use SceneManager.LoadScene")]
		public static void LoadLevel(int index) { Host.Request("LoadLevel " + index); }
		[Obsolete("Use SceneManager.LoadSceneAsync")]
		public static AsyncOperation LoadLevelAsync(string name) { Host.Request("LoadLevel " + name); return new AsyncOperation(); }
		[Obsolete("Use SceneManager.LoadSceneAsync")]
		public static AsyncOperation LoadLevelAsync(int index) { Host.Request("LoadLevel " + index); return new AsyncOperation(); }
		public static void OpenURL(string url) { Host.Request("OpenURL " + url); }
		public static void Quit() { Host.Request("Quit"); }
	}

	public enum FullScreenMovieControlMode { Full, Minimal, CancelOnInput, Hidden }

	public static class Handheld {
		public static bool PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode) {
			Host.Request("Movie " + path);
			return true;
		}
	}

	public static class PlayerPrefs {
		internal static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();
		static T Get<T>(string key, T defaultValue) { return prefs.TryGetValue(key, out var v) && v is T t ? t : defaultValue; }
		public static int GetInt(string key, int defaultValue = 0) { return Get(key, defaultValue); }
		public static float GetFloat(string key, float defaultValue = 0f) { return Get(key, defaultValue); }
		public static string GetString(string key, string defaultValue = "") { return Get(key, defaultValue); }
		public static void SetInt(string key, int value) { prefs[key] = value; }
		public static void SetFloat(string key, float value) { prefs[key] = value; }
		public static void SetString(string key, string value) { prefs[key] = value; }
		public static bool HasKey(string key) { return prefs.ContainsKey(key); }
		public static void DeleteAll() { prefs.Clear(); }
		public static void Save() { }
	}

	public static class Debug {
		public static void Log(object message) { Console.WriteLine(message); }
	}

	/// <summary>A real HTTP GET, finished before the constructor returns; the http_proxy environment
	/// setting is read on every request, so a host can point the game's hosts at a local server.</summary>
	public class WWW : YieldInstruction {
		static readonly Dictionary<string, HttpClient> clients = new Dictionary<string, HttpClient>();
		public string text { get; private set; } = "";
		public string error { get; private set; }
		public bool isDone { get { return true; } }

		public WWW(string url) {
			try {
				var resp = Client().GetAsync(url).GetAwaiter().GetResult();
				text = resp.Content.ReadAsStringAsync().GetAwaiter().GetResult();
				if (!resp.IsSuccessStatusCode) error = (int)resp.StatusCode + " " + resp.ReasonPhrase;
			} catch (Exception e) {
				error = e.GetBaseException().Message;
			}
		}

		static HttpClient Client() {
			string proxy = Environment.GetEnvironmentVariable("http_proxy") ?? "";
			lock (clients) {
				if (!clients.TryGetValue(proxy, out var c)) {
					var handler = new HttpClientHandler { UseProxy = proxy != "" };
					if (proxy != "") handler.Proxy = new WebProxy(proxy);
					c = clients[proxy] = new HttpClient(handler) { Timeout = TimeSpan.FromSeconds(10) };
				}
				return c;
			}
		}

		public static string EscapeURL(string s) { return WebUtility.UrlEncode(s); }
	}
}

namespace UnityEngine.SceneManagement {
	public struct Scene {
		public string name;
		public int buildIndex;
	}

	public static class SceneManager {
		public static void LoadScene(string name) { Host.Request("LoadLevel " + name); }
		public static void LoadScene(int index) { Host.Request("LoadLevel " + index); }
		public static AsyncOperation LoadSceneAsync(string name) { Host.Request("LoadLevel " + name); return new AsyncOperation(); }
		public static Scene GetActiveScene() { return new Scene { name = Host.levelName, buildIndex = Host.levelIndex }; }
	}
}

// Imported by some scripts, nothing of them used: declared so that the imports resolve.
namespace UnityEngine.UI { internal class Declared { } }
namespace UnityEngine.EventSystems { internal class Declared { } }
