/*
 * Checks the shop's buy button against the store's answer. Profile builds an IAP object, an item
 * profile panel named shopProfile, and a buy button inside that panel. The two facts then tap that
 * button, first with AppStore.answerPaid off and then with it on.
 */
using UnityEngine;
using Xunit;

public class PurchaseTests
{
	static Button Profile(GameData.ITEM_NAME item)
	{
		Host.Scene();
		new GameObject("IAP").AddComponent<IAP>();
		GameObject panel = new GameObject("shopProfile");
		Item_Profile_Pan pan = panel.AddComponent<Item_Profile_Pan>();
		pan.Name = item;
		pan.Item_Icon = new GameObject[8];
		return Host.Button(Button.ButtonScript.Button_Buy, new Vector3(1, 1, 0), panel.transform);
	}

	[Fact]
	public void UnpaidPurchaseClosesTheProfileAndGrantsNothing()
	{
		Profile(GameData.ITEM_NAME.ITEM_DAO);
		Host.Run(0.1f);
		Assert.True(GameData.getIsProfileOpen());
		Host.Tap(new Vector3(1, 1, 0));
		Assert.Null(GameObject.Find("shopProfile"));
		Assert.False(GameData.getIsProfileOpen());
		Assert.Equal(0, GameData.player_Item.getPlayerItemNum(GameData.ITEM_NAME.ITEM_DAO));
	}

	[Fact]
	public void PaidPurchaseGrantsTheItemOrOpensEveryLevel()
	{
		Profile(GameData.ITEM_NAME.ITEM_MASK);
		// answerPaid is static, so the finally block sets it back to false; without that, a
		// failure here would leave later tests buying for free.
		AppStore.answerPaid = true;
		try
		{
			Host.Tap(new Vector3(1, 1, 0));
			Assert.Equal(1, GameData.player_Item.getPlayerItemNum(GameData.ITEM_NAME.ITEM_MASK));
			Assert.Equal(1, PlayerPrefs.GetInt("Item_7_Num"));
			Assert.Null(GameObject.Find("shopProfile"));
			Host.Button(Button.ButtonScript.Button_Open_Level, new Vector3(-2, 0, 0));
			Host.Tap(new Vector3(-2, 0, 0));
			// The Open_Level button is checked at level 30 and at level 60; level 60 saves under
			// Level_59_active because level keys count from zero.
			Assert.True(GameData.getLevelData(30).getActive());
			Assert.Equal(1, PlayerPrefs.GetInt("Level_59_active"));
		}
		finally
		{
			AppStore.answerPaid = false;
		}
	}
}
