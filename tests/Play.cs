using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a clean engine, with the game's statics back at their defaults and the
/// example's scenes registered.
/// </summary>
public abstract class Play
{
	protected Play()
	{
		Engine.Reset();
		foreach (var field in typeof(MainScript).Assembly.GetTypes().SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)).Where(f => !f.IsLiteral && !f.IsInitOnly))
			field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
		Scenes.Register();
	}

	protected static int Logged(string text) => Engine.Log.Count(line => line != null && line.Contains(text));

	protected static GameObject Find(string name) => GameObject.Find(name);

	protected static void Key(string name)
	{
		Engine.Key(name);
		Engine.Frame();
	}

	/// <summary>The screen pixel over world point x, y of the main camera.</summary>
	static (float, float) Pixel(float x, float y)
	{
		var camera = Camera.main;
		var at = camera.transform.position;
		float height = camera.orthographicSize, width = height * Screen.width / Screen.height;
		return (((x - at.x) / width + 1) / 2 * Screen.width, ((y - at.y) / height + 1) / 2 * Screen.height);
	}

	protected static void Press(float x, float y)
	{
		var (px, py) = Pixel(x, y);
		Engine.Press(px, py);
		Engine.Frame();
	}

	protected static void Move(float x, float y)
	{
		var (px, py) = Pixel(x, y);
		Engine.Move(px, py);
		Engine.Frame();
	}

	protected static void Release()
	{
		Engine.Release();
		Engine.Frame();
	}

	protected static void Tap(float x, float y)
	{
		Press(x, y);
		Release();
	}

	protected static Vector3 Chara => Find("CHARA").transform.position;

	/// <summary>A key, then time for the move and its cooldown.</summary>
	protected static void Step(string key)
	{
		Key(key);
		Engine.Run(0.3f);
	}

	/// <summary>The farm after Boot's first run, in PC mode, with the title gone and the round started.</summary>
	protected static MainScript Farm(Action before = null, bool start = true)
	{
		PlayerPrefs.SetInt("ScreenSet2", 3);
		PlayerPrefs.SetInt("bgm", 1);
		PlayerPrefs.SetInt("currentLevel", 1);
		PlayerPrefs.SetInt("TotalUnlocked", 1);
		PlayerPrefs.SetInt("offerCounter", 2);
		ScreenCalibrate.PCMode = true;
		TitleHide.titleHidden = true;
		before?.Invoke();
		Engine.LoadLevel("Scene - Farm");
		Engine.Run(0.2f);
		if (start)
			Key("space");
		return Camera.main.GetComponent<MainScript>();
	}
}
