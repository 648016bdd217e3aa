/*
 * Shows each logo prefab in turn for ShowTime seconds, then asks GameData to load the Title scene.
 */
using UnityEngine;

public class Logo : MonoBehaviour {

	public GameObject[] LogoProfab;
	public float ShowTime = 2;

	public int NextSceneIndex = 1;



	//System
	private float cur_Show_Time;
	/// <summary>
	/// Starts at 0, so Start shows the first prefab; LogoProfab must not be empty.
	/// </summary>
	private int cur_Show_LogoIndex;
	private GameObject cur_Show_Obj;



	// Use this for initialization
	void Start () {
		cur_Show_Obj = (GameObject)Instantiate(LogoProfab[cur_Show_LogoIndex],
	                                       LogoProfab[cur_Show_LogoIndex].transform.position,
	                                       LogoProfab[cur_Show_LogoIndex].transform.rotation);
	}
	
	// Update is called once per frame
	void Update () {
		cur_Show_Time += Time.deltaTime;
		// The timer resets to zero, so any overshoot within a frame is dropped. With three logos
		// and ShowTime 2, the logos appear at about 0, 2 and 4 seconds and Title is requested near
		// 6.
		if (cur_Show_Time >= ShowTime) {
			cur_Show_Time = 0;
			cur_Show_LogoIndex++;
			if (cur_Show_LogoIndex < LogoProfab.Length) {
				Destroy(cur_Show_Obj);
				cur_Show_Obj = (GameObject)Instantiate(LogoProfab[cur_Show_LogoIndex],
				                                       LogoProfab[cur_Show_LogoIndex].transform.position,
				                                       LogoProfab[cur_Show_LogoIndex].transform.rotation);

			} else {
				GameData.LoadLevel("Title");

			}
		}
	}
}
