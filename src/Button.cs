/*
 * Turns a scene object into a clickable button. Each frame it raycasts the left mouse pointer
 * against the "Button" layer, and it runs the action chosen by ButtonIs only when the press and
 * the release both land on this object and the pointer has not drifted more than 30 pixels. Update
 * keeps the press state in isPress and Button_move, and swaps between the normal and pressed
 * materials when AutoMaterial is set. PressButton is one switch that loads scenes, flips GameData
 * flags, applies in-game item effects, starts purchases through IAP, or spawns PressCreate under
 * names that other branches later look up with GameObject.Find. setInUse blocks input and adds the
 * Button_unused overlay, using the material count Start recorded as its baseline.
 */
using System.Collections;
using UnityEngine;

public class Button : MonoBehaviour {

	/// <summary>
	/// Each value picks a branch of the switch in PressButton and, for the scene buttons, in
	/// WhenButtonPress; a value with no matching case does nothing on click.
	/// </summary>
	public enum ButtonScript
	{
		Button_Play,
		Button_Option,
		Button_Help,
		Button_Credits,
		Button_Retry,
		Button_Next,
		Button_Exit,
		Button_Pause,
		Button_Continue,
		Button_Shop,
		Button_Sound,
		Button_Scene_1,
		Button_Scene_2,
		Button_Scene_3,
		Button_LevelPan,
		Button_Back,
		Button_Shop_Cancel,
		Button_Shop_Item_Bomb,
		Button_Shop_Item_CutGear,
		Button_Shop_Item_Dao,
		Button_Shop_Item_FreezeBox,
		Button_Shop_Item_FreezeNail,
		Button_Shop_Item_Lighting,
		Button_Shop_Item_Mask,
		Button_Shop_Item_SleepMoon,
		Button_Item_Bomb,
		Button_Item_CutGear,
		Button_Item_Dao,
		Button_Item_FreezeBox,
		Button_Item_FreezeNail,
		Button_Item_Lighting,
		Button_Item_Mask,
		Button_Item_SleepMoon,
		Button_To_Level_Select,
		Button_Hint_Cancel,
		Button_Menu_Item,
		Button_Menu_Item_Gear,
		Button_Buy,
		Button_Profile_Cancel,
		Button_Open_Level,
		Button_Staff_Cancel,
		Button_Fennodor_Http,
		Button_ALL_Weibo,
		Button_GameCenter_LeaderBoard,
		Button_Scene_4,
		Button_Merry_ChristMas,
        Button_Sina_Share,
        Button_QQ_Share,
        Button_RR_Share,
	};
	
	/// <summary>
	/// Resting material, restored on release or when the pointer leaves; for Button_Sound it marks
	/// sound as on.
	/// </summary>
	public Material NomalMaterial;
	public Material WhenPressMaterial;
	/// <summary>
	/// Appended as an extra material slot by setInUse(false) and removed again by setInUse(true).
	/// </summary>
	public Material Button_unused;
	/// <summary>
	/// Optional prefab spawned in Start; its own position is used as an offset from the button.
	/// </summary>
	public GameObject Button_BackGround;
	/// <summary>
	/// When true, Update swaps between NomalMaterial and WhenPressMaterial to show the press state.
	/// </summary>
	public bool AutoMaterial = true;
	public ButtonScript ButtonIs;
	/// <summary>
	/// Prefab spawned by many PressButton branches; what it is depends on ButtonIs.
	/// </summary>
	public GameObject PressCreate;
	public AudioClip PressAudio;
	private GameObject button_BackGround_Instance;
	/// <summary>
	/// Material count right after Start, which setInUse compares against to tell whether the
	/// overlay slot is present.
	/// </summary>
	private int Start_Mater_Num;
	private Transform transform_Instance;
	/// <summary>
	/// True from a press that hit this button until release, drift-out or pointer exit.
	/// </summary>
	private bool isPress;
	private AudioSource audio_source;
	private bool isUse = true;
	/// <summary>
	/// Set once the pointer strays more than 30 pixels from MouseDownPositon; while true, a release
	/// does not count as a click.
	/// </summary>
	private bool Button_move = false;
	/// <summary>
	/// Screen position of the most recent left-button press, from any button's point of view.
	/// </summary>
	private Vector3 MouseDownPositon = Vector3.zero;

