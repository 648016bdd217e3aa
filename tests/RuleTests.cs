/*
 * Covers the game's core rules one by one: button press and release, tap and drag tolerances, star
 * scoring, level-to-world mapping and save keys, blade trails and the dao power, number labels,
 * freezing and the hero goal timer. Each fact builds a small scene through Host and Engine and
 * drives the mouse or clock a step at a time. It then reads the results back from GameData,
 * PlayerPrefs or the scene objects.
 */
using UnityEngine;
using Xunit;

public class RuleTests
{
	[Fact]
	public void AButtonShowsItsPressedMaterialAndSoundWhileHeldAndActsOnRelease()
	{
		Host.Scene();
		Button play = Host.Button(Button.ButtonScript.Button_Play, Vector3.zero);
		play.WhenPressMaterial = new Material();
		play.PressAudio = Host.Clip(1);
		Engine.Step(0.1f);
		Engine.SetMouse(480, 320, true);
		// The button is held for 0.3 seconds: the pressed material and keyPress sound must show
		// while nothing loads, and GameCartoon loads only on release.
		Host.Run(0.3f);
		Assert.Same(play.WhenPressMaterial, play.renderer.material);
		Assert.True(SoundManager.isSoundPlaying("keyPress"));
		Assert.Equal("", Application.loadedLevelName);
		Engine.SetMouse(480, 320, false);
		Engine.Step(0.1f);
		Assert.Equal("GameCartoon", Application.loadedLevelName);
	}

	[Theory]
	[InlineData(29, "GameCartoon")]
	[InlineData(31, "")]
	public void AButtonIgnoresAPressDraggedOver30Pixels(int drag, string loaded)
	{
		Host.Scene();
		// The button is scaled to 3 so the dragged pointer stays over it and only the drag
		// distance decides: 29 pixels still loads, 31 does not.
		Host.Button(Button.ButtonScript.Button_Play, Vector3.zero).transform.localScale = new Vector3(3, 3, 1);
		Engine.SetMouse(480, 320, true);
		Engine.Step(0.1f);
		Engine.SetMouse(480 + drag, 320, true);
		Engine.Step(0.1f);
		Engine.SetMouse(480 + drag, 320, false);
		Host.Run(0.2f);
		Assert.Equal(loaded, Application.loadedLevelName);
	}

	[Theory]
	[InlineData(19, false)]
	[InlineData(21, true)]
	public void ATitleTapMustStayWithin20Pixels(int drag, bool prompt)
	{
		Host.Scene("Title").gameObject.AddComponent<MouseTouch>();
		Title title = new GameObject("Title").AddComponent<Title>();
		title.touchToStart = Engine.Prefab("prompt");
		title.ButtonGroup = new GameObject[0];
		title.flashTime = 10;
		// A release 19 pixels from the press counts as a tap and no prompt clone is left
		// afterwards; at 21 pixels it is not a tap and the prompt stays.
		Engine.SetMouse(100, 100, true);
		Engine.Step(0.1f);
		Engine.SetMouse(100, 100 + drag, false);
		Engine.Step(0.1f);
		Engine.Step(0.1f);
		Assert.Equal(prompt, GameObject.Find("prompt(Clone)") != null);
	}

	/// <summary>
	/// The boundaries sit at 17.5, 35 and 52.5 seconds, even steps of 17.5. Below the first, a
	/// level scores 3 stars; each boundary itself already drops a star, and 52.5 or more scores 0.
	/// </summary>
	[Theory]
	[InlineData(17.4f, 3)]
	[InlineData(17.5f, 2)]
	[InlineData(34.9f, 2)]
	[InlineData(35f, 1)]
	[InlineData(52.4f, 1)]
	[InlineData(52.5f, 0)]
	public void StarsComeFromTheShareOfLevelTimeUsed(float time, int stars)
	{
		GameData.setCurTime(time);
		Assert.Equal(stars, GameData.getCurLevelExcellentRadish());
	}

