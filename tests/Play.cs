using GssAdSdk;
using UnityEngine;
using Xunit;

// The engine and the game keep static state, as in Unity: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs the game through the host, as a first start on a device.
/// </summary>
static class Play
{
	public static void Start(string scene = null, bool android = false)
	{
		StaticVariables.soundsEnabled = StaticVariables.iseffects = true;
		StaticVariables.resetValues();
		TenlogixAds.tenlogixAdsSdk_initialized = TenlogixAds.unityAdAvailable = false;
		Game.Boot(android);
		if (scene != null) Game.Load(scene);
	}

	/// <summary>
	/// Level n after its intro, with the objective closed.
	/// </summary>
	public static void Level(int n, bool android = false)
	{
		Start("Level" + n, android);
		Game.Wait(3.2f);
		Game.Click("OK");
	}

	public static GameObject O(string name) { return Game.Find(name); }
	public static bool Active(string name) { return O(name) != null && O(name).activeInHierarchy; }
	public static bool Said(string line) { return Engine.Reports.Contains(line); }
	public static T Get<T>(string name) where T : Component { return O(name).GetComponent<T>(); }
	public static void Frame() { Engine.Step(Game.Frame); }
	public static void Press(string name, bool down) { Engine.Pointer(down, Game.ScreenPoint(O(name))); Frame(); }
	public static void MovePlayer(float x, float z) { O("Player").transform.position = new Vector3(x, 0f, z); }
}
