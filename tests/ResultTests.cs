/*
 * Drives the end-of-level screens and reads back the spawned clones, GameData and the saved prefs.
 * The Excellent helper sets the level and time, starts the game music, builds an Excellent screen
 * from named prefabs and advances one step. The facts cover scoring and unlocking after a win, the
 * world background after a loss, and where each after-level button sends the game.
 */
using UnityEngine;
using Xunit;

public class ResultTests
{
	static GameObject[] Prefabs(string name)
	{
		// There are four prefabs per role, one per world, suffixed 0 to 3; the tests expect
		// background number (level - 1) / 18.
		return new[] { Engine.Prefab(name + "0"), Engine.Prefab(name + "1"), Engine.Prefab(name + "2"), Engine.Prefab(name + "3") };
	}

	static void Excellent(int level, float time)
	{
		GameData.setGameLevel(level);
		GameData.setCurTime(time);
		// Game music is started first so the test can see the result screen stop it.
		SoundManager.playSound("GameSound", Host.Clip(1), true, false);
		Excellent screen = new GameObject("Excellent").AddComponent<Excellent>();
		screen.gameBackGround = Prefabs("back");
		screen.ActorAnimation = Prefabs("actor");
		screen.nextLevel = Engine.Prefab("next");
		screen.Complete = Engine.Prefab("complete");
		screen.radish_1 = Engine.Prefab("full");
		screen.radish_2 = Engine.Prefab("empty");
		screen.ExcellentSound = Host.Clip(1);
		Engine.Step(0.1f);
	}

	[Fact]
	public void ExcellentOpensTheNextLevelScoresTheTimeAndSaves()
	{
		string file = System.IO.Path.GetTempFileName();
		Host.Scene("Excellent");
		// Prefs are written to a temp file so the saved text can be searched for keys directly.
		Engine.SetPrefsPath(file);
		Excellent(5, 20);
		Assert.False(SoundManager.isSoundPlaying("GameSound"));
		Assert.True(SoundManager.isSoundPlaying("ExcellentSound"));
		Assert.NotNull(GameObject.Find("back0(Clone)"));
		Assert.Equal(new Vector3(1.52f, 1.52f, 1), GameObject.Find("actor0(Clone)").transform.localScale);
		Assert.NotNull(GameObject.Find("next(Clone)"));
		// At 20 seconds the level scores 2 stars, shown as two full radishes at x -3 and one empty
		// radish at x 3.
		Assert.Equal(new Vector3(-3, 1.6f, -1), GameObject.Find("full(Clone)").transform.position);
		Assert.Equal(2, System.Array.FindAll(Object.FindObjectsOfType(typeof(Transform)), t => t.name == "full(Clone)").Length);
		Assert.Equal(new Vector3(3, 1.6f, -1), GameObject.Find("empty(Clone)").transform.position);
		// Winning level 5 unlocks level 6, saved as Level_5_active, while level 5's stars go under
		// Level_4_radish; each key is one below its level number.
		Assert.True(GameData.getLevelData(6).getActive());
		Assert.Equal(2, GameData.getLevelData(5).getRadish());
		string saved = System.IO.File.ReadAllText(file);
		System.IO.File.Delete(file);
		Assert.Contains("Level_5_active=1", saved);
		Assert.Contains("Level_4_radish=2", saved);
		// A slower replay at 60 seconds scores 0 stars, yet the stored 2 stays, so the worse
		// result does not lower the record.
		Excellent(5, 60);
		Assert.Equal(2, GameData.getLevelData(5).getRadish());
	}

	/// <summary>
	/// Winning 17 reaches 18, the last level of the first world, and sets scene flag 1. Winning 35
	/// reaches 36 and sets flag 2. Winning 60 sets neither and offers complete instead of next,
	/// with background (60 - 1) / 18 = 3.
	/// </summary>
	[Theory]
	[InlineData(17, 1, "next")]
	[InlineData(35, 2, "next")]
	[InlineData(60, -1, "complete")]
	public void ExcellentOpensAWorldWhenItsLastLevelIsReachedAndEndsWithComplete(int level, int world, string button)
	{
		Host.Scene("Excellent");
		Excellent(level, 30);
		Assert.Equal(world == 1, GameData.getSceneAble(1));
		Assert.Equal(world == 2, GameData.getSceneAble(2));
		Assert.NotNull(GameObject.Find(button + "(Clone)"));
		Assert.NotNull(GameObject.Find("back" + (level - 1) / 18 + "(Clone)"));
	}

	[Fact]
	public void GameOverStopsTheMusicAndShowsTheWorldsBackground()
	{
		Host.Scene("GameOver");
		GameData.setGameLevel(40);
		SoundManager.playSound("GameSound", Host.Clip(1), true, false);
		Gameover screen = new GameObject("GameOver").AddComponent<Gameover>();
		screen.gameBackGround = Prefabs("back");
		screen.GameoverSound = Host.Clip(1);
		Engine.Step(0.1f);
		Assert.False(SoundManager.isSoundPlaying("GameSound"));
		Assert.True(SoundManager.isSoundPlaying("GameoverSound"));
		// Level 40 gives (40 - 1) / 18 = 2, the third background.
		Assert.NotNull(GameObject.Find("back2(Clone)"));
	}

	/// <summary>
	/// Each row gives a button, a starting level and scene, then the expected level, scene name,
	/// scene index, pause flag and clock. Next from 5 loads index 9 and Retry of 5 loads index 8,
	/// each the level number plus three. Next and Retry zero the clock that was set to 30, while
	/// Exit and level select keep it, and only level select stops the game music.
	/// </summary>
	[Theory]
	[InlineData(Button.ButtonScript.Button_Next, 5, "Excellent", 6, "", 9, true, 0)]
	[InlineData(Button.ButtonScript.Button_Next, 60, "Excellent", 60, "MerryChristmas", -1, true, 0)]
	[InlineData(Button.ButtonScript.Button_Retry, 5, "GameOver", 5, "", 8, false, 0)]
	[InlineData(Button.ButtonScript.Button_Exit, 5, "GameOver", 5, "SceneSelect", -1, true, 30)]
	[InlineData(Button.ButtonScript.Button_Exit, 5, "Level", 5, "Level", -1, true, 30)]
	[InlineData(Button.ButtonScript.Button_To_Level_Select, 10, "GameOver", 10, "LevelSelect", -1, false, 30)]
	[InlineData(Button.ButtonScript.Button_To_Level_Select, 56, "Excellent", 56, "LevelSelect_Christmas", -1, false, 30)]
	public void AfterLevelButtonsLoadTheirScene(Button.ButtonScript kind, int level, string from, int nowLevel, string to, int index, bool paused, float time)
	{
		Host.Scene(from);
		GameData.setGameLevel(level);
		GameData.setCurTime(30);
		// Pause is set on purpose so the paused column shows which buttons clear it: Retry and
		// level select do.
		GameData.setIsPause(true);
		SoundManager.playSound("GameSound", Host.Clip(1), true, true);
		Host.Button(kind, Vector3.zero);
		Host.Tap(Vector3.zero);
		Assert.Equal(nowLevel, GameData.getGameLevel());
		Assert.Equal(to, Application.loadedLevelName);
		Assert.Equal(index, Application.loadedLevel);
		Assert.Equal(paused, GameData.getIsPause());
		Assert.Equal(time, GameData.getCurTime());
		Assert.Equal(kind != Button.ButtonScript.Button_To_Level_Select, SoundManager.isSoundPlaying("GameSound"));
	}
}
