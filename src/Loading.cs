using UnityEngine;

public class Loading : MonoBehaviour {
	

	
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		// -1 means nothing is pending; it is reset after the call so the load starts only once.
		if (GameData.LoadingLevel != -1) {
			Application.LoadLevel(GameData.LoadingLevel);
			GameData.LoadingLevel = -1;
		}
	
	}
}
