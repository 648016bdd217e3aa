using UnityEngine;

public class IphoneSelectSphere : MonoBehaviour {
	bool isSelect = false;
	public Material selectMaterial;
	public Material unselectMaterial;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Only swaps the renderer material; a null material slot is assigned as is.
	/// </summary>
	public void setSelect(bool s){
		isSelect = s;
		if(isSelect){			
		 	renderer.material = selectMaterial;
		}
		else{
			renderer.material = unselectMaterial;
		}
	}
}
