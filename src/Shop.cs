/*
 * Each frame, passes false to the Button component of every shop item whose player count is
 * nonzero, finding the child named for that item. Items with a zero count are left untouched.
 */
using UnityEngine;

public class Shop : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		//首先道具全部回复可用状态
		for (int i = 0; i < GameData.PLAYER_ITEM_NUM; i++) {
			// The loop index is cast straight to ITEM_NAME, so the enum values must run from 0 to
			// PLAYER_ITEM_NUM - 1 to cover every item.
			int num = getItemNum((GameData.ITEM_NAME)i);
			if (num != 0) {
				setItemUse((GameData.ITEM_NAME)i,false);
			} 
		}
	}
	
	private int getItemNum(GameData.ITEM_NAME name){
		return GameData.player_Item.getPlayerItemNum(name);
	}
	
	private void setItemUse(GameData.ITEM_NAME name,bool use){
		Transform shop = gameObject.transform;
		Transform t = null;
		// An enum value without a case, or a missing child, leaves t null and the call does
		// nothing. A child without a Button component would throw.
		switch(name){
		case  GameData.ITEM_NAME.ITEM_BOMB       : 
			t = shop.FindChild("Item_Bomb"); 
			break;
		case GameData.ITEM_NAME.ITEM_CUTGEAR     :
			t = shop.FindChild("Item_CutGear"); 
			break;
		case GameData.ITEM_NAME.ITEM_DAO         : 
			t = shop.FindChild("Item_Dao"); 
			break;
		case GameData.ITEM_NAME.ITEM_FREEZEBOX	 : 
			t = shop.FindChild("Item_FreezeBox"); 
			break;
		case GameData.ITEM_NAME.ITEM_FREEZENAIL	 : 
			t = shop.FindChild("Item_FreezeNail"); 
			break;
		case GameData.ITEM_NAME.ITEM_LIGHTING	 : 
			t = shop.FindChild("Item_Lighting"); 
			break;
		case GameData.ITEM_NAME.ITEM_MASK		 : 
			t = shop.FindChild("Item_Mask"); 	
			break;
		case GameData.ITEM_NAME.ITEM_SLEEPMOON	 : 
			t = shop.FindChild("Item_SleepMoon"); 
			break;
		}
		if ( t != null) {
			Button button = t.GetComponent<Button>();
			button.setInUse(use);
		}
	}
}
