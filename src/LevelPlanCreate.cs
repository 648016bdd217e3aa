using UnityEngine;

/// <summary>
/// Spawns the six tiles of one page as 3 columns by 2 rows.
/// </summary>
public class LevelPlanCreate : MonoBehaviour {
	
	public GameObject levelPlan;
	public int Scene = 1;
	public int Page = 1;
	public int Plan_W_Num = 3;
	public int Play_H_Num = 2;
	public Vector3 dis = new Vector3(0,0,0);
	// Use this for initialization
	void Start () {
		Scene = GameData.getCurSelectScene();

		// 18 levels per scene and 6 per page, so scene 2 page 3 starts after level 30 and shows 31
		// to 36.
		int StartNum = (Scene - 1) * 18 + (Page - 1) * 6;
		int w = 0;
		int h = 0; 
		// Plan_W_Num and Play_H_Num are not read; the grid is always 6 tiles, 3 to a row.
		for (int i = 0; i < 6; i++) {
			float w_P = w * dis.x;
			float h_P = -h * dis.y;
			GameObject levelplan = Instantiate(levelPlan,new Vector3(transform.position.x + w_P,transform.position.y + h_P,levelPlan.transform.position.z),
				levelPlan.transform.rotation) as GameObject;
			levelplan.transform.parent = gameObject.transform;
			LevelPlan levelPlanModel = levelplan.GetComponent<LevelPlan>();
			levelPlanModel.Level = StartNum + i + 1;



			w++;
			if (w >= 3) {
				w = 0;
				h++;
			}
			
		}
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
