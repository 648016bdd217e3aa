using UnityEngine;

/// <summary>
/// Only starts the looping title music for this scene.
/// </summary>
public class SceneSelect : MonoBehaviour {
	public AudioClip TitleSound;
	// Use this for initialization
	void Start () {
		SoundManager.playSound("TitleSound",TitleSound,true,true);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
