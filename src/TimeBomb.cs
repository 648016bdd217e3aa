/*
 * Counts down BombTime seconds and shows the whole seconds left on the attached ShowNum. When the
 * time runs out, it calls RunBreak on the attached Item.
 */
using UnityEngine;

public class TimeBomb : MonoBehaviour {
	public float BombTime=10f;
	private bool isRun;
	private float curTime;
	private int showNum;
	// Use this for initialization
	void Start () {
		StartTimeing();
	}
	
	// Update is called once per frame
	void Update () {
		if(isRun){
			curTime-=Time.deltaTime;
		}
		// This is not guarded by isRun, so once curTime reaches zero, RunBreak is called on every
		// frame this component stays enabled.
		if(curTime<=0){
			Item item=GetComponent<Item>();
			item.RunBreak();
		}
		// The cast truncates toward zero, so 9.7 seconds shows 9, and setNum runs only when the
		// whole-second value changes.
		if(showNum!=(int)curTime){
			showNum=(int)curTime;
			ShowNum show=GetComponent<ShowNum>();
			show.setNum(showNum);
		}
	}

	void StartTimeing(){
		isRun=true;
		curTime=BombTime;
		showNum=(int)BombTime;

		ShowNum show=GetComponent<ShowNum>();
		show.setNum(showNum);
	}

	void addTimeEffect(int bombTime){

	}
}
