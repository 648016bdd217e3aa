/*
 * Fills an item info panel for the item in Name. It flags the profile as open in GameData, clones
 * the matching icon prefab under this object, and writes the item's title and description into the
 * Name and profile TextMesh children.
 */
using UnityEngine;

public class Item_Profile_Pan : MonoBehaviour {
	public GameData.ITEM_NAME Name;
	public GameObject[] Item_Icon;
	private GameObject IconInstance;	
	
	/// <summary>
	/// Both text arrays are indexed by the ITEM_NAME value, so their order must follow that enum
	/// and each needs an entry for every value.
	/// </summary>
	string[] ItemProFile = {"Adjust Bomb in the game.",
		"Let Chainsaw disappear in the game .",
		"Let FireBox freeze in the game.",
		"Let Nails disappear in the game.",
		"Period of time can eliminate the metal.",
		"Stop time.",
		"Period of time can eliminate the stone.",
		"Failure of the gas in the game."};
	
	string[] ItemName = {"Adjust Bomb",
		"remove Chainsaws",
		"Freeze FireBox",
		"Freeze Nails",
		"Chainsaw Box",
		"Sleep Moon",
		"Lightning Box",
		"Gas Mask"};
	
	// Use this for initialization
	void Start () {
		GameData.setIsProfileOpen(true);
		
		IconInstance = Item_Icon[(int)Name];
		// With no icon prefab for this item, nothing is spawned and both texts keep their scene
		// values.
		if (Item_Icon[(int)Name] != null) {	
			IconInstance = Instantiate(Item_Icon[(int)Name],Item_Icon[(int)Name].transform.position,Item_Icon[(int)Name].transform.rotation) as GameObject;
			IconInstance.transform.parent = transform;
			
			//set text
			GameObject nameObject = transform.FindChild("Name").gameObject;
			TextMesh name = nameObject.GetComponent<TextMesh>();
			name.text = ItemName[(int)Name];

			GameObject proFileObject = transform.FindChild("profile").gameObject;
			TextMesh proFile = proFileObject.GetComponent<TextMesh>();
			proFile.text = ItemProFile[(int)Name];
		
		
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
