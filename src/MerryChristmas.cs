using UnityEngine;

public class MerryChristmas : MonoBehaviour {
    public AudioClip au;

	// Use this for initialization
	void Start () {
	     // Starts the clip on the "GameSound" channel as soon as the object is created; the
	     // meaning of the two flags is set by SoundManager.
	     SoundManager.playSound("GameSound", au, true,false);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
