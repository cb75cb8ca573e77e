// Stand-in for the Unity engine's static services: time, input (set by the host through Engine),
// screen, application and level loading, saved prefs (in memory), physics raycasts, random
// numbers, maths and the log (standard error).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1;
		/// <summary>
		/// deltaTime is fixed at timeScale / 60 here, unlike Unity, where it is the measured frame
		/// time scaled by timeScale.
		/// </summary>
		public static float deltaTime => timeScale / 60f;
		public static float time => (float)Engine.now;
	}

	public static class Input
	{
		internal static bool down, up, held;
		internal static string key;

		public static Vector3 mousePosition { get; internal set; }
		public static bool anyKey => held || key != null;
		public static bool anyKeyDown => down || key != null;
		public static bool GetMouseButtonDown(int button) => button == 0 && down;
		public static bool GetMouseButtonUp(int button) => button == 0 && up;
		public static bool GetMouseButton(int button) => button == 0 && held;
		public static bool GetKeyDown(string name) => key == name;
		public static bool GetKeyDown(KeyCode code) => key == code.ToString().ToLower();

		internal static void Clear()
		{
			down = up = false;
			key = null;
		}
	}

	public static class Screen
	{
		public static int width { get; private set; } = 1080;
		public static int height { get; private set; } = 1920;

		public static void SetResolution(int width, int height, bool fullscreen, int preferredRefreshRate = 0)
		{
			Screen.width = width;
			Screen.height = height;
		}
	}

	public static class Application
	{
		/// <summary>
		/// targetFrameRate is ignored here; every frame advances 1/60 of a second of scaled time.
		/// </summary>
		public static int targetFrameRate;

		public static void LoadLevel(string name) => Engine.QueueLoad(name);
		public static AsyncOperation LoadLevelAsync(string name) => Engine.QueueLoad(name);
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, object> values = new Dictionary<string, object>();

		public static int GetInt(string key) => values.GetValueOrDefault(key) is int i ? i : 0;
		public static float GetFloat(string key) => values.GetValueOrDefault(key) is float f ? f : 0;
		public static string GetString(string key) => values.GetValueOrDefault(key) as string ?? "";
		public static void SetInt(string key, int value) => values[key] = value;
		public static void SetFloat(string key, float value) => values[key] = value;
		public static void SetString(string key, string value) => values[key] = value;
		public static void DeleteAll() => values.Clear();
	}

	public static class Physics
	{
		/// <summary>The nearest active collider that the ray enters within distance.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hit, float distance) => Engine.Raycast(ray, out hit, distance);
	}

	public static class Random
	{
		static System.Random numbers = new System.Random(1);

		internal static void Seed(int seed) => numbers = new System.Random(seed);

		/// <summary>max is excluded.</summary>
		public static int Range(int min, int max) => min < max ? numbers.Next(min, max) : min;
		/// <summary>
		/// max is never returned here, unlike Unity, whose float Range includes max.
		/// </summary>
		public static float Range(float min, float max) => min + (float)numbers.NextDouble() * (max - min);

		public static Vector2 insideUnitCircle
		{
			get
			{
				double angle = numbers.NextDouble() * 2 * Math.PI, radius = Math.Sqrt(numbers.NextDouble());
				return new Vector2((float)(Math.Cos(angle) * radius), (float)(Math.Sin(angle) * radius));
			}
		}
	}

	public static class Mathf
	{
		public static float Abs(float f) => Math.Abs(f);
		public static float Clamp01(float f) => Math.Clamp(f, 0, 1);
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Engine.Log.Add(message?.ToString());
			Console.Error.WriteLine(message);
		}

		public static void LogError(object message) => Log("Error: " + message);
	}
}
