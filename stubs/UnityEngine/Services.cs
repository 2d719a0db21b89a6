// Stand-in for the Unity engine (not a rebuilt engine): clock, input, application, logging,
// preferences and the web request.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	/// <summary>A simulated clock: it moves only when the host steps a frame.</summary>
	public static class Time
	{
		public static float deltaTime { get; private set; }
		public static float time { get; private set; }
		// Real seconds since the engine started, running on while paused; time is the frame clock.
		static readonly System.Diagnostics.Stopwatch clock = System.Diagnostics.Stopwatch.StartNew();
		public static float realtimeSinceStartup => (float)clock.Elapsed.TotalSeconds;
		internal static void Advance(float dt) { deltaTime = dt; time += dt; }
		internal static void Reset() { deltaTime = 0; time = 0; clock.Restart(); }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}

	/// <summary>Input as the host sets it: a press or release lasts one frame, a hold until released.</summary>
	public static class Input
	{
		public static Vector3 mousePosition;
		static bool held, down, up;
		/// <summary>
		/// Always 0 here, while Unity counts the touches on the screen.
		/// </summary>
		public static int touchCount => 0;
		/// <summary>
		/// The index is ignored and the mouse position comes back as a stationary touch, where
		/// Unity returns the touch at that index.
		/// </summary>
		public static Touch GetTouch(int index) => new Touch { position = mousePosition, phase = TouchPhase.Stationary };
		/// <summary>
		/// Only button 0 is tracked; Unity also reports buttons 1 and 2.
		/// </summary>
		public static bool GetMouseButton(int button) => button == 0 && held;
		public static bool GetMouseButtonDown(int button) => button == 0 && down;
		public static bool GetMouseButtonUp(int button) => button == 0 && up;

		public static void Press(Vector3 position) { mousePosition = position; held = down = true; }
		public static void Release() { held = false; up = true; }
		internal static void EndFrame() { down = up = false; }
	}

	public static class Debug
	{
		public static TextWriter Output = Console.Error;
		public static void Log(object message) => Output.WriteLine(message);
		public static void LogWarning(object message) => Output.WriteLine("Warning: " + message);
		public static void LogError(object message) => Output.WriteLine("Error: " + message);
	}

	public static class Application
	{
		public static string persistentDataPath = Path.Combine(Path.GetTempPath(), "unity-persistent");
		public static string streamingAssetsPath = "StreamingAssets";
		public static bool isEditor = true;
		public static string version = "1.0";
		public static Action<string> UrlOpened = url => Console.WriteLine("OpenURL " + url);
		public static void LoadLevel(int index) => EngineHost.RequestLoad(index);
		public static AsyncOperation LoadLevelAsync(int index) { EngineHost.RequestLoad(index); return new AsyncOperation(); }
		public static void OpenURL(string url) => UrlOpened(url);
	}

	public static class SystemInfo
	{
		public static string deviceModel => Environment.MachineName;
		/// <summary>
		/// Unity gives a per-device identifier; this stub gives the machine name, the same as
		/// deviceModel.
		/// </summary>
		public static string deviceUniqueIdentifier => Environment.MachineName;
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed, assignable values, where Unity reports the real screen size.
		/// </summary>
		public static int width = 450, height = 800;
	}

	/// <summary>Kept in a file under persistentDataPath.</summary>
	public static class PlayerPrefs
	{
		static string File => Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");
		static Dictionary<string, string> Load() => System.IO.File.Exists(File)
			? System.IO.File.ReadAllLines(File).Select(l => l.Split('\t')).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();
		static Dictionary<string, string> values;
		static string loadedFrom;
		static Dictionary<string, string> Values { get { if (loadedFrom != File) { values = Load(); loadedFrom = File; } return values; } }
		public static string GetString(string key, string defaultValue) => Values.TryGetValue(key, out var v) ? v : defaultValue;
		public static void SetString(string key, string value) => Values[key] = value;
		public static void Save()
		{
			Directory.CreateDirectory(Application.persistentDataPath);
			System.IO.File.WriteAllLines(File, Values.Select(p => p.Key + "\t" + p.Value));
		}
	}

	public sealed class WWWForm
	{
		internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
		public void AddField(string fieldName, string value) => fields.Add(new KeyValuePair<string, string>(fieldName, value));
		public void AddField(string fieldName, int i) => AddField(fieldName, i.ToString());
	}

	/// <summary>A real HTTP request (HttpClient, so http_proxy applies); file paths are read as they are.</summary>
	public sealed class WWW
	{
		static readonly HttpClient client = new HttpClient();
		readonly Task<(byte[] bytes, string error)> task;

		public WWW(string url) : this(url, null) { }
		public WWW(string url, WWWForm form)
		{
			task = Send(url, form);
		}

		static async Task<(byte[], string)> Send(string url, WWWForm form)
		{
			try
			{
				if (!url.Contains("://") || url.StartsWith("file://")) return (await File.ReadAllBytesAsync(url.Replace("file://", "")), null);
				using var response = form == null ? await client.GetAsync(url) : await client.PostAsync(url, new FormUrlEncodedContent(form.fields));
				var body = await response.Content.ReadAsByteArrayAsync();
				return response.IsSuccessStatusCode ? (body, null) : (body, (int)response.StatusCode + " " + response.ReasonPhrase);
			}
			catch (Exception e) { return (null, e.Message); }
		}

		/// <summary>Polling waits a little real time, so a loopback reply lands within one frame.</summary>
		public bool isDone => task.IsCompleted || task.Wait(100);
		/// <summary>
		/// Reading error or bytes goes through isDone, which may block for up to 100 ms of real
		/// time; Unity's isDone never waits.
		/// </summary>
		public string error => isDone ? task.Result.error : null;
		public byte[] bytes => isDone ? task.Result.bytes : null;
		public string text => bytes == null ? null : System.Text.Encoding.UTF8.GetString(bytes);
	}

	[AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public sealed class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
	[AttributeUsage(AttributeTargets.Field)] public sealed class SpaceAttribute : Attribute { public SpaceAttribute(float height) { } }
	[AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteInEditMode : Attribute { }
}
