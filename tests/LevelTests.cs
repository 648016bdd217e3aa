/*
 * Checks level flow through the HUD, camera sizing, pinch zoom, the blade trail and its power, and
 * the win and loss paths that end in the Excellent or GameOver scene. Each test begins with
 * Host.Scene, builds only what it checks and advances in 0.1 s frames. HUD positions are compared
 * with cam.ScreenToWorldPoint of fixed screen points, so they hold for whatever camera size the
 * HUD sets.
 */
using UnityEngine;
using Xunit;

public class LevelTests
{
	[Fact]
	public void HudIsPlacedAndTheClockRunsWhileTiming()
	{
		Camera cam = Host.Scene();
		GameData.setGameLevel(37);
		// Owning one mask is what makes the item menu button appear.
		GameData.player_Item.setPlayerItemNum(GameData.ITEM_NAME.ITEM_MASK, 1);
		Gameing_GUI gui = cam.gameObject.AddComponent<Gameing_GUI>();
		gui.PauseButton = Engine.Prefab("pause");
		gui.GameRetry = Engine.Prefab("retry");
		gui.Button_Item_Gear = Engine.Prefab("gear");
		gui.GameHint = Engine.Prefab("hint");
		gui.LevelShow = Engine.Prefab("level");
		gui.LevelShow.AddComponent<ShowLevelNum>().LevelNum = Host.Digits();
		GameObject clock = new GameObject("clock");
		clock.AddComponent<GameTimeScript>();
		GameObject back = new GameObject("back");
		back.AddComponent<ResizeBackGround>();
		GameObject ui = new GameObject("ui");
		ui.transform.position = new Vector3(2, 1, 0);
		ui.AddComponent<RememberSizeAndScale>();
		Engine.Step(0.1f);
		// The HUD is expected to set this size for the screen the scene starts with.
		Assert.Equal(5.3f, cam.orthographicSize);
		// Depth 2 places the button two units in front of the camera.
		Assert.Equal(cam.ScreenToWorldPoint(new Vector3(912, 32, 2)), GameObject.Find("Button_Pause").transform.position);
		Assert.Equal(cam.ScreenToWorldPoint(new Vector3(816, 608, 20)), GameObject.Find("Button_Retry").transform.position);
		Assert.Equal(cam.ScreenToWorldPoint(new Vector3(38.4f, 608, 20)), GameObject.Find("Button_Menu_Item").transform.position);
		Assert.NotNull(GameObject.Find("Game_Hint"));
		Assert.True(GameData.getIsHintOpen());
		Transform label = GameObject.Find("LevelShow").transform;
		Assert.Equal(cam.ScreenToWorldPoint(new Vector3(912, 656, 2)), label.position);
		// Level 37 is expected to read "3-1", since d10 is the dash prefab from Host.Digits.
		Assert.Equal("d3 d10 d1", Host.Children(label));
		// The background is 3 × 5.3 wide and 2 × 5.3 tall.
		Assert.Equal(new Vector3(5.3f * 3, 10.6f, 1), back.transform.localScale);
		// With the setup frame, 69 more frames make 7.0 s on the clock.
		Host.Run(6.9f);
		Assert.Equal(7, GameData.getCurTime(), 3);
		Assert.Equal(Quaternion.Euler(-30 + 25, 270, 90).eulerAngles, clock.transform.rotation.eulerAngles);
		// With timing off, another second of frames leaves the clock at 7.
		GameData.setIsRunTiming(false);
		Host.Run(1);
		Assert.Equal(7, GameData.getCurTime(), 3);
		// Going from 5.3 to 10.6 is a factor of 2. The ui object's scale is expected to go from 1
		// to 2 and its position from (2, 1) to (4, 2).
		cam.orthographicSize = 10.6f;
		Engine.Step(0.1f);
		Assert.Equal(new Vector3(2, 2, 2), ui.transform.localScale);
		Assert.Equal(new Vector3(4, 2, 0), ui.transform.position);
	}

	/// <summary>
	/// The camera size depends only on the screen. The item menu button needs an owned SleepMoon.
	/// </summary>
	[Theory]
	[InlineData(1024, 768, 6f, 1)]
	[InlineData(480, 320, 5.3f, 0)]
	[InlineData(800, 600, 5.1f, 0)]
	public void HudSizesTheCameraByScreenAndShowsTheItemMenuOnlyWithAnItem(int width, int height, float size, int item)
	{
		Camera cam = Host.Scene();
		Engine.SetScreen(width, height);
		GameData.player_Item.setPlayerItemNum(GameData.ITEM_NAME.ITEM_SLEEPMOON, item);
		cam.gameObject.AddComponent<Gameing_GUI>().Button_Item_Gear = Engine.Prefab("gear");
		Engine.Step(0.1f);
		Assert.Equal(size, cam.orthographicSize);
		Assert.Equal(item == 1, GameObject.Find("Button_Menu_Item") != null);
	}

