using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// The engine's part at run time: boots the build, feeds input and runs frames at a fixed step.
/// The host's commands and the tests both go through here.
/// </summary>
public static class Game
{
	public const float Frame = 1f / 30f;

	/// <summary>
	/// A new run on the desktop or on Android, started at MainMenuScene.
	/// </summary>
	public static void Boot(bool android)
	{
		Engine.Reset();
		Application.platform = android ? RuntimePlatform.Android : RuntimePlatform.LinuxPlayer;
		Scenes.Register(android);
		Load("MainMenuScene");
	}

	/// <summary>
	/// As Application.LoadLevel: the scene comes at the end of the frame.
	/// </summary>
	public static void Load(string scene)
	{
		Application.LoadLevel(scene);
		Engine.Step(Frame);
	}

	/// <summary>
	/// The active object of that name, else an inactive one.
	/// </summary>
	public static GameObject Find(string name)
	{
		return GameObject.Find(name) ?? Engine.Objects.FirstOrDefault(o => o.name == name);
	}

	/// <summary>
	/// Where the object is on the screen: a GUITexture's centre, else its point under the HUD camera.
	/// </summary>
	public static Vector3 ScreenPoint(GameObject o)
	{
		GUITexture texture = o.GetComponent<GUITexture>();
		Vector3 p = o.transform.position;
		if (texture != null) return new Vector3(p.x * Screen.width + texture.pixelInset.x + texture.pixelInset.width / 2f, p.y * Screen.height + texture.pixelInset.y + texture.pixelInset.height / 2f, 0f);
		return GameObject.FindWithTag("HUDCamera").GetComponent<Camera>().WorldToScreenPoint(p);
	}

	public static void Click(string name)
	{
		Vector3 at = ScreenPoint(Find(name));
		Engine.Pointer(true, at);
		Engine.Step(Frame);
		Engine.Pointer(false, at);
		Engine.Step(Frame);
	}

	public static void Hold(string name, float dx, float dy, float seconds)
	{
		Vector3 at = ScreenPoint(Find(name));
		Engine.Pointer(true, at);
		Engine.Step(Frame);
		Engine.Pointer(true, at + new Vector3(dx, dy, 0f));
		Wait(seconds);
		Engine.Pointer(false, at + new Vector3(dx, dy, 0f));
		Engine.Step(Frame);
		Engine.Step(Frame);
	}

	public static void Key(string key)
	{
		Engine.Key(key, true);
		Engine.Step(Frame);
		Engine.Key(key, false);
	}

	public static void Wait(float seconds)
	{
		for (int i = 0; i < Math.Round(seconds / Frame) && !Engine.HasQuit; i++) Engine.Step(Frame);
	}

	public static string Show(GameObject o)
	{
		Transform t = o.transform;
		string line = o.name + ": active " + o.activeInHierarchy + ", position " + t.position + ", rotation " + t.eulerAngles + ", scale " + t.localScale;
		TextMesh text = o.GetComponent<TextMesh>();
		SpriteRenderer sprite = o.GetComponent<SpriteRenderer>();
		if (text != null) line += ", text \"" + text.text + "\"";
		if (sprite != null) line += ", sprite " + sprite.sprite + (sprite.enabled ? "" : " (hidden)");
		if (o.animation != null) line += ", clip " + (o.animation.playingClip ?? "none");
		return line;
	}

	/// <summary>
	/// One command of the host: load, click, key, hold, wait or show.
	/// </summary>
	public static void Run(string line)
	{
		string[] w = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return;
		Func<int, float> number = i => float.Parse(w[i], CultureInfo.InvariantCulture);
		GameObject o = w.Length > 1 ? Find(w[1]) : null;
		try
		{
			if (w[0] == "load" && w.Length == 2) Load(w[1]);
			else if (w[0] == "key" && w.Length == 2) Key(w[1]);
			else if (w[0] == "wait" && w.Length == 2) Wait(number(1));
			else if (w.Length < 2 || w[0] != "click" && w[0] != "hold" && w[0] != "show") Console.WriteLine("unknown command: " + line);
			else if (o == null) Console.WriteLine("no object named " + w[1]);
			else if (w[0] == "click" && w.Length == 2) Click(w[1]);
			else if (w[0] == "hold" && w.Length == 5) Hold(w[1], number(2), number(3), number(4));
			else if (w[0] == "show" && w.Length == 2) Console.WriteLine(Show(o));
			else Console.WriteLine("unknown command: " + line);
		}
		catch (FormatException)
		{
			Console.WriteLine("not a number in: " + line);
		}
	}
}
