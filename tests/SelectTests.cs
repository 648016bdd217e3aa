/*
 * Tests the world and level select screens and the zoom camera. It covers a swipe carousel that
 * snaps a world to the target and opens it, the back and world buttons, the six-tile level page,
 * pinch zoom limits, and a tile tap that passes through Loading. Tile is the shared prefab that
 * the page test and the tap test instantiate, and Parts flattens a tile's material and children
 * into one string for comparison.
 */
using UnityEngine;
using Xunit;

public class SelectTests
{
	static Material Named(string name)
	{
		Material m = new Material();
		m.name = name;
		return m;
	}

	[Fact]
	public void DragSnapsTheNearestWorldOntoTheTargetAndItsButtonOpensTheWorld()
	{
		Camera cam = Host.Scene("SceneSelect");
		IphoneSelectScreen select = cam.gameObject.AddComponent<IphoneSelectScreen>();
		// Worlds are spaced 6 units apart, so select_1 starts at x 6.
		select.GameObjectDistance = new Vector2(6, 0);
		select.selectGameObject = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			select.selectGameObject[i] = Host.Button(Button.ButtonScript.Button_Scene_1 + i, Vector3.zero, Engine.Prefab("world" + i).transform).gameObject;
		}
		select.isShowPages = true;
		select.selectObj = Engine.Prefab("dot");
		select.selectObj.AddComponent<MeshRenderer>();
		IphoneSelectSphere dot = select.selectObj.AddComponent<IphoneSelectSphere>();
		dot.selectMaterial = Named("on");
		Engine.Step(0.1f);
		Assert.Equal(6, GameObject.Find("select_1").transform.position.x, 3);
		Engine.SetMouse(480, 320, true);
		for (int px = 20; px <= 200; px += 20)
		{
			Engine.Step(0.1f);
			Engine.SetMouse(480 - px, 320, true);
		}
		Engine.Step(0.1f);
		Assert.Equal(6 - 3.125f, GameObject.Find("select_1").transform.position.x, 3);
		// On release, the nearest world, select_1, slides onto x 0 and only its page dot takes the
		// on material.
		Engine.SetMouse(280, 320, false);
		Host.Run(1);
		Assert.Equal(0, GameObject.Find("select_1").transform.position.x, 3);
		Assert.Equal("on", GameObject.Find("selectSphere_1").renderer.material.name);
		Assert.Null(GameObject.Find("selectSphere_0").renderer.material);
		Engine.SetMouse(480, 320, true);
		Host.Run(0.6f);
		// Holding for 0.6 seconds scales the world to 6.3; releasing opens world 2 at level 19.
		Assert.Equal(6.3f, GameObject.Find("select_1").transform.localScale.x, 3);
		Engine.SetMouse(480, 320, false);
		Engine.Step(0.1f);
		Assert.Equal(19, GameData.getGameLevel());
		Assert.Equal("LevelSelect", Application.loadedLevelName);
	}

	/// <summary>
	/// World buttons set the first level of their world, 18 × (n - 1) + 1, so world 3 starts at 37
	/// and world 4 at 55, which has its own level select. Back goes to Title from the top screens
	/// and to SceneSelect from level select; from GameOver, the loaded name stays GameOver.
	/// </summary>
	[Theory]
	[InlineData(Button.ButtonScript.Button_Scene_1, "SceneSelect", 1, "LevelSelect")]
	[InlineData(Button.ButtonScript.Button_Scene_3, "SceneSelect", 37, "LevelSelect")]
	[InlineData(Button.ButtonScript.Button_Scene_4, "SceneSelect", 55, "LevelSelect_Christmas")]
	[InlineData(Button.ButtonScript.Button_Back, "SceneSelect", 1, "Title")]
	[InlineData(Button.ButtonScript.Button_Back, "ToBeContinued", 1, "Title")]
	[InlineData(Button.ButtonScript.Button_Back, "Help", 1, "Title")]
	[InlineData(Button.ButtonScript.Button_Back, "LevelSelect", 1, "SceneSelect")]
	[InlineData(Button.ButtonScript.Button_Back, "LevelSelect_Christmas", 1, "SceneSelect")]
	[InlineData(Button.ButtonScript.Button_Back, "GameOver", 1, "GameOver")]
	public void WorldAndBackButtonsGoWhereTheSceneSays(Button.ButtonScript kind, string from, int level, string to)
	{
		Host.Scene(from);
		Host.Button(kind, Vector3.zero);
		Host.Tap(Vector3.zero);
		Assert.Equal(level, GameData.getGameLevel());
		Assert.Equal(to, Application.loadedLevelName);
	}

	/// <summary>A level tile prefab with its parts, as the level select scene holds it.</summary>
	internal static GameObject Tile()
	{
		GameObject tile = Engine.Prefab("tile");
		tile.layer = LayerMask.NameToLayer("Button");
		tile.AddComponent<BoxCollider>();
		tile.AddComponent<MeshRenderer>();
		tile.AddComponent<Button>().ButtonIs = Button.ButtonScript.Button_LevelPan;
		LevelPlan plan = tile.AddComponent<LevelPlan>();
		plan.BackGround_N = Named("locked");
		plan.BackGround_W = Named("open");
		plan.Rabbit_N = Engine.Prefab("RabbitN");
		plan.Rabbit_X = Engine.Prefab("RabbitX");
		plan.Prison_Blue = Engine.Prefab("Blue");
		plan.Prison_Gray = Engine.Prefab("Gray");
		plan.Radish_1 = Engine.Prefab("R1");
		plan.Radish_2 = Engine.Prefab("R2");
		plan.Radish_3 = Engine.Prefab("R3");
		plan.RadishGoup = Engine.Prefab("Group");
		plan.LevelNum = Host.Digits();
		return tile;
	}

	static string Parts(LevelPlan tile)
	{
		// The material name comes first, then the child names in order.
		return tile.renderer.material.name + " " + Host.Children(tile.transform);
	}

	[Fact]
	public void LevelSelectPageShowsTheWorldsSixTiles()
	{
		Host.Scene("LevelSelect");
		// Level 19 is in world 2, so the background takes the second material and the page lists
		// levels 19 to 24.
		GameData.setGameLevel(19);
		GameData.getLevelData(19).setActive(true);
		GameData.getLevelData(19).setRadish(3);
		GameData.getLevelData(20).setActive(true);
		GameData.getLevelData(20).setRadish(1);
		GameObject back = Host.Box("back", "Default", Vector3.zero);
		back.AddComponent<LevelSelectBackGround>().SceneMaterial = new[] { Named("w1"), Named("w2") };
		LevelPlanCreate create = new GameObject("create").AddComponent<LevelPlanCreate>();
		create.levelPlan = Tile();
		create.dis = new Vector3(3, 3, 0);
		Engine.Step(0.1f);
		Assert.Equal("w2", back.renderer.material.name);
		LevelPlan[] tiles = (LevelPlan[])Object.FindObjectsOfType(typeof(LevelPlan));
		Assert.Equal(new[] { 19, 20, 21, 22, 23, 24 }, System.Array.ConvertAll(tiles, t => t.Level));
		// Level 19, done with 3 stars, shows the RabbitN and R3 parts; 20 is open with 1 star and
		// a blue prison; 21 is locked with a gray prison and no star part. Each label reads world
		// 2, dash, level in world.
		Assert.Equal("open RabbitN Group R3 d2 d10 d1", Parts(tiles[0]));
		Assert.Equal("open Blue RabbitX Group R1 d2 d10 d2", Parts(tiles[1]));
		Assert.Equal("locked Gray RabbitX Group d2 d10 d3", Parts(tiles[2]));
		// The sixth tile sits two dis.x steps to the right and one dis.y step down.
		Assert.Equal(new Vector3(6, -3, 0), tiles[5].transform.position);
	}

	[Fact]
	public void PinchZoomStaysBetweenItsRatesAndInsideTheStartingView()
	{
		Camera cam = Host.Scene();
		ScreenZoom zoom = cam.gameObject.AddComponent<ScreenZoom>();
		Engine.Step(0.1f);
		// The first pinch settles the orthographic size at 5 × 100 / 140 ≈ 3.57 after 3 seconds; a
		// much wider pinch stops at 2.5 without moving the camera.
		Host.Pinch(750, 500, 0, 30);
		Host.Run(3);
		Assert.Equal(5 * 100 / 140f, cam.orthographicSize, 1);
		Host.Pinch(750, 500, 0, 400);
		Assert.Equal(2.5f, cam.orthographicSize, 3);
		Assert.Equal(new Vector3(0, 0, -10), cam.transform.position);
		// Both touches slide left together by 1200 pixels in steps of 40, but the camera stops at
		// x 3.75, keeping the view inside the starting one.
		for (int drift = 0; drift < 1200; drift += 40)
		{
			Engine.SetTouches(new Vector2(300 - drift, 500), new Vector2(1200 - drift, 500));
			Engine.Step(0.1f);
		}
		Assert.Equal(new Vector3(3.75f, 0, -10), cam.transform.position);
		Engine.SetTouches();
		Engine.Step(0.1f);
		// Pinching inward brings the size back to 5 and puts the camera back at (0, 0, -10).
		Host.Pinch(350, 100, 400, 0);
		Assert.Equal(5, cam.orthographicSize, 3);
		Assert.Equal(Vector3.zero, cam.transform.position - new Vector3(0, 0, -10));
	}

	[Fact]
	public void AnOpenTileGoesThroughLoadingToItsLevelAndALockedOneDoesNothing()
	{
		Host.Scene("LevelSelect");
		SoundManager.playSound("TitleSound", Host.Clip(1), true, true);
		// Level 1 opens without any setActive call, while level 2, never activated, stays locked.
		GameObject open = (GameObject)Object.Instantiate(Tile(), Vector3.zero, Quaternion.identity);
		open.GetComponent<LevelPlan>().Level = 1;
		GameObject locked = (GameObject)Object.Instantiate(Tile(), new Vector3(3, 0, 0), Quaternion.identity);
		locked.GetComponent<LevelPlan>().Level = 2;
		// Tapping the locked tile loads nothing and leaves the title music on; the open tile loads
		// Loading and stops the music.
		Host.Tap(new Vector3(3, 0, 0));
		Assert.Equal("LevelSelect", Application.loadedLevelName);
		Assert.True(SoundManager.isSoundPlaying("TitleSound"));
		Host.Tap(Vector3.zero);
		Assert.Equal("Loading", Application.loadedLevelName);
		Assert.False(SoundManager.isSoundPlaying("TitleSound"));
		// The Loading component then loads the scene with index GameData.SCENE_LEVELSTART.
		new GameObject("loading").AddComponent<Loading>();
		Engine.Step(0.1f);
		Assert.Equal(GameData.SCENE_LEVELSTART, Application.loadedLevel);
	}
}