	[Fact]
	public void HudButtonReturnsToItsSizeWhenAPinchZoomsBackOut()
	{
		Camera cam = Host.Scene();
		Engine.SetScreen(1024, 768);
		cam.gameObject.AddComponent<ScreenZoom>();
		Gameing_GUI gui = cam.gameObject.AddComponent<Gameing_GUI>();
		gui.PauseButton = Engine.Prefab("pause");
		gui.PauseButton.AddComponent<RememberSizeAndScale>();
		Engine.Step(0.1f);
		Transform pause = GameObject.Find("Button_Pause").transform;
		// Host.Pinch stops before the spread reaches 400. That gives 40 frames, with the fingers
		// going from 100 px to 880 px apart.
		Host.Pinch(512, 384, 0, 400);
		Assert.Equal(3, cam.orthographicSize, 3);
		// Halving the size from 6 to 3 is expected to halve the button's scale.
		Assert.Equal(0.5f, pause.localScale.x, 3);
		// A frame with no touches ends the first pinch, so the next one starts from its own
		// spread.
		Engine.SetTouches();
		Engine.Step(0.1f);
		Host.Pinch(512, 384, 400, 0);
		Assert.Equal(6, cam.orthographicSize);
		Assert.Equal(1, pause.localScale.x, 4);
	}

	/// <summary>
	/// Builds a unit box on a layer with an Item whose not-broken effect is a prefab named after it
	/// plus "Spark". The spark shows which piece resisted the blade.
	/// </summary>
	static Item Piece(string name, string layer, float x, string tag = "Untagged")
	{
		GameObject g = Host.Box(name, layer, new Vector3(x, 0, 0));
		g.tag = tag;
		Item item = g.AddComponent<Item>();
		item.notBreakEffect = Engine.Prefab(name + "Spark");
		return item;
	}

	[Fact]
	public void BladeDrawsAFadingTrailAndBreaksWhatItsPowerAllows()
	{
		BladeEffect blade = Host.Blade();
		Piece("wood", "CanBreakItem", -3);
		Piece("stone", "CanLightBreakItem", 0);
		Piece("light", "CanBreakItem", 3, "Light");
		// Screen x 160 is world x = -5. The drag then moves to x = -2 while still pressed.
		Engine.SetMouse(480 - 5 * 64, 320, true);
		Engine.Step(0.1f);
		Engine.SetMouse(480 - 2 * 64, 320, true);
		Engine.Step(0.1f);
		LineRenderer line = GameObject.Find("LineRander_0").GetComponent<LineRenderer>();
		// Host.Blade sets points 0.5 apart. Five points run from -5 to -3 at z = -5.
		Assert.Equal(5, line.positionCount);
		Assert.Equal(new Vector3(-3, 0, -5), line.GetPosition(4));
		// The drag from -2 to 5 crosses all three pieces. Stone, on CanLightBreakItem, is only
		// expected to spark, and the light piece gives the blade BLADE_LIGHT.
		Host.Slice(-2, 5);
		Assert.Null(GameObject.Find("wood"));
		Assert.NotNull(GameObject.Find("stone"));
		Assert.NotNull(GameObject.Find("stoneSpark(Clone)"));
		Assert.Null(GameObject.Find("light"));
		Assert.Equal(BladeEffect.BladeProperty.BLADE_LIGHT, blade.BladePow);
		Host.Run(1);
		// After a second with no drag, the trail is expected to be empty.
		Assert.Equal(0, line.positionCount);
		Host.Slice(-1, 1);
		// With BLADE_LIGHT the stone now breaks, leaving a power count of 2.
		Assert.Null(GameObject.Find("stone"));
		Assert.Equal(2, blade.BladePowCount);
	}

	[Fact]
	public void HeroesRestingOnTheGoalWinAndTheWinAnimationLoadsExcellent()
	{
		Host.Scene();
		// Another looping sound is playing first; the win is expected to switch to GameSound.
		SoundManager.playSound("keep", Host.Clip(1), true, false);
		// The goal is 6 wide, spanning x = -3 to 3. Its top face at y = -0.5 meets the bottoms of
		// both heroes.
		GameObject goal = Host.Box("goal", "LevelComplete", new Vector3(0, -1, 0));
		goal.transform.localScale = new Vector3(6, 1, 1);
		LevelComplete hero1 = Hero("Hero1", -1), hero2 = Hero("Hero2", 1);
		hero1.GameSound = Host.Clip(1);
		hero1.Animation_Win = Engine.Prefab("win");
		hero1.Animation_Win.AddComponent<AnimationToExcellent>();
		// Hero2 waits 4 s, so at 3.5 s Hero1 is still there. By 4.3 s both are gone and timing has
		// stopped.
		hero2.CompleteWaitTime = 4;
		Host.Run(3.5f);
		Assert.True(SoundManager.isSoundPlaying("GameSound"));
		Assert.NotNull(GameObject.Find("Hero1"));
		Host.Run(0.8f);
		Assert.Null(GameObject.Find("Hero1"));
		Assert.Null(GameObject.Find("Hero2"));
		Assert.False(GameData.getIsRunTiming());
		Host.Run(2);
		// Two more seconds let AnimationToExcellent on the win animation load its scene.
		Assert.Equal("Excellent", Application.loadedLevelName);
	}

