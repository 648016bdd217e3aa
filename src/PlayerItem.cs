/*
 * Holds one count per item kind in a PLAYER_ITEM_NUM-by-1 array, indexed by the GameData.ITEM_NAME
 * value cast to int. The constructor zeroes every count. getPlayerHaveItem reports whether any of
 * eight listed kinds is nonzero.
 */
using UnityEngine;

public class PlayerItem{

	private int[,] PlayerItemNum=new int[GameData.PLAYER_ITEM_NUM,1];

	public PlayerItem(){
		resetPlayerItem ();
	}
	public void resetPlayerItem()
	{
		// Length of a 2D array counts all elements; with one column it equals the row count, so i
		// stays in range.
		for(int i=0;i<PlayerItemNum.Length;i++)
		{
			PlayerItemNum[i,0]=0;
		}
	}
	
	public void setPlayerItemNum(GameData.ITEM_NAME name,int num)
	{
		// An enum value of PLAYER_ITEM_NUM or more is out of range and throws.
		PlayerItemNum [(int)name,0] = num;
	}
	
	public int getPlayerItemNum(GameData.ITEM_NAME name)
	{
		return PlayerItemNum [(int)name, 0];
	}
	public bool getPlayerHaveItem()
	{
		int Item_Bomb=getPlayerItemNum(GameData.ITEM_NAME.ITEM_BOMB);
		int Item_Gear=getPlayerItemNum(GameData.ITEM_NAME.ITEM_CUTGEAR);
		int Item_Dao=getPlayerItemNum(GameData.ITEM_NAME.ITEM_DAO);
		int Item_FreezeBox = getPlayerItemNum (GameData.ITEM_NAME.ITEM_FREEZEBOX);
		int Item_FreezeNail = getPlayerItemNum (GameData.ITEM_NAME.ITEM_FREEZENAIL);
		int Item_Lighting=getPlayerItemNum(GameData.ITEM_NAME.ITEM_LIGHTING);
		int Item_Mask=getPlayerItemNum(GameData.ITEM_NAME.ITEM_MASK);
		int Item_SleepMoon=getPlayerItemNum(GameData.ITEM_NAME.ITEM_SLEEPMOON);
		
		// Any nonzero count, negative included, gives true; item kinds outside these eight are
		// never checked.
		if(Item_Bomb!=0)
		{
			return true;
		}
		
		if(Item_Gear!=0)
		{
			return true;
		}
		
		if(Item_Dao!=0)
		{
			return true;
		}
		
		if(Item_FreezeBox!= 0)
		{
			return true;
		}
		
		if(Item_FreezeNail!= 0)
		{
			return true;
		}
		
		if(Item_Lighting!=0)
		{
			return true;
		}
		
		if(Item_SleepMoon!=0)
		{
			return true;
		}
		
		if(Item_Mask!=0)
		{
			return true;
		}
		return false;
		
	}

}
