/*
 * Tracks the left mouse button. On press it records the screen position and the object under the
 * cursor. On a release near the press point in the Title scene, it tells the Title component to
 * show play.
 */
using UnityEngine;

public class MouseTouch : MonoBehaviour {
	public static Vector3 mouseDown=new Vector3();
	public static GameObject focusObject=null;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonDown(0)){
			Ray ray=camera.ScreenPointToRay(Input.mousePosition);
			mouseDown=Input.mousePosition;
			RaycastHit hitinfo;
			// The ray reaches 1000 units; if nothing is hit, focusObject keeps its previous value.
			if(Physics.Raycast(ray,out hitinfo,1000)){
				focusObject=hitinfo.transform.gameObject;
			}
		}
		if(Input.GetMouseButtonUp(0)){
			if(mouseDown!=Vector3.zero){
				Ray ray=camera.ScreenPointToRay(Input.mousePosition);
				// A release counts as a tap only within 20 pixels of the press.
				if((Vector3.Distance(mouseDown,Input.mousePosition)<20)){
					if(Application.loadedLevelName=="Title"){
						GameObject titleObj=GameObject.Find("Title");
						Title title=titleObj.GetComponent<Title>();
						title.isPressedScreen_ShowPlay(true);
						return;
					}
				}
				focusObject=null;
			}
		}
	}
}
