/*
 * Runs a countdown bar. Awake spawns a pointer and a clock at the left edge of this object. Update
 * then slides both to the right so that they cross the object's x scale in BoxDaoTime seconds, and
 * spins the pointer as it goes. After each move, refresh has their RememberSizeAndScale components
 * record the current state. Once the time runs out, Update destroys both spawned objects and this
 * one.
 */
using UnityEngine;

public class BoxDaoTimeLine : MonoBehaviour {
	public GameObject TimePoint;
	public GameObject Clock;
	public float BoxDaoTime=10.0f;
	private float TimeLength=1f;
	/// <summary>
	/// Euler angles applied every frame in world space, so the spin rate is per frame rather than
	/// per second.
	/// </summary>
	private Vector3 TimePointRotate=new Vector3(0,0,-300);
	/// <summary>
	/// World units per second the pointer travels; it is set to width divided by time.
	/// </summary>
	private float TimeStep=0.0f;

	public GameObject curTimePoint;
	public GameObject curClock;
	// Use this for initialization
	void Start () {
		// Clears any existing lighting animation object when the bar starts.
		GameObject lightingAni=GameObject.Find ("BoxLighting_ani");
		if (lightingAni!=null) {
			Destroy(lightingAni);
				}
		}
	
	// Update is called once per frame
	void Update () {
		// The time is decreased after this check, so the last running frame can leave it slightly
		// negative; the next frame then destroys everything.
		if (BoxDaoTime > 0) {
			BoxDaoTime -= Time.deltaTime;
			Debug.Log("BoxDaoTime = "+BoxDaoTime+"timestep : "+TimeStep);
			curTimePoint.transform.Rotate(TimePointRotate,Space.World);
			curTimePoint.transform.position+=new Vector3(TimeStep*Time.deltaTime,0,0);
			// The clock follows the pointer, kept one unit lower in z.
			curClock.transform.position=curTimePoint.transform.position+new Vector3(0,0,-1);
			refresh();
		}else{
			Destroy(curTimePoint.gameObject);
			Destroy(curClock);
			Destroy(gameObject);
		}
	}

	/// <summary>
	/// Awake runs inside Instantiate, so a setDaoTime call made straight after spawning replaces
	/// the TimeStep computed here.
	/// </summary>
	void Awake(){
		curTimePoint = Instantiate (TimePoint, transform.position, Quaternion.identity) as GameObject;
		curTimePoint.name = TimePoint.name;
		curTimePoint.transform.position = new Vector3 (transform.position.x,transform.position.y,transform.position.z-2f);
		// This shifts the pointer left by half the x scale. For example, with scale 4 it starts 2
		// units left of centre, and with 10 seconds it moves 0.4 units per second.
		curTimePoint.transform.Translate(new Vector3(-transform.localScale.x/2,0,0));
		TimeStep=transform.localScale.x/BoxDaoTime;

		curClock = Instantiate (Clock, transform.position, Clock.transform.rotation) as GameObject;
		curClock.name = Clock.name;
		curClock.transform.position = new Vector3 (transform.position.x,transform.position.y,transform.position.z-3f);
		curClock.transform.Translate(new Vector3(-transform.localScale.x/2,0,0));

		refresh ();

	}

	public void setTimePoint(GameObject _TimePoint){
		this.TimePoint = _TimePoint;
	}
	public GameObject getTimePoint(){
		return TimePoint;
	}
	public float getDaoTime(){
		return BoxDaoTime;
	}
	public void setDaoTime(float _time){
		this.BoxDaoTime = _time;
		// Speed is the bar width divided by the time, as in Awake; a time of 0 gives infinity.
		TimeStep = transform.localScale.x / BoxDaoTime;
	}
	
	/// <summary>
	/// Both spawned objects must carry RememberSizeAndScale, otherwise the calls that follow throw
	/// NullReferenceException.
	/// </summary>
	public void refresh(){
		RememberSizeAndScale mySize = curTimePoint.GetComponent<RememberSizeAndScale>();
		mySize.rememberCurSizeAndScale ();
		RememberSizeAndScale mySize2 = curClock.GetComponent<RememberSizeAndScale>();
		mySize2.rememberCurSizeAndScale ();
	}
}
