/*
 * Spells out the current game level under this object using digit prefabs, in the same layout as
 * LevelPlan's level number but reading GameData.getGameLevel().
 */
using UnityEngine;

public class ShowLevelNum : MonoBehaviour {

	public GameObject[] LevelNum;
	// Use this for initialization
	void Start () {
		createLevelNum();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	
	void createLevelNum(){
		
		// Game level 19 gives scene 18/18+1 = 2 and level 18%18+1 = 1, so prefabs 2, 10 and 1 are
		// placed. Level 18 gives scene 1 and the digits 1 and 8.
		int scene = (GameData.getGameLevel() - 1) / 18 + 1;
		int cur_level = (GameData.getGameLevel() - 1) % 18 + 1;
		
		int member = getNumMember(cur_level);
		Vector3 singleDis = new Vector3(0.3f,0);
		Vector3 openpos = new Vector3(transform.position.x,transform.position.y,0);
		Vector3 offset = new Vector3(-0.9f,-1,-2);
		
		GameObject levelnum = Instantiate(LevelNum[scene],openpos + offset , LevelNum[scene].transform.rotation)as GameObject;
		levelnum.transform.parent = transform;
		
		levelnum = Instantiate(LevelNum[10],openpos + offset + singleDis , LevelNum[10].transform.rotation)as GameObject;
		levelnum.transform.parent = transform;
		
		// Each digit sits 0.3 further right, starting two slots past the scene digit.
		for (int i = member ; i > 0; i--) {
			int num = cur_level;
			
			if (num >= 10) {
				num = (int)(num % Mathf.Pow(10,i));
				num = (int)(num / Mathf.Pow(10,i -1));
			}
			
			if (num <0) {
				return;
			}
			levelnum = Instantiate(LevelNum[num],openpos + offset+ singleDis * (member - i + 2) , LevelNum[num].transform.rotation)as GameObject;
			levelnum.transform.parent = transform;
			
		}
		
	}

	
	/// <summary>
	/// Returns how many decimal digits Num has, with 1 for 0 or negative input.
	/// </summary>
	int getNumMember(int Num){
		int Member = 1;
		int num = Num;
		
		while (num >= 10) {
			num /= 10;
			Member++;
		}
		
		return Member;
		
	}	
}
