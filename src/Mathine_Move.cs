/*
 * While isRun is set, moves the object back and forth along MoveAxis at Speed units per second. It
 * turns round once its distance from the start point exceeds MoveDistance.
 */
using UnityEngine;

public class Mathine_Move : MonoBehaviour {
	public float Speed=1.0f;
	public Vector3 MoveAxis=new Vector3(1,0,0);
	public bool isRun=false;
	public float MoveDistance;
	private Vector3 StartPoint;
	public bool DoubleDirection=false;
	public bool LoopCycle=true;
	private bool isFront=true;
	// Use this for initialization
	void Start () {
		// The start point is captured once, and all distances are measured from it.
		StartPoint=transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		if(isRun){
			float _distance=Vector3.Distance(transform.position,StartPoint);
			Vector3 step=MoveAxis*Speed*Time.deltaTime;
			// On overshoot the object is snapped to the end it passed, and the direction flips.
			// Distance has no sign, so isFront together with the sign of Speed chooses which end.
			if(_distance>MoveDistance){
				if(isFront){
					if(Speed>0){
						transform.position=StartPoint+MoveDistance*MoveAxis;
					}
					else{
						transform.position=StartPoint+(-1)*MoveDistance*MoveAxis;
					}
				}
				else{
					if(Speed>0){
						transform.position=StartPoint+(-1)*MoveDistance*MoveAxis;
					}
					else{
						transform.position=StartPoint+MoveDistance*MoveAxis;
					}
				}
				isFront=!isFront;
				
			}
			if(isFront){
				// Translate moves in local space, while the snap positions above use world
				// coordinates.
				transform.Translate(step);
			}
			else{
				transform.Translate((-1)*(step));
			}
		}
	}
}
