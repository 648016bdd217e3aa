/*
 * Makes an object shake in place after anything collides with it, then hands it to physics so it
 * drops. OnCollisionEnter starts the shake. Update counts down both the total shake time and the
 * interval between jitters. When the total runs out, StartFall turns on gravity and turns off
 * kinematic mode. The Shake and Fall flags keep the sequence one-way, so a falling object never
 * starts shaking again.
 */
using UnityEngine;

public class CollisionToFall : MonoBehaviour {
	private bool Shake = false;//开始震动
	private bool Fall = false; //开始下落

	public   float ShakeTime=5f;			//震动的总时间   
	public   float ShakeFrequency= 0.2f	; //震动的频率
	public   Vector3 ShakeRange = new Vector3(0.02f,0.02f,0)	;		//震动幅度大小   
	private float curShakeTime;
	private float curShakeFrequency;
	/// <summary>
	/// Resting position recorded when shaking starts; each jitter is offset from it, so offsets
	/// never accumulate.
	/// </summary>
	private Vector3 ObjPosition;    
	
	// Use this for initialization
	void Start () {
	}

	// Update is called once per frame
	void Update () {
		if (Shake) {
						curShakeTime -= Time.deltaTime;
						curShakeFrequency -= Time.deltaTime;
				
						// With the defaults of 0.2 s between jitters and 5 s in total, the object
						// is displaced about 25 times before it falls.
						if (curShakeFrequency <= 0) {
								curShakeFrequency = ShakeFrequency;
								shakeGameObject ();
						}
						
						if (curShakeTime <= 0) {
								StartFall ();
						}
		}
	}
	
	private void OnCollisionEnter(Collision collision)
	{
		if(collision.gameObject != null )
		{
			if(!Shake){
				StartShake();
			}
		}
	}
	
	private void StartShake()
	{
		if(!Shake && !Fall )
				{
			ObjPosition = transform.position;
			curShakeTime = ShakeTime;
			curShakeFrequency = ShakeFrequency;
			Shake = true;
		}
	}
	
	private void StartFall()
	{
		if (!Fall) {
						Fall = true;
						Shake = false;
						Rigidbody rigidBody = GetComponent<Rigidbody> ();
						rigidBody.useGravity = true;

						rigidBody.isKinematic = false;
						// Lets the object fall within the XY plane and spin only about Z.
						rigidBody.constraints = RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY;
				}

	}
	
	private void shakeGameObject()
	{
		float ShakeRangeX = Random.Range (-ShakeRange.x, ShakeRange.x);
		float ShakeRangeY = Random.Range (-ShakeRange.y, ShakeRange.y);
		// The default ShakeRange.z is 0, so the Z offset stays 0 unless the range is changed.
		float ShakeRangeZ = Random.Range (-ShakeRange.z, ShakeRange.z);
		transform.position = ObjPosition + new Vector3 (ShakeRangeX, ShakeRangeY, ShakeRangeZ);
	}
}