	/// <summary>
	/// Name and tag are both the tag, so GameObject.Find("Hero1") finds the hero. Its fail
	/// animation carries AnimationToGameover.
	/// </summary>
	static LevelComplete Hero(string tag, float x)
	{
		GameObject g = Host.Box(tag, "Hero", new Vector3(x, 0, 0));
		g.tag = tag;
		g.AddComponent<Rigidbody>();
		g.AddComponent<Item>();
		LevelComplete hero = g.AddComponent<LevelComplete>();
		hero.Animation_Fail = Engine.Prefab("fail");
		hero.Animation_Fail.AddComponent<AnimationToGameover>();
		hero.Animation_Win = Engine.Prefab("win");
		return hero;
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void AFallOrTheClockRunningOutLosesAndLoadsGameOver(bool clock)
	{
		Host.Scene();
		LevelComplete hero = Hero("Hero1", 0);
		new GameObject("clock").AddComponent<GameTimeScript>();
		Host.Run(1);
		if (clock)
		{
			// Puts the clock 0.05 s short of 70 s; the next two frames are expected to run it out.
			GameData.setCurTime(69.95f);
		}
		else
		{
			// A drop to y = -5.1 is expected to count as a fall.
			hero.transform.position = new Vector3(0, -5.1f, 0);
		}
		Host.Run(0.2f);
		Assert.Null(GameObject.Find("Hero1"));
		Assert.NotNull(GameObject.Find("fail(Clone)"));
		// Two seconds after the fail animation appears, AnimationToGameover loads GameOver.
		Host.Run(2);
		Assert.Equal("GameOver", Application.loadedLevelName);
	}

	[Fact]
	public void ALevelEnteredFromItsTileAfterALossRunsTheClockAndScoresThatTime()
	{
		Host.Scene("Level");
		Hero("Hero1", 0).transform.position = new Vector3(0, -5.1f, 0);
		Host.Run(2.5f);
		Assert.Equal("GameOver", Application.loadedLevelName);
		// Host.Tap needs Camera.main to turn the world point into a screen point, so each tapped
		// scene gets a main camera.
		Host.MainCamera();
		Host.Button(Button.ButtonScript.Button_To_Level_Select, Vector3.zero);
		Host.Tap(Vector3.zero);
		Host.MainCamera();
		((GameObject)Object.Instantiate(SelectTests.Tile(), Vector3.zero, Quaternion.identity)).GetComponent<LevelPlan>().Level = 1;
		// Taps a level tile set to level 1, which comes from SelectTests.Tile.
		Host.Tap(Vector3.zero);
		new GameObject("loading").AddComponent<Loading>();
		Engine.Step(0.1f);
		Assert.Equal(GameData.SCENE_LEVELSTART, Application.loadedLevel);
		new GameObject("clock").AddComponent<GameTimeScript>();
		// With the clock running, 23 s of frames gives 23 on the clock, scored as 2 excellent
		// radishes.
		Host.Run(23);
		Assert.Equal(23, GameData.getCurTime(), 3);
		Assert.Equal(2, GameData.getCurLevelExcellentRadish());
	}

	[Fact]
	public void ChristmasLevelIsWonWhenTheHeroHasReachedEveryChristmasRabbit()
	{
		Host.Scene();
		GameData.setGameLevel(55);
		LevelComplete hero = Hero("Hero1", 0);
		hero.GameSound_Christmas = Host.Clip(1);
		// The rabbit spans x = 2.5 to 3.5 and the hero spans -0.5 to 0.5, so at first they do not
		// touch.
		GameObject rabbit = Host.Box("rabbit", "Christmas_Rab", new Vector3(3, 0, 0));
		rabbit.tag = "ChristmasWin";
		rabbit.AddComponent<Item>();
		Host.Run(1);
		Assert.True(SoundManager.isSoundPlaying("GameSound"));
		Assert.Equal("", Application.loadedLevelName);
		// At x = 2 the hero's right face reaches x = 2.5 and meets the rabbit.
		hero.transform.position = new Vector3(2, 0, 0);
		Host.Run(0.2f);
		Assert.Equal("Excellent", Application.loadedLevelName);
	}
}
