using UnityEngine;

/// <summary>The host's part for the tests: a fresh scene with a main camera, frames and taps.</summary>
static class Host
{
	/// <summary>An empty scene of that name with a main camera, and the game's state as at a first start.</summary>
	public static Camera Scene(string level = "")
	{
		Engine.Reset();
		Application.LoadLevel(level);
		GameData.LoadLevelData();
		GameData.setGameLevel(1);
		GameData.ResetCurLevelData();
		GameData.setIsPause(false);
		GameData.setIsShopOpen(false);
		GameData.setIsProfileOpen(false);
		GameData.setIsStaffOpen(false);
		GameData.setIsHintOpen(false);
		GameData.setIsNeedShowTouchToStart(true);
		SoundManager.SOUND_ABLE = true;
		SoundManager.CUR_LOOP_AUDIOCLIP = null;
		return MainCamera();
	}

	/// <summary>A main camera at z = -10, as each scene holds one.</summary>
	public static Camera MainCamera()
	{
		GameObject cam = new GameObject("Main Camera");
		cam.tag = "MainCamera";
		cam.transform.position = new Vector3(0, 0, -10);
		return cam.AddComponent<Camera>();
	}

	/// <summary>Frames of 0.1 s for the given time.</summary>
	public static void Run(float seconds)
	{
		for (int i = 0; i < Mathf.RoundToInt(seconds * 10); i++)
		{
			Engine.Step(0.1f);
		}
	}

	/// <summary>A press and a release on the screen point over a world point, a frame each.</summary>
	public static void Tap(Vector3 world)
	{
		Vector3 s = Camera.main.WorldToScreenPoint(world);
		Engine.SetMouse(s.x, s.y, true);
		Engine.Step(0.1f);
		Engine.SetMouse(s.x, s.y, false);
		Engine.Step(0.1f);
	}

	/// <summary>Two fingers 100 px apart about a screen point, each moved 10 px a frame from the spread from to the spread to.</summary>
	public static void Pinch(float x, float y, int from, int to)
	{
		for (int spread = from; spread != to; spread += to > from ? 10 : -10)
		{
			Engine.SetTouches(new Vector2(x - 50 - spread, y), new Vector2(x + 50 + spread, y));
			Engine.Step(0.1f);
		}
	}

	/// <summary>An object with a unit box collider and a renderer, on a layer, at a point.</summary>
	public static GameObject Box(string name, string layer, Vector3 position, Transform parent = null)
	{
		GameObject g = new GameObject(name);
		g.layer = LayerMask.NameToLayer(layer);
		g.transform.position = position;
		g.transform.parent = parent;
		g.AddComponent<BoxCollider>();
		g.AddComponent<MeshRenderer>();
		return g;
	}

	/// <summary>A button of the given kind on the "Button" layer.</summary>
	public static Button Button(Button.ButtonScript kind, Vector3 position, Transform parent = null, GameObject pressCreate = null)
	{
		Button b = Box(kind.ToString(), "Button", position, parent).AddComponent<Button>();
		b.ButtonIs = kind;
		b.NomalMaterial = new Material();
		b.PressCreate = pressCreate;
		return b;
	}

	public static AudioClip Clip(float seconds) { return AudioClip.Create("clip", (int)(seconds * 1000), 1, 1000, false); }

	public static BladeEffect Blade()
	{
		BladeEffect blade = Scene().gameObject.AddComponent<BladeEffect>();
		blade.LinePointDistance = 0.5f;
		return blade;
	}

	/// <summary>A drag along y = 0 from x = from to x = to, a world unit a frame, then a release.</summary>
	public static void Slice(float from, float to)
	{
		for (float x = from; x <= to; x += 1)
		{
			Engine.SetMouse(480 + x * 64, 320, true);
			Engine.Step(0.1f);
		}
		Engine.SetMouse(480 + to * 64, 320, false);
		Engine.Step(0.1f);
	}

	/// <summary>Digit prefabs d0 to d9 and the dash d10, as level labels use them.</summary>
	public static GameObject[] Digits()
	{
		GameObject[] digits = new GameObject[11];
		for (int i = 0; i < 11; i++)
		{
			digits[i] = Engine.Prefab("d" + i);
		}
		return digits;
	}

	/// <summary>A digit plate and the materials 0 to 9, named by digit, for a ShowNum.</summary>
	public static void Plates(ShowNum show)
	{
		show.Pan = Engine.Prefab("pan");
		show.Pan.AddComponent<MeshRenderer>();
		for (int i = 0; i < 10; i++)
		{
			show.NumMaterial[i] = new Material();
			show.NumMaterial[i].name = i.ToString();
		}
	}

	/// <summary>The names of a transform's children in order, without "(Clone)", separated by spaces.</summary>
	public static string Children(Transform t)
	{
		string names = "";
		for (int i = 0; i < t.GetChildCount(); i++)
		{
			names += " " + t.GetChild(i).name.Replace("(Clone)", "");
		}
		return names.Trim();
	}
}
