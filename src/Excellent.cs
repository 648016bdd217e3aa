/*
 * Builds the level-cleared screen. It replaces the game music with the win sound, shows the
 * background for the current level's group and unlocks the next level. It then spawns the actor
 * animation for the selected scene and shows either the next-level or the complete object. Finally
 * it displays and stores the radish count and saves.
 */
using UnityEngine;

public class Excellent : MonoBehaviour {
	public GameObject[] gameBackGround;
	public GameObject[] ActorAnimation;
	public GameObject nextLevel;
	public GameObject Complete;
	public GameObject radish_1;
	public GameObject radish_2;
	public Vector2 radishPosition=new Vector2(-3,1.6f);
	public float radishDistance=3f;
	public AudioClip ExcellentSound;
	private GameObject curActorAnimation;
	// Use this for initialization
	void Start () {
		if(SoundManager.isSoundPlaying("GameSound")){
			SoundManager.stopSound("GameSound");
		}
		SoundManager.playSound ("ExcellentSound", ExcellentSound, false, false);

		int level = GameData.getGameLevel();
		loadBackGround (level);

		// Clearing level n activates the data for n+1. When that level reports number 18 or 36,
		// setSceneAble is also called with 1 or 2.
		LevelData cur_level = GameData.getLevelData(level+1);
		if(cur_level!=null){
			cur_level.setActive(true);
			if(cur_level.getLevel()==18){
				GameData.setSceneAble(true,1);
			}
			if(cur_level.getLevel()==36){
				GameData.setSceneAble(true,2);
			}
		}

		int sceneIndex = GameData.getCurSelectScene ();
		Debug.Log("cursence = "+sceneIndex);
		// ActorAnimation is indexed by scene minus one, so scene 1 uses element 0; the copy is
		// placed 2 units below the prefab's own position.
		curActorAnimation = (GameObject)Instantiate (ActorAnimation[sceneIndex-1], ActorAnimation[sceneIndex-1].transform.position+new Vector3(0,-2,0), ActorAnimation[sceneIndex-1].transform.rotation);
		if(sceneIndex==1){
			curActorAnimation.transform.localScale=new Vector3(1.52f,1.52f,1);
		}else if(sceneIndex==2){
			curActorAnimation.transform.localScale=new Vector3(1.52f,1.52f,1);
		}else if(sceneIndex==3){
			curActorAnimation.transform.localScale=new Vector3(1.2f,1.2f,1);
		}	

		// On the last level, Complete is spawned instead of nextLevel.
		if (level == GameData.LEVEL_NUM) {
			Instantiate(Complete);
		}
		else{
			Instantiate(nextLevel);
		}
		int radish = GameData.getCurLevelExcellentRadish ();
		Debug.Log("curLevel = "+level);
		// Stores the count under this level; the SaveData call at the end writes it out.
		GameData.setCurLevelRadish (level, radish);

		createRadish (radish);
		GameData.SaveData ();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void loadBackGround(int level){
		// Levels are grouped in eighteens: levels 1-18 give index 0, 19-36 give 1, and 37 gives 2.
		int backGroundIndex=(level-1)/18;
		Debug.Log ("backGroundIndex = "+backGroundIndex);
		Transform backTransform=gameBackGround [backGroundIndex].transform;
		Instantiate (gameBackGround [backGroundIndex], backTransform.position, backTransform.rotation);
	}

	/// <summary>
	/// Always places three icons in a row, radishDistance apart: the first num use radish_1 and the
	/// rest use radish_2. With the defaults and num 2, filled icons sit at x -3 and 0 and an empty
	/// one at 3.
	/// </summary>
	void createRadish(int num){
		for(int i=1;i<4;i++){
			Vector3 radishPos= new Vector3(radishPosition.x+radishDistance*(i-1),radishPosition.y,-1);
			if(i<=num){
				Instantiate(radish_1,radishPos,radish_1.transform.rotation);
			}else{
				Instantiate(radish_2,radishPos,radish_1.transform.rotation);
			}
		}
	}
}