	// Use this for initialization
	void Start () {
		audio_source = (AudioSource)gameObject.AddComponent("AudioSource");
		transform_Instance = transform;
	
		if(Button_BackGround != null)
		{
			Transform trans_Bg = Button_BackGround.transform;
			// The spawn position adds the prefab's own position to the button's, so a button at
			// (2,0,0) and a prefab at (0,0,1) give (2,0,1).
			button_BackGround_Instance = (GameObject)Instantiate(Button_BackGround,transform_Instance.position + trans_Bg.position,trans_Bg.rotation);
		}
	
		if (AutoMaterial && gameObject.renderer.material != NomalMaterial)
		{
			gameObject.renderer.material = NomalMaterial;
		}
		
		if(renderer!=null)
		{
			// Recorded after the normal material is forced, so the baseline never counts the
			// Button_unused overlay.
			Start_Mater_Num = renderer.materials.Length;
		}
		
		ButtonStart();
	}
	
	// Update is called once per frame
	void Update () {
		if (!isUse) {
			// Button Unused
			return;
		}
		// The drift check runs every frame, even with no button held; a press at (100,100)
		// followed by a move to (130,110) gives about 31.6 pixels, which is more than 30, so the
		// later release will not fire.
		if (Button_move == false) {
			if (Vector3.Distance(MouseDownPositon , Input.mousePosition ) > 30) {
				Button_move = true ;		
			}
		}
		if (Input.GetMouseButtonDown(0))
		// mouse press DOWN
		{
			Vector3 mPosition = Input.mousePosition;
			MouseDownPositon = mPosition;
			Ray ray = Camera.main.ScreenPointToRay(mPosition);
			RaycastHit hit;
			// Only colliders on the "Button" layer within 1000 units are tested, so the nearest
			// button along the ray wins.
			if (Physics.Raycast(ray,out hit ,1000.0f , 1 << LayerMask.NameToLayer("Button")) )
			{

				// Every Button in the scene runs this same raycast, and the instance-ID match
				// makes only the one that was hit react.
				if (hit.collider.gameObject.GetInstanceID() == gameObject.GetInstanceID())
				{
					WhenButtonPress();
					isPress = true;
					// Each new press on this button clears the drift flag, so an earlier drag does
					// not block this click.
					Button_move = false ;
					if(PressAudio!=null)
					{
						Debug.Log("play sound");
                        SoundManager.playSound("keyPress", PressAudio, false, false); 
					}
									
					if (AutoMaterial)
					{
    					gameObject.renderer.material = WhenPressMaterial;
					}
				}
			}
		}
		else if(Input.GetMouseButtonUp(0))
		// mouse press UP
		{	
			Vector3 mPosition = Input.mousePosition;
			Ray ray = Camera.main.ScreenPointToRay(mPosition);
			RaycastHit hit;
			if(Physics.Raycast(ray,out hit ,1000.0f , 1 << LayerMask.NameToLayer("Button")) )
			{

				if (hit.collider.gameObject.GetInstanceID() == gameObject.GetInstanceID())
				{
				// A release counts only if the press also started here and the pointer stayed
				// within 30 pixels.
				if(isPress && Button_move == false) 
				{
					isPress = false;
					if (AutoMaterial)
					{
						// The material is restored before the action, because the action may
						// destroy this object or change the scene.
						gameObject.renderer.material = NomalMaterial;
					}
					PressButton();
				}
				}
			}
		}
		else if(Input.GetMouseButton(0))
		// mouse press keeping
		{
			Vector3 mPosition = Input.mousePosition;
			Ray ray = Camera.main.ScreenPointToRay(mPosition);
			RaycastHit hit;
			// While the button is held, the press is cancelled if the ray hits another button or
			// nothing at all.
			if(Physics.Raycast(ray,out hit ,1000.0f , 1 << LayerMask.NameToLayer("Button")) )
			{
				if (hit.collider.gameObject.GetInstanceID() == gameObject.GetInstanceID())
				{
				}
				else
				{
					isPress = false;
					WhenButtonMoveOut();
					if (AutoMaterial)
					{
    					gameObject.renderer.material = NomalMaterial;
					}
				}
			}
			else
			{
				isPress = false;
				if (AutoMaterial)
				{
					gameObject.renderer.material = NomalMaterial;
				}
				
				WhenButtonMoveOut();
			}
		} 		
		else
		// no action for button 
		{
			// Runs on frames with no left-button activity. If the release frame's ray missed this
			// button, isPress is still set, so the click fires here one frame later, as long as
			// the pointer had not drifted.
			if(isPress && Button_move == false) 
			{
				isPress = false;
				if (AutoMaterial)
				{
					gameObject.renderer.material = NomalMaterial;
				}
				PressButton();
			}
		}
	}
	
	
	/// <summary>
	/// Toggles input and the greyed overlay. Disabling appends Button_unused only when the count
	/// equals the baseline, and enabling removes the last slot only when the count is above it, so
	/// repeated calls do not stack: with a baseline of 1, disable gives 2 slots, a second disable
	/// changes nothing, and enable returns to 1.
	/// </summary>
	public void  setInUse( bool u)
	{
		int materialsCount = renderer.materials.Length;
		ArrayList materialsList = new ArrayList();
		isUse = u;
		if (isUse)
		{
			if (materialsCount > Start_Mater_Num)
			{
				Material[] oldmaterials  = renderer.materials;
				if (oldmaterials.Length > 1)
				{
					for(int i = 0 ; i < oldmaterials.Length ; i++)
					{
						materialsList.Add(oldmaterials[i]);
					}
					materialsList.RemoveAt(materialsCount - 1);
					materialsList.TrimToSize();
					// Assigning back is required because renderer.materials hands out a copy of
					// the array.
					renderer.materials = (Material[])materialsList.ToArray(typeof(Material));
				}
			}
		}
		else
		{
			if (materialsCount == Start_Mater_Num && Button_unused != null)
			{
				Material[] oldmaterials  = renderer.materials;
				for(int i = 0 ; i < oldmaterials.Length ; i++)
				{
					materialsList.Add(oldmaterials[i]);
				}
				materialsList.Add(Button_unused);
				renderer.materials = (Material[])materialsList.ToArray(typeof(Material));
			}		
		}
	}
	
	
	/// <summary>
	/// Called from Update after a valid click, and public so other code can trigger an action
	/// directly.
	/// </summary>
	public void PressButton()
	{
		Debug.Log("PressButton = " + ButtonIs);
		switch (ButtonIs)
		{
		case ButtonScript.Button_QQ_Share:
		{
			break;
		}
		case ButtonScript.Button_Sina_Share:
		{
			
			break;
		}
            
		case ButtonScript.Button_RR_Share:
		{			
			break;
		}

		case ButtonScript.Button_Merry_ChristMas:
		{
			Application.LoadLevel("MerryChristmas");

			break;
		}

		case ButtonScript.Button_ALL_Weibo:
		{

			break;
		}

		case ButtonScript.Button_Fennodor_Http:
		{
			Debug.Log("ButtonScript.Button_Fennodor_Http:");
			break;
		}

		case ButtonScript.Button_Open_Level:
		{
			// Index 8 is the one IAP.Success treats as unlocking every level.
			IAP.Buy(gameObject, 8);
			break;
		}

		case ButtonScript.Button_Help:
		{
			// While the credits panel is open, Help and Play do nothing.
			if (GameData.getIsStaffOpen())
			{
				return;
			}
			Application.LoadLevel("Help");
			break;
		}

		case ButtonScript.Button_Credits:
		{
			Instantiate(PressCreate, PressCreate.transform.position, PressCreate.transform.rotation );
			// This flag is what blocks Help and Play until Button_Staff_Cancel clears it.
			GameData.setIsStaffOpen(true);
			break;
		}

		case ButtonScript.Button_Staff_Cancel:
		{
			// The button must be a child of the panel it closes, because the panel is destroyed
			// through transform.parent.
			Destroy(transform.parent.gameObject);
			GameData.setIsStaffOpen(false);
			break;
		}

		case ButtonScript.Button_Buy:
		{
			Item_Profile_Pan itemPan = transform.parent.GetComponent<Item_Profile_Pan>();
			// The product index is the Name of the Item_Profile_Pan on the parent panel, cast to
			// int.
			IAP.Buy(gameObject,(int) itemPan.Name);
			break;
		}



		case ButtonScript.Button_Profile_Cancel:
		{
			Destroy(transform.parent.gameObject);
			GameData.setIsProfileOpen(false);
			break;
		}

		case ButtonScript.Button_Menu_Item_Gear:
		{
			// rotate menu
			Vector3 rotatePos = transform_Instance.rotation.eulerAngles + new Vector3(0,0,-45);
			iTween.RotateTo(gameObject,rotatePos,0.5f);

			break;
		}

		case ButtonScript.Button_Menu_Item:
		{
			// Ignored while the shop is open; otherwise the item is replaced by PressCreate at the
			// same pose. transform_Instance is still usable after Destroy because Unity defers
			// destruction to the end of the frame.
			if (GameData.getIsShopOpen())
			{
				break;
			}
			// clickfx
			Destroy(gameObject);
			Instantiate(PressCreate,transform_Instance.position,transform_Instance.rotation);
			break;
		}


		case ButtonScript.Button_Hint_Cancel:
		{
			GameData.setIsHintOpen(false);
			Destroy(transform.parent.gameObject);
			break;
		}
	
		case ButtonScript.Button_To_Level_Select:
		{
			if (SoundManager.isSoundPlaying("GameSound"))
			{
				SoundManager.stopSound("GameSound");
			}
			GameData.setIsPause(false);
			// Level 55 is where Button_Scene_4 starts, so from that level on the Christmas select
			// screen is used.
			if (GameData.getGameLevel() >= 55)
			{
				GameData.LoadLevel("LevelSelect_Christmas");
			}
			else
			{

				GameData.LoadLevel("LevelSelect");
			}
			break;
		}
		 	
		case ButtonScript.Button_Back:
		{

			// Back depends on the current scene; the two name groups do not overlap, so at most
			// one branch runs.
			if (Application.loadedLevelName == "SceneSelect" || Application.loadedLevelName == "ToBeContinued" || Application.loadedLevelName == "Help") {
				
				GameData.LoadLevel("Title");
				GameObject  Titleobj = GameObject.Find("Title");
				if(Titleobj  != null)
				{
					Title title = Titleobj.GetComponent<Title>();
					// If a "Title" object is found, it is told to show the play state.
					title.isPressedScreen_ShowPlay(true);
				}
			}

			if (Application.loadedLevelName == "LevelSelect" || Application.loadedLevelName == "LevelSelect_Christmas")
			{
				GameData.LoadLevel("SceneSelect");
			}
			break;
		}			
		
		case ButtonScript.Button_Exit:
		{
			// Exit acts only in these three scenes and does nothing anywhere else.
			if (Application.loadedLevelName == "GameOver" || Application.loadedLevelName == "Excellent" || Application.loadedLevelName =="MerryChristmas"){
				GameData.LoadLevel("SceneSelect");
			}
			break;
		}			
		
		case ButtonScript.Button_Next:
		{
			GameData.ResetCurLevelData();
			int nextLevel = GameData.getNextGameLevel();
			Debug.Log("nextlevel = "+ nextLevel+" / " + GameData.LEVEL_NUM);
			if (nextLevel <= GameData.LEVEL_NUM)
			{
				// Levels map to build indices as SCENE_LEVELSTART + level - 1; with
				// SCENE_LEVELSTART 3 and next level 2 this loads index 4. Going past LEVEL_NUM
				// loads "MerryChristmas" instead.
				Application.LoadLevel(GameData.SCENE_LEVELSTART+ nextLevel - 1);
			}
			else
			{
				Application.LoadLevel("MerryChristmas");
			}
			break;
		}
		
		case ButtonScript.Button_Retry:
		{
			GameData.ResetCurLevelData();
			Application.LoadLevel(GameData.SCENE_LEVELSTART+ GameData.getGameLevel() - 1);
			GameData.setIsPause(false);
			break;
		}		

		case ButtonScript.Button_Pause:
		{
			// Pause greys out the Retry button, opens a menu named "Gear_Menu" at the right edge,
			// halfway up, depth 8, removes the object named "Button_Pause" and sets the pause
			// flag. Continue and Shop depend on these names.
			GameObject ButtonRetry = GameObject.Find("Button_Retry");
			Button scriptButtonRetry = ButtonRetry.GetComponent<Button>();
			scriptButtonRetry.setInUse(false);

			Vector3 sPosition = new Vector3(Screen.width,Screen.height/2,8);
			Vector3 wPosition = Camera.mainCamera.ScreenToWorldPoint(sPosition);
			GameObject obj = (GameObject)Instantiate(PressCreate,wPosition ,PressCreate.transform.rotation);
			obj.name = "Gear_Menu";
			GameObject gearButton = GameObject.Find("Button_Pause");
			if (gearButton != null)
			{
				Destroy(gearButton);
			}
			GameData.setIsPause(true);
			break;
		}	

		case ButtonScript.Button_Continue:
		{
			GameObject ButtonRetry = GameObject.Find("Button_Retry");
			Button scriptButtonRetry = ButtonRetry.GetComponent<Button>();
			scriptButtonRetry.setInUse(true);

			GameObject Menu = GameObject.Find("Gear_Menu");
			Destroy(Menu);

			// Integer arithmetic places the new pause button: on a 1024x768 screen it sits at
			// (972, 38) at depth 2. Naming it "Button_Pause" lets a later Pause find and remove
			// it.
			Vector3 sPosition = new Vector3(Screen.width*19/20,Screen.height*1/20,2);
			Vector3 wPosition = Camera.mainCamera.ScreenToWorldPoint(sPosition);
			GameObject obj = (GameObject)Instantiate(PressCreate,wPosition,PressCreate.transform.rotation);
			obj.name = "Button_Pause";
			GameData.setIsPause(false);
			break;
		}

		case ButtonScript.Button_Sound:
		{
			bool isSound = GameData.getSound();
			GameData.setSound(!isSound);
			SoundManager.rePlaySound();
			// The material shows the new state. Update restores NomalMaterial before calling
			// PressButton, so the choice made here is the one that stays.
			if (!isSound)
			{
		    	gameObject.renderer.material = NomalMaterial;
			}
			else
			{
				gameObject.renderer.material = WhenPressMaterial;
			}
			break;
		}
		
		case ButtonScript.Button_Play:
		{
			if (GameData.getIsStaffOpen())
			{
				return;
			}
			// Level data is loaded before the flag is cleared and the "GameCartoon" scene is
			// requested.
			GameData.LoadLevelData();
			GameData.setIsNeedShowTouchToStart(false);
			GameData.LoadLevel("GameCartoon");

			break;
		}

		case ButtonScript.Button_Shop:
		{
			GameObject ButtonRetry = GameObject.Find("Button_Retry");
			Button scriptButtonRetry = ButtonRetry.GetComponent<Button>();
			scriptButtonRetry.setInUse(true);
			
			// Creating "Shop" only when none exists prevents a second shop; setting the shop flag
			// also makes Button_Menu_Item ignore clicks.
			if (GameObject.Find("Shop") == null)
			{
				GameObject obj = (GameObject)Instantiate(PressCreate,PressCreate.transform.position,PressCreate.transform.rotation);
				obj.name = "Shop";
			}
			GameObject Menu = GameObject.Find("Gear_Menu");
			Destroy(Menu);

			GameData.setIsShopOpen(true);
			break;
		}
		
		case ButtonScript.Button_Scene_1:
		{
			// Each scene button sets the first level of its group, 18 apart: 1, 19, 37, 55.
			GameData.setGameLevel(1);
			GameData.LoadLevel("LevelSelect");
			break;
		}

		case ButtonScript.Button_Scene_2:
		{
			GameData.setGameLevel(19);
			GameData.LoadLevel("LevelSelect");
			break;
		}
		
		case ButtonScript.Button_Scene_3:
		{
			GameData.setGameLevel(37);
			GameData.LoadLevel("LevelSelect");
			break;
		}

		case ButtonScript.Button_Scene_4:
		{
			GameData.setGameLevel(55);
			GameData.LoadLevel("LevelSelect_Christmas");
			break;
		}


		case ButtonScript.Button_LevelPan:
		{
			LevelPlan lp = GetComponent<LevelPlan>();
			// The game level is set even for a locked level, but the "Loading" scene starts only
			// when that level's data is active. LoadingLevel uses the same build-index formula as
			// Next.
			GameData.setGameLevel(lp.Level);
			if(GameData.getLevelData(lp.Level).getActive())
			{
				SoundManager.stopSound("TitleSound");
				GameData.ResetCurLevelData();
				GameData.LoadingLevel = GameData.SCENE_LEVELSTART + lp.Level - 1;
				Application.LoadLevel("Loading");
			}
			break;
		}
		
		case ButtonScript.Button_Shop_Cancel:
		{
			// Ignored while a product profile is open. Otherwise it destroys the shop (its
			// parent), recreates the pause button 55 pixels from the right and 40 from the bottom,
			// and clears the shop and pause flags.
			if (GameData.getIsProfileOpen())
			{
				break;
			}

			Destroy(transform.parent.gameObject);
			Vector3 sPosition = new Vector3(Screen.width - 55,40,2);
			Vector3 wPosition = Camera.mainCamera.ScreenToWorldPoint(sPosition);
			GameObject obj = (GameObject)Instantiate(PressCreate,wPosition ,PressCreate.transform.rotation);
			obj.name = "Button_Pause";
			GameData.setIsShopOpen(false);
			GameData.setIsPause(false);
			break;
		}
	
		case ButtonScript.Button_Shop_Item_Bomb:
		{
			if (GameData.getIsProfileOpen())
			{
				break;
			}
			// All eight shop item buttons act the same: when no profile is open, they spawn
			// PressCreate as "shopProfile", the name IAP.Success and IAP.Fail look up to close it.
			GameObject obj = (GameObject)Instantiate(PressCreate,PressCreate.transform.position,PressCreate.transform.rotation);
			obj.name = "shopProfile";
			break;
		}
		
		case ButtonScript.Button_Shop_Item_CutGear:
		{
			if (GameData.getIsProfileOpen())
			{
				break;
			}
			GameObject obj = (GameObject)Instantiate(PressCreate,PressCreate.transform.position,PressCreate.transform.rotation);
			obj.name = "shopProfile";
			break;
		}

		case ButtonScript.Button_Shop_Item_Dao:
		{
			if (GameData.getIsProfileOpen())
			{
				break;
			}
			GameObject obj = (GameObject)Instantiate(PressCreate,PressCreate.transform.position,PressCreate.transform.rotation);
			obj.name = "shopProfile";
			break;
		}
		
		case ButtonScript.Button_Shop_Item_FreezeBox:
		{
			if (GameData.getIsProfileOpen())
			{
				break;
			}
			GameObject obj = (GameObject)Instantiate(PressCreate,PressCreate.transform.position,PressCreate.transform.rotation);
			obj.name = "shopProfile";
			break;
		}

		case ButtonScript.Button_Shop_Item_FreezeNail:
		{
			if (GameData.getIsProfileOpen())
			{
				break;
			}
			GameObject obj = (GameObject)Instantiate(PressCreate,PressCreate.transform.position,PressCreate.transform.rotation);
			obj.name = "shopProfile";
			break;
		}

		case ButtonScript.Button_Shop_Item_Lighting:
		{
			if (GameData.getIsProfileOpen())
			{
				break;
			}
			GameObject obj = (GameObject)Instantiate(PressCreate,PressCreate.transform.position,PressCreate.transform.rotation);
			obj.name = "shopProfile";
			break;
		}
		 
		case ButtonScript.Button_Shop_Item_Mask:
		{
			if (GameData.getIsProfileOpen())
			{
				break;
			}
			GameObject obj = (GameObject)Instantiate(PressCreate,PressCreate.transform.position,PressCreate.transform.rotation);
			obj.name = "shopProfile";
			break;
		}

		case ButtonScript.Button_Shop_Item_SleepMoon:
		{
			if (GameData.getIsProfileOpen())
			{
				break;
			}
			GameObject obj = (GameObject)Instantiate(PressCreate,PressCreate.transform.position,PressCreate.transform.rotation);
			obj.name = "shopProfile";
			break;
		}				

		case ButtonScript.Button_Item_Bomb:
		{	
			// Every object tagged "Bomb" must carry BombChange, since its component is used
			// without a check.
			GameObject[] objs = GameObject.FindGameObjectsWithTag("Bomb");
			foreach( GameObject obj in objs)
			{
				BombChange bomb = obj.GetComponent<BombChange>();
				bomb.BombLevelChange();
			}
			break;
		}
		
		case ButtonScript.Button_Item_CutGear:
		{
			GameObject[] objs = GameObject.FindGameObjectsWithTag("Dao");
			foreach( GameObject obj in objs)
			{
				Destroy(obj);
			}
			break;
		}

		case ButtonScript.Button_Item_Dao:
		{
			Debug.Log("press Button_Item_Dao");
			// The blade is set to the BLADE_DAO power with a BladePowTime of 10. An existing
			// "BoxDaoTimeLine" is removed together with its point and clock, and the new one takes
			// the same name so the next use finds it.
			BladeEffect blade = (BladeEffect)GameObject.FindObjectOfType(typeof(BladeEffect));
			blade.BladePow = BladeEffect.BladeProperty.BLADE_DAO;
			blade.BladePowTime = 10.0f;
			GameObject boxDao_timeline = GameObject.Find("BoxDaoTimeLine");
			if (boxDao_timeline != null)
			{
				BoxDaoTimeLine boxDaoScript = boxDao_timeline.GetComponent<BoxDaoTimeLine>();
				Destroy(boxDaoScript.curTimePoint);
				Destroy(boxDao_timeline);
				Destroy(boxDaoScript.curClock);
			}
			GameObject obj = (GameObject)Instantiate(PressCreate,PressCreate.transform.position,PressCreate.transform.rotation);
			obj.name = "BoxDaoTimeLine";
			break;
		}
		
		case ButtonScript.Button_Item_FreezeBox:
		{
			// objs is captured once, so the frozen copies spawned in the first pass are not in it,
			// and the second pass destroys only the original "Box_Fire" items.
			Item[] objs = (Item[])GameObject.FindObjectsOfType(typeof(Item));
			foreach (Item obj in objs)
			{
				if (obj.name == "Box_Fire")
				{
					GameObject newObj = (GameObject)Instantiate(PressCreate,obj.transform.position,obj.transform.rotation);
					newObj.name = "freeze_fire_box";
					Item item = newObj.GetComponent<Item>();
					item.isFreeze = true;
				}
			}

			foreach (Item obj in objs)
			{
				if (obj.name == "Box_Fire")
				{
					Destroy(obj.gameObject);
				}
			}
			break;
		}
	
		case ButtonScript.Button_Item_FreezeNail:
		{
			GameObject[] objs = GameObject.FindGameObjectsWithTag("Ice_Nail");
			foreach( GameObject obj in objs)
			{
				IceNailChange nail = obj.GetComponent<IceNailChange>();
				nail.Change();
			}
			break;
		}
		
		case ButtonScript.Button_Item_Lighting:
		{
			Debug.Log("Lighting");
			// The blade is set to the BLADE_LIGHT power with a count of 3, and any earlier
			// "BoxLighting_ani" is replaced by a fresh one.
			BladeEffect blade = (BladeEffect)GameObject.FindObjectOfType(typeof(BladeEffect));
			blade.BladePow = BladeEffect.BladeProperty.BLADE_LIGHT;
			blade.BladePowCount = 3;
			GameObject boxLighting = GameObject.Find("BoxLighting_ani");
			if (boxLighting != null)
			{
				Destroy(boxLighting);
			}
			GameObject obj = (GameObject)Instantiate(PressCreate,PressCreate.transform.position,PressCreate.transform.rotation);
			obj.name = "BoxLighting_ani";

			break;
		}

		case ButtonScript.Button_Item_Mask:
		{
			Item[] objs = (Item[])GameObject.FindObjectsOfType(typeof(Item));
			foreach (Item obj in objs)
			{
				// Every Item named "Box_danger" gets its change material and is marked not live.
				if (obj.name == "Box_danger")
				{
					obj.addChangeMaterial();
					obj.setIsLive(false);
				}
			}
			break;
		}

		case ButtonScript.Button_Item_SleepMoon:
		{
			// Running time is stopped through the GameData flag and is not restarted here.
			GameData.setIsRunTiming(false);
			break;
		}
		
		case ButtonScript.Button_GameCenter_LeaderBoard:
		{
			break;
		}

		}
	}
	
