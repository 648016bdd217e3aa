/*
 * Checks menu buttons by tapping them through Host.Tap: pause with the gear menu and continue, the
 * shop with its item profiles, the item menu, and what each of the eight item buttons does.
 * Buttons are unit boxes on the Button layer, and a tap is expected to bring up their PressCreate
 * prefab. Each test wires a chain of prefabs, taps world points and checks names, material counts,
 * Time.timeScale and the GameData flags.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
	/// <summary>
	/// The retry button gets a Button_unused material. Its renderer is expected to hold two
	/// materials while a menu is open and one after.
	/// </summary>
	static Button Retry()
	{
		Button retry = Host.Button(Button.ButtonScript.Button_Retry, new Vector3(-6, 3, 0));
		retry.Button_unused = new Material();
		return retry;
	}

	[Fact]
	public void PauseOpensTheGearMenuAndStopsTimeAndContinueUndoesIt()
	{
		Host.Scene();
		Button retry = Retry();
		GameObject pausePrefab = Engine.Prefab("pause");
		GameObject menu = Engine.Prefab("menu");
		// Continue is a child of the menu prefab and brings back a pause button. Pause brings up
		// the menu.
		Host.Button(Button.ButtonScript.Button_Continue, new Vector3(-1, 0, 0), menu.transform, pausePrefab);
		Host.Button(Button.ButtonScript.Button_Pause, new Vector3(6, -4, 0), null, menu);
		Button gear = Host.Button(Button.ButtonScript.Button_Menu_Item_Gear, new Vector3(-3, -3, 0));
		Host.Tap(new Vector3(-3, -3, 0));
		Host.Run(0.6f);
		// Half a second after a tap, the gear is expected to be turned to z = 315.
		Assert.Equal(315, gear.transform.rotation.eulerAngles.z, 2);
		Host.Tap(new Vector3(6, -4, 0));
		Assert.Null(GameObject.Find("Button_Pause"));
		// The pause is expected to open the menu at x = 7.5, in front of the camera at z = -2, and
		// to set Time.timeScale to 0.
		Assert.Equal(new Vector3(7.5f, 0, -2), GameObject.Find("Gear_Menu").transform.position);
		Assert.Equal(2, retry.renderer.materials.Length);
		Assert.Equal(0, Time.timeScale);
		Host.Tap(new Vector3(-6, 3, 0));
		// Retry is expected to do nothing while the menu is open, so no level loads.
		Assert.Equal("", Application.loadedLevelName);
		// The menu was placed at x = 7.5 and Continue sits at -1 inside it. That puts Continue at
		// x = 6.5.
		Host.Tap(new Vector3(6.5f, 0, 0));
		Assert.Null(GameObject.Find("Gear_Menu"));
		Assert.Single(retry.renderer.materials);
		Assert.Equal(Camera.main.ScreenToWorldPoint(new Vector3(912, 32, 2)), GameObject.Find("Button_Pause").transform.position);
		Assert.Equal(1, Time.timeScale);
		// Continue undoes the pause: the menu closes, the retry button has one material, a pause
		// button is back at its HUD spot, time runs and the flag clears.
		Assert.False(GameData.getIsPause());
	}

	static Button ShopButton(Button.ButtonScript kind, string name, float x, Transform shop, GameObject pressCreate)
	{
		Button b = Host.Button(kind, new Vector3(x, 0, 0), shop, pressCreate);
		b.name = name;
		b.Button_unused = new Material();
		return b;
	}

	[Fact]
	public void ShopOpensOnceDisablesOwnedItemsAndShowsAProfileUntilCancelled()
	{
		Host.Scene();
		// The shop is opened while paused, with only the mask owned.
		GameData.setIsPause(true);
		GameData.player_Item.setPlayerItemNum(GameData.ITEM_NAME.ITEM_MASK, 1);
		Retry();
		// An open gear menu that opening the shop is expected to close.
		new GameObject("Gear_Menu");
		GameObject profile = Engine.Prefab("profile");
		profile.transform.position = new Vector3(0, 3, 0);
		Item_Profile_Pan pan = profile.AddComponent<Item_Profile_Pan>();
		// Only the bomb's icon slot is filled. The bomb is the item whose profile the test opens.
		pan.Item_Icon = new GameObject[8];
		pan.Item_Icon[0] = Engine.Prefab("bombIcon");
		// The profile has child text meshes named Name and profile, which are expected to get the
		// item's name and description.
		new GameObject("Name").AddComponent<TextMesh>().transform.parent = profile.transform;
		new GameObject("profile").AddComponent<TextMesh>().transform.parent = profile.transform;
		Host.Button(Button.ButtonScript.Button_Profile_Cancel, new Vector3(0, 3, 0), profile.transform);
		GameObject shop = Engine.Prefab("shop");
		shop.AddComponent<Shop>();
		// Tapping the bomb or mask button brings up the profile; cancel brings back a pause
		// button.
		ShopButton(Button.ButtonScript.Button_Shop_Item_Bomb, "Item_Bomb", -2, shop.transform, profile);
		ShopButton(Button.ButtonScript.Button_Shop_Item_Mask, "Item_Mask", -1, shop.transform, profile);
		ShopButton(Button.ButtonScript.Button_Shop_Cancel, "cancel", 2, shop.transform, Engine.Prefab("pause"));
		Host.Button(Button.ButtonScript.Button_Shop, new Vector3(-4, -3, 0), null, shop);
		Host.Tap(new Vector3(-4, -3, 0));
		// A second tap must not open a second shop.
		Host.Tap(new Vector3(-4, -3, 0));
		Assert.Single(Object.FindObjectsOfType(typeof(Shop)));
		Assert.True(GameData.getIsShopOpen());
		Assert.Null(GameObject.Find("Gear_Menu"));
		// The owned mask's button gets a second material, while the bomb's keeps one.
		Assert.Equal(2, GameObject.Find("Item_Mask").renderer.materials.Length);
		Assert.Single(GameObject.Find("Item_Bomb").renderer.materials);
		// Tapping an owned item opens no profile.
		Host.Tap(new Vector3(-1, 0, 0));
		Assert.Null(GameObject.Find("shopProfile"));
		Host.Tap(new Vector3(-2, 0, 0));
		// The second tap on Bomb must not open a second profile.
		Host.Tap(new Vector3(-2, 0, 0));
		Assert.Single(Object.FindObjectsOfType(typeof(Item_Profile_Pan)));
		Transform shown = GameObject.Find("shopProfile").transform;
		Assert.Equal("Adjust Bomb", shown.FindChild("Name").GetComponent<TextMesh>().text);
		Assert.Equal("Adjust Bomb in the game.", shown.FindChild("profile").GetComponent<TextMesh>().text);
		Assert.NotNull(shown.FindChild("bombIcon(Clone)"));
		Host.Tap(new Vector3(2, 0, 0));
		// Shop cancel is expected to do nothing while a profile is open.
		Assert.NotNull(GameObject.Find("Shop"));
		Host.Tap(new Vector3(0, 3, 0));
		Assert.Null(GameObject.Find("shopProfile"));
		Assert.False(GameData.getIsProfileOpen());
		Host.Tap(new Vector3(2, 0, 0));
		Assert.Null(GameObject.Find("Shop"));
		// After the shop closes, the pause button is expected at screen (905, 40) at depth 2, not
		// at (912, 32) as after Continue.
		Assert.Equal(Camera.main.ScreenToWorldPoint(new Vector3(905, 40, 2)), GameObject.Find("Button_Pause").transform.position);
		Assert.False(GameData.getIsShopOpen() || GameData.getIsPause());
	}

	[Fact]
	public void ItemMenuShowsOwnedItemsAndClosesOnAClickElsewhere()
	{
		Camera cam = Host.Scene();
		// Only SleepMoon is owned, so only its button in the item menu should be active.
		GameData.player_Item.setPlayerItemNum(GameData.ITEM_NAME.ITEM_SLEEPMOON, 1);
		GameObject menuPrefab = Engine.Prefab("menu");
		GameObject gear = Engine.Prefab("gear");
		gear.transform.position = new Vector3(0, 3, 0);
		gear.AddComponent<ItemGear>().Menu_Item = menuPrefab;
		string[] items = { "Bomb", "CutGear", "Dao", "FreezeBox", "FreezeNail", "Lighting", "Mask", "SleepMoon" };
		for (int i = 0; i < 8; i++)
		{
			// Adding i to Button_Item_Bomb picks the eight item kinds in declaration order.
			// Host.Button names each object after its kind.
			Host.Button(Button.ButtonScript.Button_Item_Bomb + i, new Vector3(i - 4, 3, 0), gear.transform);
		}
		Host.Button(Button.ButtonScript.Button_Menu_Item, new Vector3(-4, -3, 0), null, gear);
		// While the shop is open, the menu button is expected to ignore taps.
		GameData.setIsShopOpen(true);
		Host.Tap(new Vector3(-4, -3, 0));
		Assert.Null(GameObject.Find("gear(Clone)"));
		GameData.setIsShopOpen(false);
		Host.Tap(new Vector3(-4, -3, 0));
		// One more frame lets the opened menu settle.
		Engine.Step(0.1f);
		Assert.Null(GameObject.Find("Button_Menu_Item"));
		Transform shown = GameObject.Find("gear(Clone)").transform;
		// The menu copy appears where the tapped button was.
		Assert.Equal(new Vector3(-4, -3, 0), shown.position);
		Assert.True(shown.FindChild("Button_Item_SleepMoon").gameObject.active);
		Assert.False(shown.FindChild("Button_Item_Mask").gameObject.active);
		Host.Tap(shown.FindChild("Button_Item_SleepMoon").position);
		// Using SleepMoon stops the clock but leaves the menu open.
		Assert.False(GameData.getIsRunTiming());
		Assert.NotNull(GameObject.Find("gear(Clone)"));
		// Nothing is at (6, 0), and a tap there is expected to close the menu and bring the menu
		// button back.
		Host.Tap(new Vector3(6, 0, 0));
		Assert.Null(GameObject.Find("gear(Clone)"));
		Assert.Equal(cam.ScreenToWorldPoint(new Vector3(38.4f, 608, 20)), GameObject.Find("Button_Menu_Item").transform.position);
	}

	[Fact]
	public void EachItemDoesItsWork()
	{
		BladeEffect blade = Host.Blade();
		// Each item has a target tagged or named for it: the bomb with three variants, the saw,
		// the fire box, the nail, the danger box, and prefabs for the frozen box, the timeline and
		// the lights.
		GameObject bomb = new GameObject("bomb");
		bomb.tag = "Bomb";
		bomb.AddComponent<BombChange>().bombArray = new[] { Engine.Prefab("b0"), Engine.Prefab("b1"), Engine.Prefab("b2") };
		GameObject saw = new GameObject("saw");
		saw.tag = "Dao";
		GameObject fire = Host.Box("Box_Fire", "Default", new Vector3(2, 2, 0));
		fire.AddComponent<Item>();
		GameObject nail = new GameObject("nail");
		nail.tag = "Ice_Nail";
		nail.AddComponent<IceNailChange>().changeItem = Engine.Prefab("frozenNail");
		Item danger = Host.Box("Box_danger", "Default", new Vector3(3, 2, 0)).AddComponent<Item>();
		danger.changeMaterial = new Material();
		GameObject frozenBox = Engine.Prefab("frozenBox");
		frozenBox.AddComponent<BoxCollider>();
		frozenBox.AddComponent<Item>();
		GameObject timeline = Engine.Prefab("timeline");
		timeline.transform.localScale = new Vector3(4, 1, 1);
		BoxDaoTimeLine line = timeline.AddComponent<BoxDaoTimeLine>();
		line.TimePoint = Engine.Prefab("point");
		line.TimePoint.AddComponent<RememberSizeAndScale>();
		line.Clock = Engine.Prefab("Clock");
		line.Clock.AddComponent<RememberSizeAndScale>();
		GameObject lights = Engine.Prefab("lights");
		// Index i pairs with the i-th item button as its PressCreate. The timeline, frozen box and
		// lights go to the third, fourth and sixth kinds.
		GameObject[] made = { null, null, timeline, frozenBox, null, lights, null, null };
		for (int i = 0; i < 8; i++)
		{
			Host.Button(Button.ButtonScript.Button_Item_Bomb + i, new Vector3(i - 4, -3, 0), null, made[i]);
			// Each button is made and tapped at once, so the items take effect one after another.
			Host.Tap(new Vector3(i - 4, -3, 0));
		}
		// The bomb is expected to become its second variant.
		Assert.True(bomb == null && GameObject.Find("b1(Clone)") != null);
		Assert.True(saw == null);
		Assert.True(fire == null);
		Assert.True(GameObject.Find("freeze_fire_box").GetComponent<Item>().isFreeze);
		Assert.True(nail == null && GameObject.Find("frozenNail(Clone)") != null);
		Assert.True(!danger.isLive && danger.renderer.material == danger.changeMaterial);
		Assert.NotNull(GameObject.Find("BoxLighting_ani"));
		Assert.Equal(BladeEffect.BladeProperty.BLADE_LIGHT, blade.BladePow);
		Assert.Equal(3, blade.BladePowCount);
		Assert.False(GameData.getIsRunTiming());
		// The blade's power time is expected near 9 s, to one decimal place.
		Assert.Equal(9.0f, blade.BladePowTime, 1);
		GameObject pointer = GameObject.Find("point");
		float start = pointer.transform.position.x;
		Host.Run(5);
		// In 5 s the pointer is expected to cover 2 units, half the timeline's scaled width of 4.
		Assert.Equal(2, pointer.transform.position.x - start, 1);
		// After setDaoTime(1), another half second brings the pointer to the full 4 units.
		GameObject.Find("BoxDaoTimeLine").GetComponent<BoxDaoTimeLine>().setDaoTime(1);
		Host.Run(0.5f);
		Assert.Equal(4, pointer.transform.position.x - start, 1);
		Host.Run(0.6f);
		// Another 0.6 s is expected to remove the timeline and its pointer.
		Assert.Null(GameObject.Find("BoxDaoTimeLine"));
		Assert.True(pointer == null);
	}
}
