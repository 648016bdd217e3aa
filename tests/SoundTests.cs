/*
 * Tests the sound manager and the screens around it. Each sound is an object named after its key,
 * which Count tallies; a looping sound is kept to one copy, and one-shot sounds are removed after
 * their clips end. The facts also check the sound toggle button, the staff panel that blocks Title
 * buttons, each screen's starting music and the game hint that blocks the blade until cancelled.
 */
using UnityEngine;
using Xunit;

public class SoundTests
{
	static int Count(string name)
	{
		return System.Array.FindAll(Object.FindObjectsOfType(typeof(SoundManager)), s => s.name == name).Length;
	}

	[Fact]
	public void SoundsPlayByNameAndTheSoundButtonTurnsThemOffAndOn()
	{
		Host.Scene();
		// Playing a looping sound twice leaves one Music object, while two one-shot Hits make two
		// objects that are gone 0.5 seconds later, after their 0.3-second clips.
		SoundManager.playSound("Music", Host.Clip(1), true, false);
		SoundManager.playSound("Music", Host.Clip(1), true, false);
		SoundManager.playSound("Hit", Host.Clip(0.3f), false, false);
		SoundManager.playSound("Hit", Host.Clip(0.3f), false, false);
		Engine.Step(0.1f);
		Assert.Equal(1, Count("Music"));
		Assert.Equal(2, Count("Hit"));
		Host.Run(0.5f);
		Assert.Equal(0, Count("Hit"));
		Assert.True(SoundManager.isSoundPlaying("Music"));
		// The sound button turns the music off while showing its pressed material, and turns it
		// back on while showing NomalMaterial.
		Button sound = Host.Button(Button.ButtonScript.Button_Sound, new Vector3(0, -3, 0));
		sound.WhenPressMaterial = new Material();
		Host.Tap(new Vector3(0, -3, 0));
		Engine.Step(0.1f);
		Assert.False(SoundManager.isSoundPlaying("Music"));
		Assert.Same(sound.WhenPressMaterial, sound.renderer.material);
		Host.Tap(new Vector3(0, -3, 0));
		Assert.True(SoundManager.isSoundPlaying("Music"));
		Assert.Same(sound.NomalMaterial, sound.renderer.material);
		SoundManager.stopSound("Music");
		Engine.Step(0.1f);
		Assert.False(SoundManager.isSoundPlaying("Music"));
		// After stopSound, rePlaySound does not bring Music back.
		SoundManager.rePlaySound();
		Assert.False(SoundManager.isSoundPlaying("Music"));
	}

	[Fact]
	public void StaffPanelBlocksPlayAndHelpUntilCancelled()
	{
		Host.Scene("Title");
		GameObject staff = Engine.Prefab("staff");
		Host.Button(Button.ButtonScript.Button_Staff_Cancel, new Vector3(3, 0, 0), staff.transform);
		Host.Button(Button.ButtonScript.Button_Credits, new Vector3(-3, 0, 0), null, staff);
		Host.Button(Button.ButtonScript.Button_Play, new Vector3(0, 0, 0));
		Host.Button(Button.ButtonScript.Button_Help, new Vector3(0, -3, 0));
		// While the credits panel is open, taps on Play and Help leave Title loaded; Staff_Cancel
		// removes the panel, and Help then works.
		Host.Tap(new Vector3(-3, 0, 0));
		Assert.True(GameData.getIsStaffOpen());
		Host.Tap(new Vector3(0, 0, 0));
		Host.Tap(new Vector3(0, -3, 0));
		Assert.Equal("Title", Application.loadedLevelName);
		Host.Tap(new Vector3(3, 0, 0));
		Assert.Null(GameObject.Find("staff(Clone)"));
		Assert.False(GameData.getIsStaffOpen());
		Host.Tap(new Vector3(0, -3, 0));
		Assert.Equal("Help", Application.loadedLevelName);
	}

	/// <summary>
	/// Each screen component is added by name and its clip field set by reflection. MerryChristmas
	/// plays its au clip as GameSound, and CUR_LOOP_AUDIO_NAME records the music's key.
	/// </summary>
	[Theory]
	[InlineData("MerryChristmas", "au", "GameSound")]
	[InlineData("ToBeContinue", "TitleSound", "TitleSound")]
	[InlineData("SceneSelect", "TitleSound", "TitleSound")]
	public void ScreensStartTheirMusic(string script, string field, string music)
	{
		Host.Scene();
		Component screen = new GameObject("screen").AddComponent(script);
		screen.GetType().GetField(field).SetValue(screen, Host.Clip(1));
		Engine.Step(0.1f);
		Assert.True(SoundManager.isSoundPlaying(music));
		Assert.Equal(music, SoundManager.CUR_LOOP_AUDIO_NAME);
	}

	[Fact]
	public void ChristmasButtonLoadsMerryChristmasAndCancellingTheHintLetsTheBladeDraw()
	{
		BladeEffect blade = Host.Blade();
		GameObject hint = Engine.Prefab("hint");
		Host.Button(Button.ButtonScript.Button_Hint_Cancel, new Vector3(0, -3, 0), hint.transform);
		Camera.main.gameObject.AddComponent<Gameing_GUI>().GameHint = hint;
		Engine.Step(0.1f);
		// While the hint is up, a slice draws no points; the hint's cancel button removes the
		// Game_Hint object, and after that a drag draws.
		Host.Slice(-4, 0);
		Assert.Equal(0, GameObject.Find("LineRander_0").GetComponent<LineRenderer>().positionCount);
		Host.Tap(new Vector3(0, -3, 0));
		Assert.Null(GameObject.Find("Game_Hint"));
		Engine.SetMouse(480 - 4 * 64, 320, true);
		Engine.Step(0.1f);
		Engine.SetMouse(480, 320, true);
		Engine.Step(0.1f);
		Assert.NotEqual(0, GameObject.Find("LineRander_0").GetComponent<LineRenderer>().positionCount);
		Engine.SetMouse(480, 320, false);
		Host.Button(Button.ButtonScript.Button_Merry_ChristMas, new Vector3(3, -3, 0));
		Host.Tap(new Vector3(3, -3, 0));
		Assert.Equal("MerryChristmas", Application.loadedLevelName);
	}
}
