/*
 * Shows a panel of item buttons, one child per item type, where only the items the player has are
 * active, and swaps the panel back for a menu button when the player clicks elsewhere. Start runs
 * resetItemGameObj once to match the children to GameData.player_Item counts. Update watches left
 * clicks and raycasts them against the Button layer. On a click outside this panel it destroys the
 * panel and spawns Menu_Item near the top-left of the screen, named Button_Menu_Item.
 */
using UnityEngine;

public class ItemGear : MonoBehaviour {
	
	/// <summary>
	/// Prefab spawned when the panel closes; the clone keeps the prefab's own rotation.
	/// </summary>
	public GameObject Menu_Item;
	// Use this for initialization
	void Start () {
		//取得玩家道具数量正确显示。
		resetItemGameObj();
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonDown(0)) {
			Vector3 finger = Input.mousePosition;
			Ray ray = Camera.main.ScreenPointToRay(finger);
			
			RaycastHit info;
			// Only colliders on the Button layer within 1000 units of the camera count. A click on
			// empty space or on any other layer takes the else branch and closes the panel.
			if (Physics.Raycast(ray,out info,1000.0f,1 << LayerMask.NameToLayer("Button"))) {
				// The parent null check lets a root-level button close the panel without throwing; a
				// hit on this gear or one of its direct children leaves the panel open.
				if (info.collider.gameObject.GetInstanceID() != gameObject.GetInstanceID() 
				    && (info.collider.gameObject.transform.parent == null
				    || info.collider.gameObject.transform.parent.gameObject.GetInstanceID() != gameObject.GetInstanceID()) ){
					// Destroy is deferred to the end of the frame, so the spawn below still runs.
					Destroy(gameObject);
					// The screen point is 4% across and 95% up, at depth 20; on 800x480 that is
					// (32, 456, 20). The height term is integer math, so a height of 481 also
					// gives 456.
					Vector3 menuitem_Screen = Camera.mainCamera.ScreenToWorldPoint(
						new Vector3(Screen.width * 0.8f / 20, Screen.height * 19 / 20 ,20));
					GameObject menu = Instantiate(Menu_Item,menuitem_Screen, Menu_Item.transform.rotation) as GameObject;
					menu.name = "Button_Menu_Item";
				}
			} else {
				// Same close-and-respawn as above, for clicks that hit no button at all.
				Destroy(gameObject);
				Vector3 menuitem_Screen = Camera.mainCamera.ScreenToWorldPoint(
					new Vector3(Screen.width * 0.8f / 20, Screen.height * 19 / 20 ,20));
				GameObject menu = Instantiate(Menu_Item,menuitem_Screen, Menu_Item.transform.rotation) as GameObject;
				menu.name = "Button_Menu_Item";
			}
			
		}
	}
	
	
	//Rotate Item Back
	private void RotateGear(float rotateZ){
		// Turns to an absolute z angle over one second through iTween, rather than adding to the
		// current angle.
		iTween.RotateTo(gameObject,new Vector3(0,0,rotateZ),1);
	}
	
	/// <summary>
	/// Can be called again after counts change to bring the panel back in line. Each named child
	/// must exist under this transform, or FindChild returns null and the .gameObject access
	/// throws. Only a count of exactly zero hides a button; any other value, negative included,
	/// shows it.
	/// </summary>
	public void resetItemGameObj(){
		int bomb = GameData.player_Item.getPlayerItemNum(GameData.ITEM_NAME.ITEM_BOMB);
		int cutGear = GameData.player_Item.getPlayerItemNum(GameData.ITEM_NAME.ITEM_CUTGEAR);
		int dao = GameData.player_Item.getPlayerItemNum(GameData.ITEM_NAME.ITEM_DAO);
		int freezeBox = GameData.player_Item.getPlayerItemNum(GameData.ITEM_NAME.ITEM_FREEZEBOX);
		int freezeNail = GameData.player_Item.getPlayerItemNum(GameData.ITEM_NAME.ITEM_FREEZENAIL);
		int lighting = GameData.player_Item.getPlayerItemNum(GameData.ITEM_NAME.ITEM_LIGHTING);
		int mask = GameData.player_Item.getPlayerItemNum(GameData.ITEM_NAME.ITEM_MASK);
		int sleepMoon = GameData.player_Item.getPlayerItemNum(GameData.ITEM_NAME.ITEM_SLEEPMOON);
		
		if (bomb ==0) {
			transform.FindChild("Button_Item_Bomb").gameObject.active = false;
		} else {
			transform.FindChild("Button_Item_Bomb").gameObject.active = true;
		}
		
		if (cutGear == 0) {
			transform.FindChild("Button_Item_CutGear").gameObject.active = false;
		} else {
			transform.FindChild("Button_Item_CutGear").gameObject.active = true;
		}
		
		if (dao == 0) {
			transform.FindChild("Button_Item_Dao").gameObject.active = false;
		} else {
			transform.FindChild("Button_Item_Dao").gameObject.active = true;
		}
		
		if (freezeBox == 0) {
			transform.FindChild("Button_Item_FreezeBox").gameObject.active = false;
		} else {
			transform.FindChild("Button_Item_FreezeBox").gameObject.active = true;
		}
		
		if (freezeNail == 0) {
			transform.FindChild("Button_Item_FreezeNail").gameObject.active = false;
		} else {
			transform.FindChild("Button_Item_FreezeNail").gameObject.active = true;
		}
		
		if (lighting == 0) {
			transform.FindChild("Button_Item_Lighting").gameObject.active = false;
		} else {
			transform.FindChild("Button_Item_Lighting").gameObject.active = true;
		}
		
		if (mask == 0) {
			transform.FindChild("Button_Item_Mask").gameObject.active = false;
		} else {
			transform.FindChild("Button_Item_Mask").gameObject.active = true;
		}
		
		if (sleepMoon ==0) {
			transform.FindChild("Button_Item_SleepMoon").gameObject.active = false;
		} else {
			transform.FindChild("Button_Item_SleepMoon").gameObject.active = true;
		}
	}
}
