/*
 * Builds each scene in code when Engine loads it. Register files the builders in index order:
 * MainMenuScene at 0, CheetahSelection at 1, and Level1 to Level9 at 2 to 10. Every builder begins
 * with Hud, makes objects through Make, which files each one under its name in a shared table, and
 * attaches scripts through Script, which copies matching objects from that table into the script's
 * public fields. A script sees only objects made before it, so each builder makes what a script
 * uses before the script itself. Level also reads the android flag that Register stores to choose
 * the joystick script.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The part of Unity's scene files: a builder for each scene that the code loads, in build order,
/// making what the scene's scripts look up and wire, with the scripts of src/ on them. A script's
/// public field takes the object of its name, as the Inspector would; the rest is set by hand. The
/// HUD lies around y 500, away from the world, where the HUD camera looks.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Keys ignore case, so a field named Play would take the object play. A later object with the
	/// same name replaces the earlier entry.
	/// </summary>
	static readonly Dictionary<string, GameObject> named = new Dictionary<string, GameObject>(StringComparer.OrdinalIgnoreCase);
	static bool android;

	public static void Register(bool onAndroid)
	{
		android = onAndroid;
		Engine.AddScene("MainMenuScene", MainMenu);
		Engine.AddScene("CheetahSelection", LevelSelect);
		for (int i = 1; i <= 9; i++)
		{
			// This copy is needed because a for loop shares one i across its lambdas. Without n,
			// every level builder would see 10, and Animal would index past its nine kinds.
			int n = i;
			Engine.AddScene("Level" + n, () => Level(n));
		}
	}

	static GameObject Make(string name, GameObject parent = null, float x = 0f, float y = 0f, float z = 0f, string tag = "Untagged", bool active = true)
	{
		GameObject go = new GameObject(name) { tag = tag };
		if (parent != null) go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3(x, y, z);
		go.SetActive(active);
		named[name] = go;
		return go;
	}

	static T Script<T>(GameObject go) where T : Component, new()
	{
		T script = go.AddComponent<T>();
		foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			GameObject o;
			// A field with no object of its name keeps its value. A Component field takes that
			// object's component of the field's own type.
			if (!named.TryGetValue(f.Name, out o)) continue;
			if (f.FieldType == typeof(GameObject)) f.SetValue(script, o);
			else if (typeof(Component).IsAssignableFrom(f.FieldType)) f.SetValue(script, o.GetComponent(f.FieldType));
		}
		return script;
	}

	static GameObject Button(string name, GameObject parent, float x, float y, bool active = true)
	{
		GameObject b = Make(name, parent, x, y, 0f, "Button", active);
		b.AddComponent<SpriteRenderer>().sprite = new Sprite(name);
		b.AddComponent<BoxCollider>();
		b.AddComponent<DialogButton>();
		return b;
	}

	static AudioSource Sound(string name)
	{
		AudioSource source = Make(name).AddComponent<AudioSource>();
		source.clip = new AudioClip(name, 1f);
		return source;
	}

	/// <summary>
	/// Looping clips by name; clips played once as name:seconds.
	/// </summary>
	static Animation Clips(GameObject go, string loops, string once)
	{
		Animation a = go.AddComponent<Animation>();
		foreach (string c in loops.Split(' ')) a.AddClip(c, 1f, true);
		// Each once entry must be name:seconds, so attack:2 is a clip 2 seconds long. Every
		// looping clip is 1 second long.
		foreach (string c in once.Split(' ')) a.AddClip(c.Split(':')[0], float.Parse(c.Split(':')[1], CultureInfo.InvariantCulture), false);
		return a;
	}

	/// <summary>
	/// Begins a scene: the names start anew, and the HUD camera comes first, with blank clips named
	/// after AudioScript's fields.
	/// </summary>
	static void Hud()
	{
		// Clearing first keeps the previous scene's objects, destroyed by the load, out of this
		// scene's field wiring.
		named.Clear();
		GameObject hud = Make("HudCamera", null, 0f, 500f, -10f, "HUDCamera");
		hud.AddComponent<Camera>();
		AudioScript audio = hud.AddComponent<AudioScript>();
		foreach (FieldInfo f in typeof(AudioScript).GetFields())
			if (f.FieldType == typeof(AudioClip)) f.SetValue(audio, new AudioClip(f.Name, f.Name == "bgMusic" ? 60f : 1f));
	}

	static void MainMenu()
	{
		Hud();
		Button("play", null, 0f, 502f);
		Button("sound", null, 6f, 502f, false);
		Button("rateus", null, -4f, 497f);
		Button("moreapp", null, 0f, 497f);
		Button("Settings", null, 6f, 497f);
		Button("FbLike", null, 6f, 499.5f, false);
		// This is made after the buttons so that fields named after them are filled. The buttons
		// sound and FbLike start inactive but are still in the table.
		Script<MainMenuClickListener>(Make("MenuListener"));
		GameObject rate = Make("RateUs", null, 0f, 500f);
		Button("NotNow", rate, -3f, -1.5f);
		Button("Rate", rate, 3f, -1.5f);
		Sound("btnClickSound");
		// This comes last, so fields named NotNow, Rate or btnClickSound find those objects.
		Script<RateUsMenuButtons>(rate);
	}

	static void LevelSelect()
	{
		Hud();
		GameObject bright = Make("BrightButtons"), dark = Make("DarkButtons");
		for (int i = 0; i < 9; i++)
		{
			// There are five buttons to a row, with rows 3 apart. For i = 7, x is -6 + 2*3 = 0 and
			// y is 502 - 1*3 = 499, which places Level8.
			float x = -6f + i % 5 * 3f, y = 502f - i / 5 * 3f;
			Button("Level" + (i + 1), bright, x, y);
			// Each dark twin lies exactly under its bright button, with a sprite renderer but no
			// sprite and no collider.
			Make("Dark" + (i + 1), dark, x, y).AddComponent<SpriteRenderer>();
		}
		Button("Back", null, -7f, 496f);
		Make("loading", null, 0f, 500f).AddComponent<SpriteRenderer>().enabled = false;
		GameObject model = Make("Model", null, 0f, 0f, 5f);
		Make("Cheetah", model);
		Script<RotateDog>(model);
		Script<LevelClickListeners>(Make("LevelSelect"));
	}

	static GameObject Dialog(string name, GameObject parent, bool active, params string[] buttons)
	{
		GameObject d = Make(name, parent, 0f, 500f, 0f, "Untagged", active);
		// Buttons sit 3 apart, centred on the dialog and 2 below it. Three buttons go to x -3, 0
		// and 3; two go to -1.5 and 1.5.
		for (int i = 0; i < buttons.Length; i++) Button(buttons[i], d, (i - (buttons.Length - 1) / 2f) * 3f, -2f);
		return d;
	}

	static void Level(int n)
	{
		Hud();
		GameObject player = Make("Player", null, 0f, 0f, 0f, "Player");
		Clips(player, "idle walk run walkback", "attack:2 attackNail:1 die:2");
		player.AddComponent<CharacterController>().size = new Vector3(1f, 2f, 1f);
		Make("PlayerSide", player, 0f, 0f, 0.8f, "PlayerSide").AddComponent<BoxCollider>();
		Make("DeerHunt", player, 0f, 0f, 1.5f);
		Make("EnemyHuntPos", player);
		// This is an alias, so a field named Source takes the player.
		named["Source"] = player;

		// The camera starts where SmoothFollowCSharp's default distance of 6.78 and height of 1.5
		// place it, behind a player at the origin facing +z.
		GameObject cam = Make("MainCamera", null, 0f, 1.5f, -6.78f, "MainCamera");
		cam.AddComponent<Camera>();
		cam.AddComponent<SmoothFollowCSharp>().target = player.transform;
		cam.AddComponent<SmoothLookAt>().target = player.transform;
		Animation intro = cam.AddComponent<Animation>();
		// The clip's time is counted in scaled game time. After 3 seconds, the camera's object
		// receives the message GUION.
		intro.AddClip("intro", 3f, false, "GUION");
		intro.Play("intro");
		Make("SideCamera", Make("pivot"), 4f, 1f, 0f, "Untagged", false).AddComponent<Camera>();

		GameObject gui = Make("GUIPart");
		GameObject joystick = Make("Joystick", Make("Controls", gui), 0.12f, 0.15f);
		// The 128-pixel inset is centred on the viewport point, so Game.ScreenPoint aims at 12% of
		// the screen width and 15% of its height.
		joystick.AddComponent<GUITexture>().pixelInset = new Rect(-64f, -64f, 128f, 128f);
		if (android) Script<PlayerJoyStick>(joystick);
		else Script<PlayerJoyStickMouse>(joystick);
		Script<MultiresolutionObject>(joystick);
		GameObject red = Make("red", Make("Bars", gui, -4f, 504f));
		red.transform.localScale = new Vector3(1f, 0.1f, 0.1f);
		Script<HealthBarManager>(red);
		Button("AttackButton", gui, 6f, 497f);
		Button("Skip", gui, 6f, 501f, false);
		Button("PauseButton", gui, -7f, 504f);
		Button("CameraButton", gui, 4f, 504f);
		Button("CameraRotate", gui, 6f, 504f);
		foreach (string text in new[] { "TimeText", "NoDeerDied", "Score", "PropText" }) Make(text, gui, 0f, 505f).AddComponent<TextMesh>();

		GameObject objective = Dialog("Objective", gui, true, "OK");
		Script<ObjectiveDialogButtons>(objective).objectiveDialog = objective;
		GameObject pause = Dialog("PauseObject", gui, false, "resume", "restart", "MainMenu");
		PauseMenuButtons pauseMenu = Script<PauseMenuButtons>(pause);
		// This is read right after Dialog, while the table still holds the pause dialog's own
		// MainMenu button; the next dialog replaces that entry.
		pauseMenu.MainMenuButton = named["MainMenu"];
		pauseMenu.PauseObj = pause;
		foreach (string over in new[] { "ObjSuccess", "ObjFail" })
		{
			GameObject dialog = Dialog(over, gui, false, "MainMenu", "restart");
			GameoverMenuButtons menu = Script<GameoverMenuButtons>(dialog);
			// By now the table holds the MainMenu button of this dialog, made one line earlier.
			menu.MainMenuButton = named["MainMenu"];
			menu.PauseObj = dialog;
		}
		Sound("LevelSuccess");
		Sound("LevelFail");
		Script<ArrowMovement>(Make("Arrow", null, 0f, 3f, 5f));
		Prop("Wall", -3f).hitClip = new AudioClip("hit", 1f);
		Prop("Umbrella", 3f);

		GameObject main = Make("MainScript");
		// Its fields are filled at this point, so objects that Animal makes later never reach
		// MainScript, AttackButtonScript or GUICamera.
		MainScript level = Script<MainScript>(main);
		level.DeerDied = 1;
		level.TargetTime = 120f;
		Script<AttackButtonScript>(main);
		Script<GUICamera>(cam);
		Animal(n);
	}

	static Collisionwithobjects Prop(string tag, float x)
	{
		GameObject prop = Make(tag, null, x, 0f, 10f, tag);
		prop.AddComponent<BoxCollider>().size = new Vector3(2f, 2f, 1f);
		Collisionwithobjects scoring = Script<Collisionwithobjects>(prop);
		scoring.score = 50;
		// This lookup throws if PropText does not exist yet, which is why props are made after the
		// text objects.
		scoring.textdisplay = named["PropText"];
		return scoring;
	}

	/// <summary>
	/// Prey flees in levels 1, 3, 5 and 8; a predator hunts in the others.
	/// </summary>
	static void Animal(int n)
	{
		string[] kinds = { "Deer", "Crocodile", "Horse", "Cheetah", "Zebra", "Elephant", "Elephant", "Deer", "Elephant" };
		bool prey = n == 1 || n == 3 || n == 5 || n == 8;
		// The index is n - 1, so Level2 gets a Crocodile and Level8 a Deer. Prey start 3 ahead,
		// the elephants of levels 7 and 9 start at 2.5, and the rest start at 30.
		GameObject animal = Make(kinds[n - 1], null, 0f, 0f, prey ? 3f : n == 7 || n == 9 ? 2.5f : 30f, kinds[n - 1]);
		BoxCollider trigger = animal.AddComponent<BoxCollider>();
		trigger.isTrigger = true;
		// At unit scale, prey at z 3 span z 0 to 6, so this trigger already overlaps the player's
		// controller at the origin in the first frame. An animal at z 30 spans 27 to 33 and does
		// not.
		trigger.size = new Vector3(6f, 4f, 6f);
		NavMeshAgent agent = animal.AddComponent<NavMeshAgent>();
		agent.speed = 5f;
		Make("Red", animal, 0f, 3f, 0f);
		Make("Black", animal, 0f, 3f, 0.01f);
		switch (n)
		{
			case 2:
				Clips(animal, "swim", "biteHigh:1 death:2");
				Script<CrocodileBehaviour>(animal);
				break;
			case 4:
				Clips(animal, "idle run", "attack:1 death:2 die:2");
				Script<CheetahBehaviour>(animal);
				break;
			case 6:
				Clips(animal, "idle run", "attack:1 death:2");
				Script<ElephantMovement>(animal);
				break;
			case 7:
				Clips(animal, "idle", "TuskComboAttack:1 death:2");
				Script<ElephantBehavior1>(animal);
				break;
			case 9:
				Clips(animal, "idle", "TuskComboAttack:1 death:2");
				Script<ElephantBehavior>(animal);
				break;
			default:
				Clips(animal, "idle run", "death:2");
				Transform[] flee = new Transform[9];
				// Nine flee points lie on a circle of radius 30, 0.7 radians apart. DeerPos1 is at
				// (30, 0, 0) and DeerPos2 is near (22.9, 0, 19.3).
				for (int i = 0; i < 9; i++) flee[i] = Make("DeerPos" + (i + 1), null, 30f * (float)Math.Cos(i * 0.7), 0f, 30f * (float)Math.Sin(i * 0.7)).transform;
				DeerBahaviour deer = Script<DeerBahaviour>(animal);
				deer.DeerPos = flee;
				// These are set by hand because neither field is named after an object, and Script
				// never fills array fields.
				deer.mNavMeshAgent = agent;
				break;
		}
	}
}
