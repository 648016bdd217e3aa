/*
 * Picks the camera's orthographic size in Awake from a few exact screen resolutions. In Start it
 * clears the pause flag, primes ScreenZoom, and creates each assigned UI prefab at a world point
 * derived from screen fractions. Awake runs before any Start, so the ScreenToWorldPoint calls
 * already use the chosen size. Unassigned prefabs are skipped. The gear menu button also requires
 * the player to hold an item.
 */
using UnityEngine;


public class Gameing_GUI : MonoBehaviour { 
	
	public GameObject PauseButton;
	public GameObject GearMenu;
	public GameObject Button_Item_Gear;
	public GameObject GameHint;
	public GameObject GameRetry;
	public GameObject LevelShow;

	void Awake()
	{  
		// Only exact width and height matches change the size; any other resolution, including the
		// same sizes in portrait, gets 5.1.
		if(Screen.width==1024&&Screen.height==768)
		{
			Camera.mainCamera.orthographicSize=6f;	
		}
		else if(Screen.width==960&&Screen.height==640)
		{
			Camera.mainCamera.orthographicSize=5.3f;
		}
		else if(Screen.width==480&&Screen.height==320)
		{
			Camera.mainCamera.orthographicSize=5.3f;
		}
		else
		{
			Camera.mainCamera.orthographicSize=5.1f;
		}
	}
	void Start () {
		GameData.setIsPause(false);
		
		ScreenZoom zoom=GetComponent<ScreenZoom>();
		if(zoom!=null)
		{
			zoom.getBasicWorldData();
		}
		if(PauseButton!=null)
		{
			// Integer math multiplies before dividing: on a 1024-wide screen, 1024*19/20 =
			// 19456/20 = 972. The third value is the distance from the camera: 2 here, 20 for
			// retry and gear.
			Vector3 cpos_Pause = Camera.mainCamera.ScreenToWorldPoint( new Vector3(Screen.width * 19/20, Screen.height * 1/20 ,2) );
			GameObject pause=(GameObject)Instantiate(PauseButton,cpos_Pause,PauseButton.transform.rotation);
			pause.name="Button_Pause";
		}
		
		if(GameRetry!=null)
		{
			Vector3 cpos_Retry = Camera.mainCamera.ScreenToWorldPoint( new Vector3(Screen.width * 17/20, Screen.height * 19/20 ,20) );
			GameObject retry=(GameObject)Instantiate(GameRetry,cpos_Retry,GameRetry.transform.rotation);
			retry.name="Button_Retry";
		}
		
		// The gear menu button appears only if getPlayerHaveItem finds a nonzero item count.
		if(Button_Item_Gear!=null&&GameData.player_Item.getPlayerHaveItem())
		{
			Vector3 gpos = Camera.mainCamera.ScreenToWorldPoint(new Vector3(Screen.width*0.8f/20,Screen.height * 19/20,20));
			GameObject menuItem=(GameObject)Instantiate(Button_Item_Gear,gpos,Button_Item_Gear.transform.rotation);
			menuItem.name="Button_Menu_Item";
		}
		if(GameHint!=null)
		{

			GameData.setIsHintOpen(true);
			// Uses the prefab's stored position rather than a screen-derived point.
			GameObject uihint=(GameObject)Instantiate(GameHint,GameHint.transform.position,GameHint.transform.rotation);
			uihint.name="Game_Hint";
			
		}

		if (LevelShow != null) 
		{
			// 20.5/20 of the height lies above the top edge; on a 640-high screen y = 640*20.5/20
			// = 656.
			Vector3 cpos_Level = Camera.mainCamera.ScreenToWorldPoint( new Vector3(Screen.width * 19/20,Screen.height * 20.5f/20 ,2) );
			GameObject level_ui=(GameObject)Instantiate(LevelShow,cpos_Level,LevelShow.transform.rotation);
			level_ui.name="LevelShow";
		}

		

	}

	// Update is called once per frame
	void Update () {

	}
	

}