	[Fact]
	public void LevelsMapToWorldsAndSaveUnderTheirKeys()
	{
		Host.Scene();
		// The first three worlds hold eighteen levels each: 18 is world 1, 19 is world 2, 54 is
		// world 3 and 55 is world 4.
		int[] worlds = { 1, 1, 2, 3, 4 };
		int[] levels = { 1, 18, 19, 54, 55 };
		for (int i = 0; i < levels.Length; i++)
		{
			GameData.setGameLevel(levels[i]);
			Assert.Equal(worlds[i], GameData.getCurSelectScene());
		}
		// Level 59 has a next level, 60. At 60 the next-level call returns 999 and getGameLevel
		// reads 60, while the clock set in between is not touched.
		GameData.setGameLevel(59);
		Assert.Equal(60, GameData.getNextGameLevel());
		GameData.setCurTime(5);
		Assert.Equal(999, GameData.getNextGameLevel());
		Assert.Equal(60, GameData.getGameLevel());
		Assert.Equal(5, GameData.getCurTime());
		// Only 60 levels exist, so 61 has no data.
		Assert.Null(GameData.getLevelData(61));
		// Scores of 4, 3 and 1 leave 3 stored, so nothing above 3 is kept and a lower later score
		// does not replace a higher one.
		GameData.setCurLevelRadish(60, 4);
		GameData.setCurLevelRadish(60, 3);
		GameData.setCurLevelRadish(60, 1);
		GameData.getLevelData(60).setActive(true);
		GameData.setSceneAble(true, 2);
		GameData.player_Item.setPlayerItemNum(GameData.ITEM_NAME.ITEM_LIGHTING, 2);
		GameData.SaveData();
		// Level 60 saves under Level_59_*, world flag 2 under Scene_2_active and the lighting item
		// under Item_6_Num, while level 59 stays 0 in Level_58_active.
		Assert.Equal(new[] { 1, 3, 1, 2, 0 }, new[] { PlayerPrefs.GetInt("Level_59_active"), PlayerPrefs.GetInt("Level_59_radish"),
			PlayerPrefs.GetInt("Scene_2_active"), PlayerPrefs.GetInt("Item_6_Num"), PlayerPrefs.GetInt("Level_58_active") });
	}

	[Theory]
	[InlineData(0)]
	[InlineData(90)]
	[InlineData(180)]
	[InlineData(270)]
	[InlineData(45)]
	[InlineData(135)]
	[InlineData(225)]
	[InlineData(315)]
	public void BladePointsFollowTheDragInEveryDirection(int degrees)
	{
		Host.Blade();
		// This is the unit vector at the given angle; the drag below moves 3.2 × 64 = 204.8 pixels
		// along it from the screen point (480, 320).
		Vector3 dir = new Vector3(Mathf.Cos(degrees * Mathf.PI / 180), Mathf.Sin(degrees * Mathf.PI / 180), 0);
		Engine.SetMouse(480, 320, true);
		Engine.Step(0.1f);
		Engine.SetMouse(480 + dir.x * 3.2f * 64, 320 + dir.y * 3.2f * 64, true);
		Engine.Step(0.1f);
		LineRenderer line = GameObject.Find("LineRander_0").GetComponent<LineRenderer>();
		Assert.Equal(6, line.positionCount);
		// Six points are expected, the last one 2.5 units along the same direction at z -5,
		// whatever the angle.
		Assert.True(Vector3.Distance(dir * 2.5f + new Vector3(0, 0, -5), line.GetPosition(5)) < 1e-3f);
	}

	[Fact]
	public void SharpTurnsStartTheNextTrailInARingOfTen()
	{
		BladeEffect blade = Host.Blade();
		blade.LineMaxAngle = 90;
		blade.BladeTime = 100;
		Engine.SetMouse(480 - 3 * 64, 320, true);
		int before = 0;
		for (int frame = 1; frame <= 21; frame++)
		{
			Engine.Step(0.1f);
			// Odd frames go to +2 × 64 and even frames to -2 × 64 pixels from the centre, so every
			// step turns back on itself, a 180-degree turn past the 90-degree LineMaxAngle.
			Engine.SetMouse(480 + (frame % 2 == 1 ? 2 : -2) * 64, 320, true);
			if (frame == 19)
			{
				before = GameObject.Find("LineRander_0").GetComponent<LineRenderer>().positionCount;
			}
		}
		Engine.Step(0.1f);
		// Trail 0 has 9 points at frame 19. After the last steps both trail 0 and trail 9 hold 7,
		// so the ring of ten LineRander objects has wrapped back to the first.
		Assert.Equal(9, before);
		Assert.Equal(7, GameObject.Find("LineRander_0").GetComponent<LineRenderer>().positionCount);
		Assert.Equal(7, GameObject.Find("LineRander_9").GetComponent<LineRenderer>().positionCount);
	}

