using UnityEngine;

public class LevelSelectBackGround : MonoBehaviour {
	public Material[] SceneMaterial;
	public AudioClip TitleSound;
	// Use this for initialization
	void Start () {
		
		// Scene numbers are 1-based, so SceneMaterial needs one entry per scene.
		SoundManager.playSound("TitleSound",TitleSound,true,true);
		int Scene = GameData.getCurSelectScene();
		renderer.material = SceneMaterial[Scene - 1];
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
