/*
 * Pins an object to a fixed screen position and scales it in step with the main camera's
 * orthographic size, relative to a baseline size, scale and screen point. Start takes the baseline
 * size from the camera, or from CameraSize_Birth_Set when useSetRememberCamera is on. Update
 * reapplies the baseline every frame, so a base size of 5.3 and a current size of 10.6 double the
 * scale. rememberCurSizeAndScale makes the present state the new baseline.
 */
using UnityEngine;

public class RememberSizeAndScale : MonoBehaviour {
	public bool useSetRememberCamera = false;
	public float CameraSize_Birth_Set = 5.3f;

	private float cameraSize_Birth;
	private Vector3 gameObjScale_Birth;
	private Vector3 gameObjScreenPosition_Birth;
	
	// Use this for initialization
	void Start () {
		if(useSetRememberCamera){
			cameraSize_Birth = CameraSize_Birth_Set;
			gameObjScale_Birth = transform.localScale;
			gameObjScreenPosition_Birth = Camera.mainCamera.WorldToScreenPoint(transform.position);
			
			float curCameraSize = Camera.mainCamera.orthographicSize;
			
			if(curCameraSize != cameraSize_Birth){
				float rate = curCameraSize / cameraSize_Birth;
				transform.localScale = gameObjScale_Birth * rate;
			}
			transform.position = Camera.mainCamera.ScreenToWorldPoint(gameObjScreenPosition_Birth);	
		}
		else{
			cameraSize_Birth = Camera.mainCamera.orthographicSize;		
			gameObjScale_Birth = transform.localScale;
			gameObjScreenPosition_Birth = Camera.mainCamera.WorldToScreenPoint(transform.position);
		}		
	}
	
	// Update is called once per frame
	void Update () {
		float curCameraSize = Camera.mainCamera.orthographicSize;
		
		float rate = curCameraSize / cameraSize_Birth;
		transform.localScale = gameObjScale_Birth * rate;
		
		// The screen point keeps the depth from WorldToScreenPoint, so the object returns to its
		// original distance from the camera.
		transform.position = Camera.mainCamera.ScreenToWorldPoint(gameObjScreenPosition_Birth);	
	}
	
	public void rememberCurSizeAndScale(){
		cameraSize_Birth = Camera.mainCamera.orthographicSize;		
		gameObjScale_Birth = transform.localScale;
		gameObjScreenPosition_Birth = Camera.mainCamera.WorldToScreenPoint(transform.position);
	}
}
