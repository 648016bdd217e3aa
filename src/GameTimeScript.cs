/*
 * While GameData reports timing, advances the shared level clock by frame time and turns this
 * object like a dial in proportion to the elapsed time.
 */
using UnityEngine;

public class GameTimeScript : MonoBehaviour {
	
	private Transform trans;
	private float TimeRunStep;
	private float RunRotate;
	
	// Use this for initialization
	void Start () {
		// Degrees of dial turn per second of level time, so a full level sweeps about 250 degrees.
		TimeRunStep = 250 / GameData.LEVEL_TIME;
		trans = gameObject.transform;
	}
	
	// Update is called once per frame
	void Update () {
		if(GameData.getIsRunTiming())
		{
			runTimer();
		}
		
		// Applied every frame, even when timing is off, so the dial holds its last angle.
		trans.rotation = Quaternion.Euler( -30 + RunRotate,270,90 );
	
	}
	void runTimer()
	{
		float curtime=GameData.getCurTime();
		if(curtime<GameData.LEVEL_TIME)
		{
			curtime+=Time.deltaTime;
			GameData.setCurTime(curtime);
			RunRotate=curtime*TimeRunStep;
		}
	}
}
