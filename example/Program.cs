// The host's part for one walk through the game's first scenes on the engine stand-in: it builds each
// scene's objects as plain placeholders when a scene loads, steps frames and taps as a player would.
// Route: Logo, Title, Play, the story pages, world 1, the level select page, level 1.
using System;
using System.IO;
using UnityEngine;

static class Program
{
	static void Main()
	{
		// PlayerPrefs live in a file beside the executable, and SetPrefsPath reads that file at
		// once, so values flushed by an earlier run are seen by this one.
		string prefs = Path.Combine(AppContext.BaseDirectory, "prefs");
		Directory.CreateDirectory(prefs);
		Engine.SetPrefsPath(Path.Combine(prefs, "PlayerPrefs.txt"));
		// With the camera's orthographicSize of 5, the 640 pixels of height span 10 world units,
		// so one pixel is 0.015625 units; Tap depends on this mapping.
		Engine.SetScreen(960, 640);
		Application.LoadLevel(0);
		string shown = null;
		// At most 1000 frames of 0.1 s each, so the walk stops after 100 seconds of game time even
		// if no level's own scene is reached.
		for (int frame = 0; frame < 1000; frame++)
		{
			// A scene loaded by index with no name is labelled by its index, which is how the
			// first scene matches "index 0" in Build.
			string scene = Application.loadedLevelName != "" ? Application.loadedLevelName : "index " + Application.loadedLevel;
			// Build runs once per scene, on the first frame whose label differs from the last one
			// shown; the frames in between only step.
			if (scene != shown)
			{
				shown = scene;
				Console.WriteLine("Scene loaded: " + scene);
				if (!Build(scene))
				{
					return;
				}
			}
			Engine.Step(0.1f);
		}
	}

