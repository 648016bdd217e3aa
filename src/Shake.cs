/*
 * Every ShakeDelay seconds, shakes this object's rotation by ShakeEffect for ShakeTime seconds
 * through iTween, while isActive is set.
 */
using UnityEngine;

public class Shake : MonoBehaviour {
	public float ShakeDelay = 3;
	public float ShakeTime = 1;
	public Vector3 ShakeEffect = new Vector3(0,0,10);
	public bool isActive = true;
	
	public float curTime = 0;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		curTime += Time.deltaTime;
		
		// The timer keeps running while inactive, so re-enabling waits for the next period.
		if (curTime > ShakeDelay) {
			curTime = 0;
			if (isActive) {
				iTween.ShakeRotation(gameObject,ShakeEffect ,ShakeTime);
			}
		}
	}
	
	public void setActive(bool a){
		isActive = a;
	}
}
