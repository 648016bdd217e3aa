/*
 * Builds one level tile from the saved LevelData for Level. It picks a background material and
 * adds a prison overlay, a rabbit and a radish display that reflect whether the level is active
 * and how many radishes it holds, then lays out the level number from digit prefabs. Every piece
 * is cloned at this tile's x and y plus the prefab's own x and y, keeps the prefab's z, and is
 * parented to the tile. Level must be set before Start runs, as LevelPlanCreate does right after
 * instantiating.
 */
using UnityEngine;

public class LevelPlan : MonoBehaviour {
	
	public int Level;
	public Material BackGround_N;
	public Material BackGround_W;
	public GameObject Rabbit_N;
	public GameObject Rabbit_X;
	public GameObject Prison_Blue;
	public GameObject Prison_Gray;
	public GameObject Radish_1;
	public GameObject Radish_2;
	public GameObject Radish_3;
	public GameObject RadishGoup;
	
	public GameObject[] LevelNum;
	
	// Use this for initialization
	void Start () {
		LevelData data = GameData.getLevelData(Level);
		if (data.getActive()) {
			renderer.material = BackGround_W;
			if (data.getRadish() != 3) {
				// Each prefab field is overwritten with its clone, so Start can build a tile only
				// once. The blue prison goes only on active levels whose radish count is not 3.
				Prison_Blue = Instantiate(Prison_Blue,new Vector3(transform.position.x + Prison_Blue.transform.position.x,
						transform.position.y + Prison_Blue.transform.position.y,
						Prison_Blue.transform.position.z),
					Prison_Blue.transform.rotation) as GameObject;
				Prison_Blue.transform.parent = gameObject.transform;
			}
		} else {
			renderer.material = BackGround_N;			
			
			Prison_Gray = Instantiate(Prison_Gray,new Vector3(transform.position.x + Prison_Gray.transform.position.x,
				transform.position.y + Prison_Gray.transform.position.y,
				Prison_Gray.transform.position.z),
				Prison_Gray.transform.rotation) as GameObject;
			Prison_Gray.transform.parent = gameObject.transform;
		}
		
		// A count of 3 picks Rabbit_N; any other count picks Rabbit_X.
		if (data.getRadish() == 3) {
			Rabbit_N = Instantiate(Rabbit_N,new Vector3(transform.position.x + Rabbit_N.transform.position.x,
				transform.position.y + Rabbit_N.transform.position.y,
				Rabbit_N.transform.position.z),
				Rabbit_N.transform.rotation) as GameObject;
			Rabbit_N.transform.parent = gameObject.transform;
		}else {
			Rabbit_X = Instantiate(Rabbit_X,new Vector3(transform.position.x + Rabbit_X.transform.position.x,
				transform.position.y + Rabbit_X.transform.position.y,
				Rabbit_X.transform.position.z),
				Rabbit_X.transform.rotation) as GameObject;
			Rabbit_X.transform.parent = gameObject.transform;
		}
		
		RadishGoup = Instantiate(RadishGoup,new Vector3(transform.position.x + RadishGoup.transform.position.x,
			transform.position.y + RadishGoup.transform.position.y,
			RadishGoup.transform.position.z),
		RadishGoup.transform.rotation) as GameObject;
		RadishGoup.transform.parent = gameObject.transform;
		
		// Counts 3, 2 and 1 each add their matching radish prefab; 0 or any other value adds none.
		if (data.getRadish() == 3) {
			Radish_3 = Instantiate(Radish_3,new Vector3(transform.position.x + Radish_3.transform.position.x,
				transform.position.y + Radish_3.transform.position.y,
				Radish_3.transform.position.z),
			Radish_3.transform.rotation) as GameObject;
			Radish_3.transform.parent = gameObject.transform;
		}else if (data.getRadish() == 2) {
			Radish_2 = Instantiate(Radish_2,new Vector3(transform.position.x + Radish_2.transform.position.x,
				transform.position.y + Radish_2.transform.position.y,
				Radish_2.transform.position.z),
			Radish_2.transform.rotation) as GameObject;
			Radish_2.transform.parent = gameObject.transform;
		}else if (data.getRadish() == 1) {
			Radish_1 = Instantiate(Radish_1,new Vector3(transform.position.x + Radish_1.transform.position.x,
				transform.position.y + Radish_1.transform.position.y,
				Radish_1.transform.position.z),
				Radish_1.transform.rotation) as GameObject;
			Radish_1.transform.parent = gameObject.transform;
		}
		
		createLevelNum();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Splits Level into an 18-level scene number and a level within that scene. It then places the
	/// scene digit, the index-10 prefab and the level digits left to right, 0.3 apart. Level 30
	/// gives scene 29/18+1 = 2 and level 29%18+1 = 12, so prefabs 2, 10, 1 and 2 land at x offsets
	/// 0, 0.3, 0.6 and 0.9. LevelNum needs at least 11 entries.
	/// </summary>
	void createLevelNum(){

		int scene = (Level - 1) / 18 + 1;
		int cur_level = (Level - 1) % 18 + 1;
		
		int member = getNumMember(cur_level);
		Vector3 singleDis = new Vector3(0.3f,0);
		Vector3 openpos = new Vector3(transform.position.x,transform.position.y,0);
		Vector3 offset = new Vector3(-0.9f,-1,-2);
		
		GameObject levelnum = Instantiate(LevelNum[scene],openpos + offset , LevelNum[scene].transform.rotation)as GameObject;
		levelnum.transform.parent = transform;
		
		levelnum = Instantiate(LevelNum[10],openpos + offset + singleDis , LevelNum[10].transform.rotation)as GameObject;
		levelnum.transform.parent = transform;
		
		// Digits are read from the highest down. For 12 with i = 2, 12 % 100 = 12 and 12 / 10
		// truncates to 1; with i = 1, 12 % 10 = 2 and 2 / 1 = 2. Single digits skip the split and
		// use cur_level as is.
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
	/// Counts decimal digits by dividing by 10 until the value drops below 10; 0 and negative input
	/// give 1.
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