	[Fact]
	public void DaoPowerBreaksMetalForTenSecondsAndNothingIsDrawnWhilePausedOrShopping()
	{
		BladeEffect blade = Host.Blade();
		// The box tagged Box_dao sits at x -3 on the cut path, and the metal boxes on the
		// CanDaoBreakItem layer sit at x 0, 2 and 4.
		Host.Box("daoBox", "CanBreakItem", new Vector3(-3, 0, 0)).tag = "Box_dao";
		GameObject.Find("daoBox").AddComponent<Item>();
		for (int i = 0; i < 3; i++)
		{
			Host.Box("metal" + i, "CanDaoBreakItem", new Vector3(i * 2, 0, 0)).AddComponent<Item>();
		}
		Item frozen = GameObject.Find("metal2").GetComponent<Item>();
		frozen.isFreeze = true;
		frozen.FreezeProfab = Engine.Prefab("ice");
		frozen.FreezeBreakEffect = Engine.Prefab("shards");
		// Slicing from x -4 to 0 hits the dao box and then metal0, which breaks.
		Host.Slice(-4, 0);
		Assert.Null(GameObject.Find("metal0"));
		Host.Run(9.5f);
		// After 9.5 seconds plus this slice, the power has run out: metal1 survives, the frozen
		// metal2 only loses its ice, and BladePow is back to BLADE_NOMAL.
		Host.Slice(1, 4);
		Assert.NotNull(GameObject.Find("metal1"));
		Assert.False(frozen.isFreeze);
		Assert.Equal(BladeEffect.BladeProperty.BLADE_NOMAL, blade.BladePow);
		Host.Run(1);
		LineRenderer line = GameObject.Find("LineRander_0").GetComponent<LineRenderer>();
		// With the shop open, and then with the game paused, a full slice adds no points to trail
		// 0 and breaks nothing.
		GameData.setIsShopOpen(true);
		Host.Slice(-4, 4);
		Assert.Equal(0, line.positionCount);
		GameData.setIsShopOpen(false);
		GameData.setIsPause(true);
		Host.Slice(-4, 4);
		Assert.Equal(0, line.positionCount);
		Assert.NotNull(GameObject.Find("metal1"));
	}

	/// <summary>
	/// For level 18 the digits read 1, dash (d10), 1, 8. For level 60 they read 4, dash, 6, since
	/// 60 is the sixth level of the world that starts at 55. The children sit 0.3 apart, starting
	/// from x -0.9.
	/// </summary>
	[Theory]
	[InlineData(18, "d1 d10 d1 d8")]
	[InlineData(60, "d4 d10 d6")]
	public void LevelLabelsShowWorldDashLevelInWorld(int level, string digits)
	{
		Host.Scene();
		GameData.setGameLevel(level);
		ShowLevelNum label = new GameObject("label").AddComponent<ShowLevelNum>();
		label.LevelNum = Host.Digits();
		Engine.Step(0.1f);
		for (int i = 0; i < label.transform.GetChildCount(); i++)
		{
			Assert.Equal(-0.9f + 0.3f * i, label.transform.GetChild(i).position.x, 4);
		}
		Assert.Equal(digits, Host.Children(label.transform));
	}

	/// <summary>
	/// Place 0, the ones digit, is child Num0 at x -0.15, and each higher place sits another 0.15
	/// to the left. So 1005 gives 5, 0, 0, 1 from Num0 to Num3, and 0 still draws one digit.
	/// </summary>
	[Theory]
	[InlineData(0, "0")]
	[InlineData(1005, "1005")]
	public void ShowNumDrawsEachDigitFurtherLeftByPlace(int number, string digits)
	{
		Host.Scene();
		ShowNum show = new GameObject("num").AddComponent<ShowNum>();
		show.Num = number;
		Host.Plates(show);
		Engine.Step(0.1f);
		for (int place = 0; place < digits.Length; place++)
		{
			Transform digit = show.transform.Find("Num" + place);
			Assert.Equal(digits[digits.Length - 1 - place].ToString(), digit.renderer.material.name);
			Assert.Equal(-0.15f * (place + 1), digit.position.x, 4);
		}
		Assert.Equal(digits.Length, show.transform.GetChildCount());
	}

