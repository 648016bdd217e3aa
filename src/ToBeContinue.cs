using UnityEngine;

/// <summary>
/// Only starts the looping title music on this screen.
/// </summary>
public class ToBeContinue : MonoBehaviour {
	public AudioClip TitleSound;
	// Use this for initialization
	void Start () {
		SoundManager.playSound("TitleSound",TitleSound,true,true);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