	/// <summary>Builds the scene's objects and plays it; false once the level's own scene is reached.</summary>
	static bool Build(string scene)
	{
		// Loading a level destroys every scene object that is not kept, so each scene gets a fresh
		// camera; Camera.main finds it by the MainCamera tag, and Tap needs it.
		GameObject cam = new GameObject("Main Camera");
		cam.tag = "MainCamera";
		cam.transform.position = new Vector3(0, 0, -10);
		cam.AddComponent<Camera>();
		switch (scene)
		{
		case "index 0":
			Logo logo = new GameObject("Logo").AddComponent<Logo>();
			logo.LogoProfab = new[] { Engine.Prefab("Logo 1"), Engine.Prefab("Logo 2") };
			Console.WriteLine("  shows " + logo.LogoProfab[0].name + ", then " + logo.LogoProfab[1].name + ", " + logo.ShowTime + " s each");
			break;
		case "Title":
			cam.AddComponent<MouseTouch>();
			Title title = new GameObject("Title").AddComponent<Title>();
			title.touchToStart = Engine.Prefab("Touch to start");
			// The button sits at (0, -2), so the second tap lands on its collider while the first,
			// at (3, 2), misses it.
			title.ButtonGroup = new[] { Box(Engine.Prefab("Button_Play"), new Vector3(0, -2, 0)) };
			title.ButtonGroup[0].AddComponent<Button>().ButtonIs = Button.ButtonScript.Button_Play;
			// 44100 * 60 samples at 44100 Hz make a 60-second clip, which is longer than the
			// frames this scene steps.
			title.TitleSound = AudioClip.Create("Title music", 44100 * 60, 1, 44100, false);
			// One frame lets the script's Start run before the prompt and the music are checked;
			// Instantiate names each copy with "(Clone)", and the Finds below rely on that.
			Engine.Step(0.1f);
			Console.WriteLine("  prompt shown: " + (GameObject.Find("Touch to start(Clone)") != null) + "; music playing: " + SoundManager.isSoundPlaying("TitleSound"));
			Tap(new Vector3(3, 2, 0));
			Console.WriteLine("  after a tap: prompt shown: " + (GameObject.Find("Touch to start(Clone)") != null) + "; buttons: " + GameObject.Find("Button_Play(Clone)").name);
			Tap(new Vector3(0, -2, 0));
			break;
		case "GameCartoon":
			Cartoon cartoon = new GameObject("Cartoon").AddComponent<Cartoon>();
			cartoon.cartoonGroup = new[] { Engine.Prefab("Page 1"), Engine.Prefab("Page 2"), Engine.Prefab("Page 3") };
			Engine.Step(0.1f);
			for (int page = 1; page <= 3; page++)
			{
				Console.WriteLine("  shows " + (GameObject.Find("Page " + page + "(Clone)") != null ? "Page " + page : "nothing"));
				Tap(Vector3.zero);
			}
			break;
		case "SceneSelect":
			new GameObject("SceneSelect").AddComponent<SceneSelect>();
			IphoneSelectScreen select = cam.AddComponent<IphoneSelectScreen>();
			select.GameObjectDistance = new Vector2(6, 0);
			select.selectGameObject = new GameObject[4];
			for (int i = 0; i < 4; i++)
			{
				select.selectGameObject[i] = Box(Engine.Prefab("World " + (i + 1)), Vector3.zero);
				select.selectGameObject[i].AddComponent<Button>().ButtonIs = Button.ButtonScript.Button_Scene_1 + i;
			}
			// The first three worlds get consecutive values counted from Button_Scene_1; the
			// fourth is then set by name, so it gets Button_Scene_4 whatever value Button_Scene_1
			// + 3 has.
			select.selectGameObject[3].GetComponent<Button>().ButtonIs = Button.ButtonScript.Button_Scene_4;
			Engine.Step(0.1f);
			Console.WriteLine("  world 1 at " + GameObject.Find("select_0").transform.position + ", world 2 at " + GameObject.Find("select_1").transform.position + "; tapping world 1");
			Tap(Vector3.zero);
			break;
		case "LevelSelect":
			GameObject back = new GameObject("BackGround");
			back.AddComponent<MeshRenderer>();
			LevelSelectBackGround background = back.AddComponent<LevelSelectBackGround>();
			background.SceneMaterial = new[] { Blank("World 1 sky"), Blank("World 2 sky"), Blank("World 3 sky"), Blank("World 4 sky") };
			// Level tile is a prefab, so the Button and LevelPlan added to it are never woken;
			// only copies instantiated into the scene run and are found.
			GameObject tile = Box(Engine.Prefab("Level tile"), Vector3.zero);
			tile.AddComponent<Button>().ButtonIs = Button.ButtonScript.Button_LevelPan;
			LevelPlan plan = tile.AddComponent<LevelPlan>();
			plan.BackGround_N = Blank("locked");
			plan.BackGround_W = Blank("open");
			// One placeholder prefab stands for all five parts.
			plan.Rabbit_N = plan.Rabbit_X = plan.Prison_Blue = plan.Prison_Gray = plan.RadishGoup = Engine.Prefab("Tile part");
			plan.Radish_1 = Engine.Prefab("1 star");
			plan.Radish_2 = Engine.Prefab("2 stars");
			plan.Radish_3 = Engine.Prefab("3 stars");
			// Eleven number prefabs: indices 0 to 9 are named after their digit, and index 10 is
			// named "-".
			plan.LevelNum = new GameObject[11];
			for (int i = 0; i < 11; i++)
			{
				plan.LevelNum[i] = Engine.Prefab(i < 10 ? i.ToString() : "-");
			}
			LevelPlanCreate create = new GameObject("LevelPlanCreate").AddComponent<LevelPlanCreate>();
			create.transform.position = new Vector3(-3, 1.5f, 0);
			create.levelPlan = tile;
			create.dis = new Vector3(3, 3, 0);
			Engine.Step(0.1f);
			Console.WriteLine("  background: " + back.renderer.material.name);
			// FindObjectsOfType builds an array of the requested type, so the cast holds; it lists
			// only live objects, so the prefab tile itself is skipped.
			foreach (LevelPlan shown in (LevelPlan[])UnityEngine.Object.FindObjectsOfType(typeof(LevelPlan)))
			{
				// A tile's star child is found by its copy's name; the first of the three names
				// that exists is reported.
				Transform stars = shown.transform.Find("1 star(Clone)") ?? shown.transform.Find("2 stars(Clone)") ?? shown.transform.Find("3 stars(Clone)");
				Console.WriteLine("  level " + shown.Level + ": " + shown.renderer.material.name + ", " + (stars == null ? "no stars" : stars.name.Replace("(Clone)", "")));
			}
			Tap(new Vector3(-3, 1.5f, 0));
			break;
		case "Loading":
			new GameObject("Loading").AddComponent<Loading>();
			break;
		// Any scene not listed is taken as the level's own scene, and returning false makes Main
		// end the walk.
		default:
			Console.WriteLine("  level " + GameData.getGameLevel() + "'s own scene");
			return false;
		}
		return true;
	}

	/// <summary>A button's placeholder: a unit box collider and a renderer on the "Button" layer.</summary>
	static GameObject Box(GameObject g, Vector3 position)
	{
		g.layer = LayerMask.NameToLayer("Button");
		g.transform.position = position;
		g.AddComponent<BoxCollider>();
		g.AddComponent<MeshRenderer>();
		return g;
	}

	static Material Blank(string name)
	{
		Material m = new Material();
		m.name = name;
		return m;
	}

	/// <summary>A press and a release on the screen point over a world point, a frame each.</summary>
	static void Tap(Vector3 world)
	{
		// For example, world (3, 2) with the camera at (0, 0, -10) on a 960 by 640 screen maps to
		// pixel (672, 448), and z becomes 10.
		Vector3 s = Camera.main.WorldToScreenPoint(world);
		Engine.SetMouse(s.x, s.y, true);
		// SetMouse only records the change, and the scripts see it during the next Step; so the
		// press and the release each take a frame, and a tap advances time by 0.2 s.
		Engine.Step(0.1f);
		Engine.SetMouse(s.x, s.y, false);
		Engine.Step(0.1f);
	}
}