	public void ButtonStart()
	{
		switch (ButtonIs)
		{
		case ButtonScript.Button_Scene_2:
		{
			bool isOpen = GameData.getSceneAble(1);
			break;
		}
		
		case ButtonScript.Button_Scene_3:
		{
			bool isOpen = GameData.getSceneAble(2);
			break;
		}
		}
	}
	
	private void WhenButtonPress()
	{
		switch (ButtonIs)
		{
		case ButtonScript.Button_Menu_Item:
		{
			break;
		}
		case ButtonScript.Button_Scene_1:
		{
			// On press, the four scene buttons tween their scale to (6.3, 6.3, 1) over 0.5.
			iTween.ScaleTo(gameObject,new Vector3(6.3f,6.3f,1f),0.5f);
			break;
		}		
		case ButtonScript.Button_Scene_2:
		{
			iTween.ScaleTo(gameObject,new Vector3(6.3f,6.3f,1f),0.5f);
			break;
		}
		case ButtonScript.Button_Scene_3:
		{
			iTween.ScaleTo(gameObject,new Vector3(6.3f,6.3f,1f),0.5f);
			break;
		}
		case ButtonScript.Button_Scene_4:
		{
			iTween.ScaleTo(gameObject,new Vector3(6.3f,6.3f,1f),0.5f);
			break;
		}
		}
	}
	
	private void WhenButtonMoveOut()
	{
		switch (ButtonIs)
		{
		case ButtonScript.Button_Menu_Item:
		{
			break;
		}
		default:
		{
			break;
		}
		}
	}
}
