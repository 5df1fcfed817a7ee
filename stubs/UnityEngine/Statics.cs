// Stand-in for the Unity engine API (UnityEngine), not the engine: time, scene loads, screen,
// random numbers, logging, PlayerPrefs kept in a file, the Resources registry, immediate-mode GUI
// buttons, and WWW and Ping over the machine's own network stack.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Threading.Tasks;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float timeScale { get; set; } = 1;
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; } = "";
		public static void LoadLevel(string name) => Engine.pendingLoad = name;
		/// <summary>
		/// Only prints the address. Unity opens it in a browser.
		/// </summary>
		public static void OpenURL(string url) => Engine.Print("open url: " + url);
	}

	public static class Screen
	{
		/// <summary>
		/// The size is fixed at 1280 by 720, whereas Unity reports the real screen or window size.
		/// </summary>
		public static int height => 720;
		public static int width => 1280;
		public static int sleepTimeout { get; set; }
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Random
	{
		static System.Random random = new System.Random();
		public static void InitState(int seed) => random = new System.Random(seed);
		public static int Range(int min, int max) => min < max ? random.Next(min, max) : min;
		public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
	}

	public static class Debug
	{
		public static void Log(object message) => Engine.Print(message?.ToString());
	}

	/// <summary>Kept in a file (playerprefs.txt in the current folder unless FilePath names another).</summary>
	public static class PlayerPrefs
	{
		static string path = "playerprefs.txt";
		static Dictionary<string, object> values;

		public static string FilePath
		{
			get => path;
			set { path = value; values = null; }
		}

		static Dictionary<string, object> Values => values ??= !File.Exists(path) ? new Dictionary<string, object>() :
			File.ReadAllLines(path).Select(l => l.Split('\t', 3)).Where(p => p.Length == 3).ToDictionary(p => p[0], p =>
				p[1] == "int" ? int.Parse(p[2], CultureInfo.InvariantCulture) : p[1] == "float" ? float.Parse(p[2], CultureInfo.InvariantCulture) : (object)p[2]);

		public static int GetInt(string key) => Values.TryGetValue(key, out object v) && v is int i ? i : 0;
		public static float GetFloat(string key) => Values.TryGetValue(key, out object v) && v is float f ? f : 0;
		public static string GetString(string key) => Values.TryGetValue(key, out object v) && v is string s ? s : "";
		public static void SetInt(string key, int value) => Values[key] = value;
		public static void SetFloat(string key, float value) => Values[key] = value;
		public static void SetString(string key, string value) => Values[key] = value;
		public static void DeleteAll() => Values.Clear();

		public static void Save() => File.WriteAllLines(path, Values.Select(kv => kv.Key + "\t" +
			(kv.Value is int i ? "int\t" + i.ToString(CultureInfo.InvariantCulture) : kv.Value is float f ? "float\t" + f.ToString("R", CultureInfo.InvariantCulture) : "string\t" + kv.Value)));
	}

	public static class Resources
	{
		public static T Load<T>(string path) where T : Object => Engine.Assets.TryGetValue(path, out Object o) ? o as T : null;
	}

	public static class GUI
	{
		public static Color color = Color.white;
		/// <summary>
		/// The rectangle is ignored, so a pressed label clicks every button with that text. Unity
		/// only clicks when the pointer is inside the rectangle.
		/// </summary>
		public static bool Button(Rect position, string text) => Engine.pressed.Contains(text);
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute { }

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	/// <summary>A real HTTP GET; the proxy setting (http_proxy, or HttpClient.DefaultProxy) applies.</summary>
	public class WWW
	{
		readonly Task<string> request;

		public WWW(string url) { request = Get(url); }

		static async Task<string> Get(string url)
		{
			using HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
			HttpResponseMessage response = await client.GetAsync(url);
			response.EnsureSuccessStatusCode();
			return await response.Content.ReadAsStringAsync();
		}

		public bool isDone => request.IsCompleted;
		public string error => !request.IsCompleted || request.IsCompletedSuccessfully ? null : request.Exception?.InnerException?.Message ?? "request cancelled";
	}

	/// <summary>A real ping: isDone once the address has answered.</summary>
	public class Ping
	{
		readonly Task<PingReply> reply;
		public Ping(string address) { reply = new System.Net.NetworkInformation.Ping().SendPingAsync(address); }
		public bool isDone => reply.IsCompletedSuccessfully && reply.Result.Status == IPStatus.Success;
	}
}
