/*
 * Runs the title screen. It starts the title sound through SoundManager and blinks a
 * touch-to-start prompt until a press is reported through isPressedScreen_ShowPlay, then swaps the
 * prompt for the menu buttons. If GameData says the prompt is not needed, the buttons appear at
 * once. It also keeps the latest log message and stack trace in public fields, and quits on
 * Android when Escape is held.
 */
using UnityEngine;

public class Title : MonoBehaviour {

	public GameObject touchToStart;
	public GameObject[] ButtonGroup;
	public AudioClip TitleSound;
	



	private float cur_TouchToStart_Timing;
	public float flashTime = 0.2f;
	private bool isPressScreen;

	// Use this for initialization
	void Start () {
		SoundManager.playSound("TitleSound",TitleSound,true,true);
		
		if (touchToStart != null) {
			// The field is replaced by its clone, so the later Destroy and toggling act on the
			// scene copy.
			touchToStart = (GameObject)Instantiate(touchToStart,touchToStart.transform.position,touchToStart.transform.rotation);
		}
		
		if (!GameData.getIsNeedShowTouchToStart()) {
			
			isPressScreen = true;
			Destroy(touchToStart);
			for (int i = 0; i < ButtonGroup.Length; i++) {
			
			// Each entry becomes its clone, replacing the prefab reference.
			ButtonGroup[i] = (GameObject)Instantiate(ButtonGroup[i],
			                                    ButtonGroup[i].transform.position,
			                                    ButtonGroup[i].transform.rotation);
			}
		}

	}
	public string output;
	public string stack;
	/// <summary>
	/// Registering in OnEnable and clearing in OnDisable ties the callback to this component being
	/// enabled.
	/// </summary>
	void OnEnable (){
		Application.RegisterLogCallback(HandleLog);
	}
	
	void OnDisable (){
		Application.RegisterLogCallback(null);
	}
	
	void HandleLog (string logString, string stackTrace, LogType type) {
		output = logString;
		stack = stackTrace;
	}
	
	
	
	void OnApplicationPause(bool pause) {
		Application.runInBackground = true;
	}
	
	// Update is called once per frame
	void Update () {
		if (Application.platform == RuntimePlatform.Android) {
			if (Input.GetKey(KeyCode.Escape)) {
				Application.Quit();
				return;
			}
		}

		// This line also reaches HandleLog, so output is refreshed every frame.
		Debug.Log("Time = " + Time.time + " #Time " + System.DateTime.Now.Second + " framecount = " + Time.frameCount + " captureFramerate = " + Time.captureFramerate);
		
		
		if(!isPressScreen){

			cur_TouchToStart_Timing += Time.deltaTime;
			// With flashTime at 0.2, the prompt is shown for 0.2 s, then hidden for 0.2 s.
			if(cur_TouchToStart_Timing >= flashTime) {
				cur_TouchToStart_Timing = 0;
				touchToStart.active = !touchToStart.active; 
				
			}
		}
		

	}
	
	
	public void isPressedScreen_ShowPlay(bool t){
		// Acts only while isPressScreen is false; once it is set true, later calls do nothing.
		if(isPressScreen) {
		} else {
			isPressScreen = t;
			Destroy(touchToStart);
			for (int i = 0; i < ButtonGroup.Length; i++) {
				ButtonGroup[i] = (GameObject)Instantiate(ButtonGroup[i],
				                                         ButtonGroup[i].transform.position,
				                                         ButtonGroup[i].transform.rotation);
			}
		}
	}

	
}
