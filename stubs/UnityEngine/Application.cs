// Stand-in for the engine's Application, Debug, Input, Resources/TextAsset, PlayerPrefs and WWW.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public enum RuntimePlatform
	{
		OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13
	}

	public static class Application
	{
		// Host options.
		public static RuntimePlatform platform { get; set; } = RuntimePlatform.WindowsPlayer;
		public static bool isEditor { get; set; }
		// Set by Quit; the host then calls OnApplicationQuit and ends.
		public static bool isQuitting;

		// No browser is started.
		public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }
		public static void Quit() { isQuitting = true; }

		public static void LoadLevel(string name) { Player.LoadLevel(name); }
		public static AsyncOperation LoadLevelAsync(string levelName) { return Player.LoadAsync(levelName, false); }
		public static AsyncOperation LoadLevelAdditiveAsync(string levelName) { return Player.LoadAsync(levelName, true); }
		public static bool CanStreamedLevelBeLoaded(string levelName) { return Player.HasLevel(levelName); }
	}

	// The player log is standard error.
	public static class Debug
	{
		public static void Log(object message) { Console.Error.WriteLine(message); }
		public static void LogError(object message) { Console.Error.WriteLine(message); }
		public static void LogException(Exception exception) { Console.Error.WriteLine(exception); }
	}

	// The host sets the mouse for the next frame.
	public static class Input
	{
		static Vector3 mouse;
		static bool down, held;

		public static Vector3 mousePosition { get { return mouse; } }
		public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
		public static bool GetMouseButton(int button) { return button == 0 && held; }

		public static void SetMouse(Vector3 position, bool buttonDown, bool buttonHeld)
		{
			mouse = position;
			down = buttonDown;
			held = buttonHeld;
		}

		internal static void Clear() { down = held = false; }
	}

	public class TextAsset : Object
	{
		string content;

		public TextAsset(string text) { content = text; }
		public string text { get { return content; } }
	}

	public static class Resources
	{
		// Resources/<path>.txt or .xml beside the program, as a TextAsset; null when there is none.
		public static Object Load(string path, Type systemTypeInstance)
		{
			if (systemTypeInstance != typeof(TextAsset)) return null;
			foreach (string ext in new[] { ".txt", ".xml" })
			{
				string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ext);
				if (File.Exists(file)) return new TextAsset(File.ReadAllText(file)) { name = Path.GetFileName(path) };
			}
			return null;
		}
	}

	// Strings in a plain file, one "key<TAB>value" a line (tab, newline and backslash escaped).
	public static class PlayerPrefs
	{
		static SortedDictionary<string, string> values = new SortedDictionary<string, string>(StringComparer.Ordinal);
		static string path;

		// Host: the prefs file; setting it reads the values in it.
		public static string file
		{
			get { return path; }
			set
			{
				path = value;
				values.Clear();
				if (path == null || !File.Exists(path)) return;
				foreach (string line in File.ReadAllLines(path))
				{
					int tab = line.IndexOf('\t');
					if (tab > 0) values[Unescape(line.Substring(0, tab))] = Unescape(line.Substring(tab + 1));
				}
			}
		}

		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static string GetString(string key) { string v; return values.TryGetValue(key, out v) ? v : ""; }
		public static void SetString(string key, string value) { values[key] = value; }

		public static void Save()
		{
			if (path == null) return;
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> kv in values) lines.Add(Escape(kv.Key) + "\t" + Escape(kv.Value));
			File.WriteAllLines(path, lines);
		}

		internal static void Clear() { values.Clear(); }

		static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r"); }

		static string Unescape(string s)
		{
			System.Text.StringBuilder b = new System.Text.StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				if (s[i] != '\\' || i + 1 == s.Length) { b.Append(s[i]); continue; }
				char c = s[++i];
				b.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
			}
			return b.ToString();
		}
	}

	// A real HTTP GET (HttpClient, with its default proxy); a coroutine yielding it resumes the
	// frame after the answer.
	public sealed class WWW : IDisposable
	{
		Task<string[]> request;

		public WWW(string url) { request = Get(url); }

		static async Task<string[]> Get(string url)
		{
			try
			{
				using (HttpClient client = new HttpClient())
				using (HttpResponseMessage response = await client.GetAsync(url))
				{
					string body = await response.Content.ReadAsStringAsync();
					return new[] { body, response.IsSuccessStatusCode ? null : (int)response.StatusCode + " " + response.ReasonPhrase };
				}
			}
			catch (Exception e)
			{
				return new[] { "", e.Message };
			}
		}

		internal void Complete() { request.Wait(); }

		public bool isDone { get { return request.IsCompleted; } }
		public string text { get { return request.Result[0]; } }
		// Null on success.
		public string error { get { return request.Result[1]; } }

		public static string EscapeURL(string s) { return WebUtility.UrlEncode(s); }

		public void Dispose() { }
	}
}
