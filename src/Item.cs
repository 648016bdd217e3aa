/*
 * Breakable, freezable game piece. RunBreak plays its sound. A live, unfrozen item then spawns its
 * effect and an optional object and destroys itself; a frozen one instead spreads freezing to
 * nearby items and thaws itself. Freeze adds or removes a child overlay named name+"_F" and swaps
 * the collider's physic material between the original and the frozen one. addChangeMaterial and
 * delChangeMaterial append and remove a trailing renderer material.
 */
using UnityEngine;
using System.Collections;

public class Item : MonoBehaviour {
	public GameObject breakEffect ;
	public GameObject notBreakEffect;
	public GameObject CreateObj;
	public bool isLive=true;
	public bool isFreeze;
	public GameObject FreezeProfab;
	public GameObject FreezeBreakEffect;
	public PhysicMaterial Freeze_Physic_Material;

	private PhysicMaterial self_Physic_Material;
	public Material changeMaterial;
	public AudioClip AudioBreak;
	public AudioClip AudioNotBreak;
	// Use this for initialization
	void Start () {
		// Recorded before the first Freeze call so thawing can restore the original material.
		self_Physic_Material = collider.material;
		Freeze (isFreeze);
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	public void RunNotBreak ()
	{
		if(notBreakEffect!=null)
		{
			if(AudioNotBreak!=null)
			{
				SoundManager.playSound ("NotBreakSound", AudioNotBreak, false, false);
			}

			Instantiate (notBreakEffect, new Vector3 (transform.position.x, transform.position.y, transform.position.z - 2), Quaternion.identity);
		}
		
	}

	public void RunBreak ()
	{
		if(AudioBreak!=null)
		{
			SoundManager.playSound ("BreakSound", AudioBreak, false, false);
		}
		// Frozen items never break. isLive stops a repeat call in the same frame from spawning
		// again, because Destroy is deferred.
		if(isLive&&!isFreeze)
		{
			if(breakEffect!=null)
			{
			Instantiate(breakEffect,new Vector3(transform.position.x,transform.position.y,transform.position.z-2),Quaternion.identity);
			}
			else{
				Debug.Log("GameObject:" + name +"  Item:breakEffect is null");
			}
			
			if(CreateObj!=null)
			{
				// A UI-tagged spawn from a Box_dao or Light item first removes the timeline
				// objects and is placed near the top centre of the screen; any other item places
				// it at the prefab's own position.
				if(CreateObj.tag=="UI")
				{
					if(tag=="Box_dao"||tag=="Light")
					{
						GameObject timeLine = GameObject.Find("BoxDaoTimeLine");
						
						GameObject clock  = GameObject.Find("Clock");
						GameObject TimePointDao = GameObject.Find("TimePointDao");
						GameObject ani = GameObject.Find("BoxLighting_ani");
						if(ani != null)
						{
							Destroy(ani);
						}

						// clock and TimePointDao are destroyed only when BoxDaoTimeLine exists.
						if(timeLine!=null)
						{
							Destroy(timeLine);
							Destroy(clock);
							Destroy(TimePointDao);
						}
						// 35 pixels below the top edge, 10 units from the camera.
						Vector3 cpos = Camera.mainCamera.ScreenToWorldPoint(new Vector3(Screen.width/2,Screen.height-35,10));
						GameObject created = (GameObject)Instantiate(CreateObj,cpos,Quaternion.identity);
						created.name=CreateObj.name;
					}else{
						GameObject created = (GameObject)Instantiate(CreateObj,CreateObj.transform.position,Quaternion.identity);
						created.name=CreateObj.name;
						
					}
				}else{
					// Light items never create a non-UI object.
					if(tag != "Light")
					{
						Debug.Log("create createcreatecreatecreate");
						GameObject created = Instantiate(CreateObj,new Vector3(transform.position.x,transform.position.y,transform.position.z-0.01f),Quaternion.identity) as GameObject;
						created.name=CreateObj.name;
					}

				}

			}
			Destroy(gameObject);
			isLive=false;
		}
		if(isFreeze)
		{
			// Freezes every Item within 1 unit, which can include this item itself; the
			// Freeze(false) after the loop thaws this one either way.
			Collider[] cols =Physics.OverlapSphere(transform.position,1f);
			for(int i=0;i<cols.Length;i++)
			{
				Item item=cols[i].GetComponent<Item>();
				if(item!=null)
				{
					item.Freeze(true);
				}
			}
			Freeze(false);
			Instantiate (FreezeBreakEffect, new Vector3 (transform.position.x, transform.position.y, transform.position.z - 2), Quaternion.identity);
		}
	}

	public void Freeze(bool fre)
	{
		// Ice-tagged items never change freeze state.
		if(tag == "Ice")
		{
			return;
		}
		// isFreeze changes only when a freeze prefab is assigned.
		if(FreezeProfab!=null)
		{
			isFreeze=fre;
		}
		// The overlay is found by name, so calling Freeze(true) again does not stack a second
		// overlay.
		Transform t=transform.FindChild(name+"_F");
		if(isFreeze && t==null && FreezeProfab!=null )
		{
			GameObject overlay = Instantiate(FreezeProfab,new Vector3(transform.position.x,transform.position.y,transform.position.z-0.01f),Quaternion.identity) as GameObject;
			// Set before parenting, so these act as world values and copy this item's world
			// rotation and scale.
			overlay.transform.localRotation=transform.rotation;
			overlay.transform.localScale=transform.lossyScale;
			overlay.transform.parent=transform; 
			overlay.name=name+"_F";
			Freeze_Change_Material();
		}
		else if(!isFreeze && t!=null)
		{
			Destroy(t.gameObject);
			Freeze_Change_Material();
		}
	}

	private void Freeze_Change_Material()
	{
		if(isFreeze)
		{
			collider.material=Freeze_Physic_Material;
			
		}
		else
		{
			collider.material=self_Physic_Material;
		}
	}

	public void addChangeMaterial()
	{

		ArrayList materialsList = new ArrayList ();   
		//新数组   
		Material[] oldmaterials = renderer.materials;
		//得到原始材质  
		
		for (int l= 0; l<oldmaterials.Length; l++)   
		{   
			materialsList.Add(oldmaterials[l]);   
			
		} 

		// Appends changeMaterial only if it is not already present. For example, [A,B] becomes
		// [A,B,C], and the field is then set to element 2 of the renderer's list.
		if(!materialsList.Contains(changeMaterial))
		{
			materialsList.Add(changeMaterial);   //添加新材质   
		}

		renderer.materials = (Material[])materialsList.ToArray(typeof(Material));   
		changeMaterial=renderer.materials[renderer.materials.Length-1];
	}
	
	public void delChangeMaterial()
	{
		// Removes the last material, whichever it is; with one material the result is an empty
		// array, and with none RemoveAt(-1) throws.
		int materialsCount=renderer.materials.Length;
		ArrayList materialsList = new ArrayList ();   
		//新数组   
		Material[] oldmaterials = renderer.materials; 
		
		for (int j = 0; j < oldmaterials.Length; j++)   
		{   
			materialsList.Add(oldmaterials[j]);   
			
		}   
		materialsList.RemoveAt(materialsCount-1);
		materialsList.TrimToSize();
		renderer.materials = (Material[])materialsList.ToArray(typeof(Material));   
	}

	public void setIsLive(bool t)
	{
		isLive=t;
	}
	public bool getIsLive()
	{
		return isLive;
	}
}
