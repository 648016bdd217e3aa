/*
 * Starts purchases and applies their results. Buy stores the product index in the static
 * curIapIndex and passes it to AppStore.Purchase. Success maps that index to an item grant, or to
 * unlocking every level for index 8, then saves, resets the index to -1 and closes the
 * "shopProfile" panel. Fail only closes the panel.
 */
using UnityEngine;

public class IAP : MonoBehaviour {

	/// <summary>
	/// -1 means no purchase is pending; Buy sets it and Success reads and resets it.
	/// </summary>
	public static int curIapIndex = -1;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

	public static void Buy(GameObject target,int Index)
	{
		Debug.Log ("BUY : " + Index);
		curIapIndex = Index;
		AppStore.Purchase(Index);
	}
	
	public void Success()
	{
		// Indices 0 to 7 each call setPlayerItemNum with 1 for one item. Any other value,
		// including -1, grants nothing but still saves and closes the panel.
		switch (curIapIndex)
		{
		case 0:
		{
			GameData.player_Item.setPlayerItemNum(GameData.ITEM_NAME.ITEM_BOMB,1);
			break;
		}

		case 1:
		{
			GameData.player_Item.setPlayerItemNum(GameData.ITEM_NAME.ITEM_CUTGEAR,1);
			break;
		}

		case 2:
		{
			GameData.player_Item.setPlayerItemNum( GameData.ITEM_NAME.ITEM_FREEZEBOX,1);
			break;
		}

		case 3:
		{
			GameData.player_Item.setPlayerItemNum( GameData.ITEM_NAME.ITEM_FREEZENAIL,1);
			break;
		}

		case 4:
		{
			GameData.player_Item.setPlayerItemNum(GameData.ITEM_NAME.ITEM_DAO,1);
			break;
		}

		case 5:
		{
			GameData.player_Item.setPlayerItemNum( GameData.ITEM_NAME.ITEM_SLEEPMOON,1);
			break;
		}

		case 6:
		{
			GameData.player_Item.setPlayerItemNum( GameData.ITEM_NAME.ITEM_LIGHTING,1);
			break;
		}

		case 7:
		{
			GameData.player_Item.setPlayerItemNum( GameData.ITEM_NAME.ITEM_MASK,1);
			break;
		}

		case 8:
		{
			for (int i = 0; i < GameData.LEVEL_NUM; i ++)
			{
				GameData.Level_DB[i].setActive(true);
			}
			break;
		}
			
		}
		// Saving runs after every grant, before the pending index is cleared.
		GameData.SaveData();
		curIapIndex = -1;
		GameObject obj = GameObject.Find("shopProfile");
		if (obj !=null)
		{
			Destroy(obj);
			GameData.setIsProfileOpen(false);
		}
	}
	
	/// <summary>
	/// Fail leaves curIapIndex as it was and only closes the profile panel.
	/// </summary>
	public void Fail()
	{
		GameObject obj = GameObject.Find("shopProfile");
		if (obj !=null)
		{
			Destroy(obj);
			GameData.setIsProfileOpen(false);
		}
	}
}