	[Fact]
	public void FreezingNeedsAnOverlayNeverStacksAndSparesIceAndDeadItemsStay()
	{
		Host.Scene();
		Item bare = new GameObject("bare").AddComponent<Item>();
		bare.gameObject.AddComponent<BoxCollider>();
		Item ice = Host.Box("ice", "Default", new Vector3(3, 0, 0)).AddComponent<Item>();
		ice.tag = "Ice";
		ice.isFreeze = true;
		Item box = Host.Box("box", "Default", new Vector3(-3, 0, 0)).AddComponent<Item>();
		ice.FreezeProfab = box.FreezeProfab = Engine.Prefab("overlay");
		box.notBreakEffect = Engine.Prefab("spark");
		box.AudioNotBreak = Host.Clip(1);
		Engine.Step(0.1f);
		// bare has no freeze overlay, so freezing it does nothing; ice is tagged Ice and does not
		// thaw; box is frozen twice but gets only one overlay child.
		bare.Freeze(true);
		ice.Freeze(false);
		box.Freeze(true);
		box.Freeze(true);
		Engine.Step(0.1f);
		Assert.False(bare.isFreeze);
		Assert.True(ice.isFreeze);
		Assert.Equal(0, ice.transform.GetChildCount());
		Assert.Equal(1, box.transform.GetChildCount());
		// After thawing, a dead box still exists after RunBreak, while RunNotBreak still spawns
		// the spark and plays NotBreakSound.
		box.Freeze(false);
		box.setIsLive(false);
		box.RunBreak();
		box.RunNotBreak();
		Engine.Step(0.1f);
		Assert.Equal(0, box.transform.GetChildCount());
		Assert.NotNull(GameObject.Find("box"));
		Assert.NotNull(GameObject.Find("spark(Clone)"));
		Assert.True(SoundManager.isSoundPlaying("NotBreakSound"));
	}

	[Fact]
	public void EveryHeroMustRestItsTimeOnTheGoalAndLeavingStartsItOver()
	{
		Host.Scene();
		// The goal is ten units wide at y -1. hero1 is lifted to y 2, off the goal, while hero0
		// rests on it from the start.
		GameObject goal = Host.Box("goal", "LevelComplete", new Vector3(0, -1, 0));
		goal.transform.localScale = new Vector3(10, 1, 1);
		LevelComplete[] heroes = new LevelComplete[2];
		for (int i = 0; i < 2; i++)
		{
			GameObject g = Host.Box("hero" + i, "Hero", new Vector3(i * 3, 0, 0));
			g.tag = "Hero" + (i + 1);
			g.AddComponent<Rigidbody>();
			heroes[i] = g.AddComponent<LevelComplete>();
			heroes[i].Animation_Win = Engine.Prefab("win");
		}
		heroes[1].transform.position = new Vector3(3, 2, 0);
		Host.Run(3.5f);
		// hero0 alone for 3.5 seconds wins nothing, because every hero must be on the goal.
		Assert.Null(GameObject.Find("win(Clone)"));
		heroes[1].transform.position = new Vector3(3, 0, 0);
		Host.Run(2);
		heroes[1].transform.position = new Vector3(3, 2, 0);
		// One step off the goal resets hero1's time. Two seconds back on do not win, but 3.3
		// seconds do, and the win removes hero0.
		Engine.Step(0.1f);
		heroes[1].transform.position = new Vector3(3, 0, 0);
		Host.Run(2);
		Assert.Null(GameObject.Find("win(Clone)"));
		Host.Run(1.3f);
		Assert.NotNull(GameObject.Find("win(Clone)"));
		Assert.Null(GameObject.Find("hero0"));
	}
}
