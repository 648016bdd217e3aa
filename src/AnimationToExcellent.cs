using UnityEngine;

public class AnimationToExcellent : MonoBehaviour {
	public float ToExcellentTime=2.0f;
	// Use this for initialization
	void Start () {
		Debug.Log ("start Ani");
	}
	
	// Update is called once per frame
	void Update () {
		// Counts down only outside the Excellent scene, then loads it once time runs out.
		if (Application.loadedLevelName != "Excellent") {
			ToExcellentTime-=Time.deltaTime;
			if(ToExcellentTime<=0){
				GameData.LoadLevel("Excellent");
			}
		}
	}
}
