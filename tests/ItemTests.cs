/*
 * Checks item behaviour frame by frame in small built scenes: freezing spread by a cut and undone
 * by fire, breaking with an effect, a sound and a new clock, hazards against a hero, spinning
 * blades and a shaking shelf, moving machines and a countdown bomb. Each test starts with
 * Host.Scene or Host.Blade, which reset the engine and game state. It places unit boxes whose
 * faces touch or stay apart by exact distances, steps 0.1 s frames and finds objects by name. The
 * shared materials are compared by identity to see which one a collider holds.
 */
using UnityEngine;
using Xunit;

public class ItemTests
{
	/// <summary>
	/// Wood is an item's normal collider material and ice its frozen one. The assertions use
	/// Assert.Same, so these exact instances must come back.
	/// </summary>
	static PhysicMaterial wood = new PhysicMaterial(), ice = new PhysicMaterial();

	/// <summary>
	/// Gives every item all of its frozen-state assets, so any of them can be frozen later by a
	/// neighbour. Each starts on wood, so a swap to ice and back can be seen.
	/// </summary>
	static Item Freezable(string name, float x, float y, string layer = "Default")
	{
		Item item = Host.Box(name, layer, new Vector3(x, y, 0)).AddComponent<Item>();
		item.collider.material = wood;
		item.FreezeProfab = Engine.Prefab("overlay");
		item.Freeze_Physic_Material = ice;
		item.FreezeBreakEffect = Engine.Prefab("shards");
		return item;
	}

	[Fact]
	public void CuttingAFrozenItemFreezesItsNeighboursAndThawsItselfAndFireThaws()
	{
		Host.Blade();
		// The boxes are one unit wide. B's centre is 1.2 right of A and C's centre is 1.2 above A,
		// so each leaves a 0.2 gap to A. A is on CanLightBreakItem, and the later assertion
		// expects it to outlive the cut.
		Item a = Freezable("A", 0, 0, "CanLightBreakItem"), b = Freezable("B", 1.2f, 0), c = Freezable("C", 0, 1.2f);
		a.isFreeze = true;
		c.tag = "Ice";
		// One frame lets the preset freeze show: an overlay child named "A_F" and the ice
		// material.
		Engine.Step(0.1f);
		Assert.NotNull(a.transform.FindChild("A_F"));
		Assert.Same(ice, a.collider.material);
		// Host.Slice presses at world x = -2, -1 and 0 on y = 0, which is screen x 352, 416 and
		// 480. The drag ends on A's centre, then releases.
		Host.Slice(-2, 0);
		Assert.True(a != null && !a.isFreeze && a.transform.FindChild("A_F") == null);
		Assert.Same(wood, a.collider.material);
		Assert.True(b.isFreeze);
		// B's overlay is expected at B's position, moved 0.01 toward the camera.
		Assert.Equal(new Vector3(1.2f, 0, -0.01f), b.transform.FindChild("B_F").position);
		// C is as close to A as B is, but its "Ice" tag is expected to keep it unfrozen.
		Assert.False(c.isFreeze);
		GameObject fire = new GameObject("fire");
		fire.transform.position = new Vector3(2.5f, 0, 0);
		fire.AddComponent<FireBox>();
		// One frame with a FireBox 1.3 units right of B's centre is expected to thaw B and give
		// back wood.
		Engine.Step(0.1f);
		Assert.False(b.isFreeze);
		Assert.Same(wood, b.collider.material);
	}

	[Fact]
	public void ABreakPlaysItsEffectAndSoundAndPutsTheClockAtTheTopInPlaceOfTheOldOne()
	{
		Host.Blade();
		// Stands for a clock already on screen; the break is expected to destroy it.
		GameObject old = new GameObject("BoxLighting_ani");
		Item box = Host.Box("box", "CanBreakItem", new Vector3(1, 0, 0)).AddComponent<Item>();
		box.tag = "Light";
		box.breakEffect = Engine.Prefab("boom");
		box.AudioBreak = Host.Clip(1);
		box.CreateObj = Engine.Prefab("BoxLighting_ani");
		box.CreateObj.tag = "UI";
		// The drag ends on the box's centre at x = 1.
		Host.Slice(0, 1);
		Assert.True(box == null && old == null);
		Assert.Equal(new Vector3(1, 0, -2), GameObject.Find("boom(Clone)").transform.position);
		Assert.True(SoundManager.isSoundPlaying("BreakSound"));
		// Depth 10 is the distance from the camera at z = -10 to the z = 0 plane. Screen x 480 is
		// where Host.Slice maps world x = 0.
		Assert.Equal(Camera.main.ScreenToWorldPoint(new Vector3(480, 605, 10)), GameObject.Find("BoxLighting_ani").transform.position);
	}

	/// <summary>
	/// Builds a hero at the origin on the Hero layer, with a Rigidbody, an Item frozen or not, and
	/// a fail animation prefab.
	/// </summary>
	static LevelComplete Hero(bool frozen)
	{
		GameObject g = Host.Box("hero", "Hero", Vector3.zero);
		g.AddComponent<Rigidbody>();
		g.AddComponent<Item>().isFreeze = frozen;
		LevelComplete hero = g.AddComponent<LevelComplete>();
		hero.Animation_Fail = Engine.Prefab("fail");
		return hero;
	}

