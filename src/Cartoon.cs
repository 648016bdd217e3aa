/*
 * Shows a sequence of prefabs one at a time. Each left-button release swaps the current one for
 * the next, and after the last it loads SceneSelect.
 */
using UnityEngine;

public class Cartoon : MonoBehaviour {

	public GameObject[] cartoonGroup;
	public int NextLevel=2;
	private int curIndex=0;
	private GameObject curObj;
	// Use this for initialization
	void Start () {
		// cartoonGroup needs at least one entry, or this indexing fails.
		curObj = (GameObject)Instantiate(cartoonGroup[curIndex],cartoonGroup[curIndex].transform.position,cartoonGroup[curIndex].transform.rotation);
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonUp(0)){
			curIndex++;
			if(curIndex<cartoonGroup.Length){
				Destroy(curObj);
				curObj = (GameObject)Instantiate(cartoonGroup[curIndex],cartoonGroup[curIndex].transform.position,cartoonGroup[curIndex].transform.rotation);
			}else{
				Application.LoadLevel("SceneSelect");
			}
		}
	}
}
