/*
 * Checks that logos replace one another at ShowTime intervals and that Title loads after the last.
 * The assembly attribute runs all tests one at a time, since they share the static engine and game
 * state.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class LogoTests
{
	[Fact]
	public void LogosShowInTurnThenTitleLoads()
	{
		Engine.Reset();
		GameObject first = Engine.Prefab("LogoA"), second = Engine.Prefab("LogoB");
		Logo logo = new GameObject("Logo").AddComponent<Logo>();
		logo.LogoProfab = new[] { first, second };
		logo.ShowTime = 2;
		float t = 0;
		while (t < 3) { Engine.Step(0.1f); t += 0.1f; }
		Assert.NotNull(GameObject.Find("LogoB(Clone)"));
		Assert.Null(GameObject.Find("LogoA(Clone)"));
		while (t < 3.85f) { Engine.Step(0.1f); t += 0.1f; }
		// Just before 2 × ShowTime = 4 s no scene has loaded; just after it, Title has.
		Assert.Equal("", Application.loadedLevelName);
		while (t < 4.1f) { Engine.Step(0.1f); t += 0.1f; }
		Assert.Equal("Title", Application.loadedLevelName);
	}
}