	[Theory]
	[InlineData("DangerBox", false, true)]
	[InlineData("DangerBox", true, false)]
	[InlineData("Ground_Ice_Nail", false, true)]
	[InlineData("Ground_Ice_Nail", true, false)]
	[InlineData("Dao_Rotate", true, true)]
	public void HazardsEndTheLevelWhenTheyTouchAnUnfrozenHero(string hazard, bool frozen, bool lost)
	{
		Host.Scene();
		Hero(frozen);
		// The unit boxes at x = 0 and x = 1 share the face x = 0.5. The stub's bounds test counts
		// equal edges as touching.
		GameObject danger = Host.Box("danger", "Trap", new Vector3(1, 0, 0));
		danger.AddComponent<Item>();
		// Adding a component by type name lets each data row pick its hazard script.
		danger.AddComponent(hazard);
		Host.Run(0.3f);
		Assert.Equal(lost, GameObject.Find("hero") == null);
		Assert.Equal(lost, GameObject.Find("fail(Clone)") != null);
		// Only a DangerBox is expected to remove itself when it kills the hero.
		Assert.Equal(lost && hazard == "DangerBox", GameObject.Find("danger") == null);
	}

	[Fact]
	public void BladesSpinAndBreakItemsAndATouchedBoxShakesThenFalls()
	{
		Host.Scene();
		GameObject spinner = Host.Box("spinner", "Default", Vector3.zero);
		spinner.AddComponent<Rigidbody>();
		// At 90 degrees per second, five frames of 0.1 s turn it 45 degrees. The expected z angle
		// of 315 is that turn in the negative direction.
		spinner.AddComponent<Dao_Rotate>().Speed = 90;
		// The crate and the rock both touch the spinner. Only the crate, on CanBreakItem, is
		// expected to break.
		Host.Box("crate", "CanBreakItem", new Vector3(1, 0, 0)).AddComponent<Item>();
		Host.Box("rock", "Default", new Vector3(-1, 0, 0)).AddComponent<Item>();
		// The shelf's bottom face at y = 0.5 touches the spinner's top. It is held kinematic and
		// gravity-free until its shake ends.
		GameObject shelf = Host.Box("shelf", "Default", new Vector3(0, 1, 0));
		CollisionToFall fall = shelf.AddComponent<CollisionToFall>();
		fall.ShakeTime = 1;
		Rigidbody body = shelf.AddComponent<Rigidbody>();
		body.isKinematic = true;
		body.useGravity = false;
		Host.Run(0.5f);
		Assert.Null(GameObject.Find("crate"));
		Assert.NotNull(GameObject.Find("rock"));
		Assert.Equal(315, spinner.transform.rotation.eulerAngles.z, 2);
		// After 0.5 s the shelf has only shaken in place, less than 0.03 from where it started.
		Assert.True(Vector3.Distance(shelf.transform.position, new Vector3(0, 1, 0)) < 0.03f);
		Assert.True(body.isKinematic);
		// A total of 1.2 s is past the 1 s ShakeTime, so the shelf is expected to be falling.
		Host.Run(0.7f);
		Assert.True(body.useGravity && !body.isKinematic);
		Assert.Equal(RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY, body.constraints);
	}

	[Fact]
	public void MachinesTiltAndShakeMoveWithinTheirLimits()
	{
		Host.Scene();
		Mathine_Move machine = new GameObject("machine").AddComponent<Mathine_Move>();
		machine.isRun = true;
		machine.Speed = 5;
		machine.MoveDistance = 1;
		Acc_X_Move tilt = new GameObject("tilt").AddComponent<Acc_X_Move>();
		Shake shake = new GameObject("shake").AddComponent<Shake>();
		Engine.SetAcceleration(new Vector3(0, 1, 0));
		float min = 0, max = 0;
		// Forty-five frames give 4.5 s. The machine's x range is tracked against MoveDistance 1,
		// with some overshoot allowed up to 1.5.
		for (int i = 0; i < 45; i++)
		{
			Engine.Step(0.1f);
			min = System.Math.Min(min, machine.transform.position.x);
			max = System.Math.Max(max, machine.transform.position.x);
			// After 3.2 s the shake is expected to be mid-motion. By the end it is back at
			// identity.
			if (i == 31)
			{
				Assert.NotEqual(Quaternion.identity, shake.transform.rotation);
			}
		}
		Assert.True(min < -0.9f && min >= -1.5f && max > 0.9f && max <= 1.5f);
		Assert.Equal(new Vector3(5, 0, 0), tilt.transform.position);
		Assert.Equal(Quaternion.identity.eulerAngles, shake.transform.rotation.eulerAngles);
		// With the game paused, a tilt the other way must leave the tilted object at x = 5.
		GameData.setIsPause(true);
		Engine.SetAcceleration(new Vector3(0, -1, 0));
		Engine.Step(0.1f);
		Assert.Equal(new Vector3(5, 0, 0), tilt.transform.position);
	}

	[Fact]
	public void TimeBombCountsDownInDigitsThenBreaks()
	{
		Host.Scene();
		GameObject bomb = Host.Box("bomb", "Default", Vector3.zero);
		bomb.AddComponent<Item>();
		Host.Plates(bomb.AddComponent<ShowNum>());
		// After one frame the bomb reads 12, with tens on Num1 and units on Num0.
		bomb.AddComponent<TimeBomb>().BombTime = 13;
		Engine.Step(0.1f);
		Assert.Equal("1", bomb.transform.Find("Num1").renderer.material.name);
		Assert.Equal("2", bomb.transform.Find("Num0").renderer.material.name);
		// At 3.6 s in, only one digit child is left and it shows 9. Another 9.5 s brings the total
		// to 13.1, past BombTime 13.
		Host.Run(3.5f);
		Assert.Equal(1, bomb.transform.GetChildCount());
		Assert.Equal("9", bomb.transform.Find("Num0").renderer.material.name);
		Host.Run(9.5f);
		Assert.Null(GameObject.Find("bomb"));
	}
}
