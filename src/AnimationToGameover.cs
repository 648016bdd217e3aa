using UnityEngine;

public class AnimationToGameover : MonoBehaviour {
	public float ToExcellentTime=2.0f;
	// Use this for initialization
	void Start () {
		Debug.Log ("start Ani");
	}
	
	// Update is called once per frame
	void Update () {
		// Counts down only outside the GameOver scene, then loads it once time runs out.
		if (Application.loadedLevelName != "GameOver") {
			ToExcellentTime-=Time.deltaTime;
			if(ToExcellentTime<=0){
				GameData.LoadLevel("GameOver");
			}
		}
	}
}
