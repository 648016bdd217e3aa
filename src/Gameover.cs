/*
 * Sets up the game-over screen: it stops the game music if it is playing, plays the game-over
 * sound once and shows the background chosen by the current level.
 */
using UnityEngine;

public class Gameover : MonoBehaviour {
	public GameObject[] gameBackGround;
	public AudioClip GameoverSound;
	
	// Use this for initialization
	void Start () {
		if(SoundManager.isSoundPlaying("GameSound")){
			SoundManager.stopSound("GameSound");
		}
		SoundManager.playSound ("GameoverSound", GameoverSound, false, false);//gameover music
		int level = GameData.getGameLevel();
		loadBackGround (level);
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void loadBackGround(int level){
		// Uses the same grouping by eighteen levels as the win screen, so level 19 gives index 1.
		int backGroundIndex=(level-1)/18;
		Debug.Log ("backGroundIndex = "+backGroundIndex);
		Transform backTransform=gameBackGround [backGroundIndex].transform;
		Instantiate (gameBackGround [backGroundIndex], backTransform.position, backTransform.rotation);
	}
}
