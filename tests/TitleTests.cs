/*
 * Tests drive a title screen, saved-progress loading and a story page sequence through a test host
 * that builds scenes, advances simulated time and injects taps. TitleScene builds a title with a
 * prompt, one UI-tagged button and a sound. The tests then tap, step and check scene objects and
 * GameData.
 */
using UnityEngine;
using Xunit;

public class TitleTests
{
	static Title TitleScene(bool prompt)
	{
		Host.Scene("Title").gameObject.AddComponent<MouseTouch>();
		// The prompt flag is set before the first step, so Title reads it when it starts.
		GameData.setIsNeedShowTouchToStart(prompt);
		Title title = new GameObject("Title").AddComponent<Title>();
		title.touchToStart = Engine.Prefab("prompt");
		title.ButtonGroup = new[] { Engine.Prefab("Play") };
		title.ButtonGroup[0].tag = "UI";
		title.TitleSound = Host.Clip(1);
		// One 0.1-second step runs the title's startup, so callers find the prompt or the button
		// already created.
		Engine.Step(0.1f);
		return title;
	}

	[Fact]
	public void PromptBlinksAndATapShowsTheButtonsOnce()
	{
		TitleScene(true);
		GameObject prompt = GameObject.Find("prompt(Clone)");
		Assert.Null(GameObject.Find("Play(Clone)"));
		// One more step hides the prompt and 0.2 seconds more shows it again, which checks the
		// blink timing.
		Engine.Step(0.1f);
		Assert.False(prompt.active);
		Host.Run(0.2f);
		Assert.True(prompt.active);
		Host.Tap(new Vector3(2, 2, 0));
		// Unity's overloaded == treats a destroyed object as null, so this confirms the tap
		// destroyed the prompt.
		Assert.True(prompt == null);
		// A second tap must not spawn another button, so exactly one UI-tagged object remains.
		Host.Tap(new Vector3(2, 2, 0));
		Assert.Single(GameObject.FindGameObjectsWithTag("UI"));
		Application.LoadLevel("SceneSelect");
		Host.Run(2);
		Assert.True(SoundManager.isSoundPlaying("TitleSound"));
	}

	[Fact]
	public void TitleWithoutPromptQuitsOnAndroidAndKeepsTheLastLog()
	{
		Title title = TitleScene(false);
		Assert.Single(GameObject.FindGameObjectsWithTag("UI"));
		Assert.Null(GameObject.Find("prompt(Clone)"));
		Debug.Log("last");
		Assert.Equal("last", title.output);
		Engine.ApplicationPause(true);
		Assert.True(Application.runInBackground);
		// Escape alone does nothing until the platform is set to Android.
		Engine.SetKey(KeyCode.Escape, true);
		Engine.Step(0.1f);
		Assert.False(Engine.QuitCalled);
		Engine.SetPlatform(RuntimePlatform.Android);
		Engine.Step(0.1f);
		Assert.True(Engine.QuitCalled);
	}

	[Fact]
	public void PlayReadsSavedProgressAndOpensTheStory()
	{
		string file = System.IO.Path.GetTempFileName();
		Host.Scene();
		Engine.SetPrefsPath(file);
		GameData.getLevelData(5).setActive(true);
		GameData.getLevelData(5).setRadish(2);
		// Level 1 and scene 0 are saved off, yet the checks below expect them and level 55 active
		// after loading.
		GameData.getLevelData(1).setActive(false);
		GameData.setSceneAble(true, 1);
		GameData.player_Item.setPlayerItemNum(GameData.ITEM_NAME.ITEM_FREEZEBOX, 1);
		GameData.SaveData();
		Host.Scene("Title");
		Engine.SetPrefsPath(file);
		System.IO.File.Delete(file);
		Button play = Host.Button(Button.ButtonScript.Button_Play, Vector3.zero);
		// While the staff flag is set, the tap leaves the title loaded.
		GameData.setIsStaffOpen(true);
		Host.Tap(Vector3.zero);
		Assert.Equal("Title", Application.loadedLevelName);
		GameData.setIsStaffOpen(false);
		Host.Tap(Vector3.zero);
		Assert.Equal("GameCartoon", Application.loadedLevelName);
		Assert.True(GameData.getLevelData(5).getActive() && GameData.getLevelData(1).getActive() && GameData.getLevelData(55).getActive());
		Assert.False(GameData.getLevelData(6).getActive());
		Assert.Equal(2, GameData.getLevelData(5).getRadish());
		Assert.True(GameData.getSceneAble(0) && GameData.getSceneAble(1));
		Assert.Equal(1, GameData.player_Item.getPlayerItemNum(GameData.ITEM_NAME.ITEM_FREEZEBOX));
		Assert.False(GameData.getIsNeedShowTouchToStart());
	}

	[Fact]
	public void EachReleaseTurnsAStoryPageThenSceneSelectLoads()
	{
		Host.Scene("GameCartoon");
		Cartoon cartoon = new GameObject("Cartoon").AddComponent<Cartoon>();
		cartoon.cartoonGroup = new[] { Engine.Prefab("Page1"), Engine.Prefab("Page2") };
		Engine.Step(0.1f);
		Assert.NotNull(GameObject.Find("Page1(Clone)"));
		// Each tap swaps the current page for the next, and a tap on the last page loads
		// SceneSelect.
		Host.Tap(Vector3.zero);
		Assert.Null(GameObject.Find("Page1(Clone)"));
		Assert.NotNull(GameObject.Find("Page2(Clone)"));
		Host.Tap(Vector3.zero);
		Assert.Equal("SceneSelect", Application.loadedLevelName);
	}
}
