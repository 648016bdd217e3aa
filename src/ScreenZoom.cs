/*
 * Pinch-to-zoom and two-finger pan for the camera on this GameObject, driven through its
 * orthographic size. Start records the starting view as bounds, along with a baseline size. Each
 * frame with two touches eases the change in finger spacing into curRate and sets the size from
 * it. It then shifts the camera so the world point under the fingers stays under them and follows
 * their movement, and finally pushes the view back inside the starting bounds.
 */
using UnityEngine;

public class ScreenZoom : MonoBehaviour {
	public GameObject selfCameraObj;

	float cur_Camera_Width;
	float cur_Camera_Height;
	
	Vector3 Basic_Camera_Position;	//基礎 Camera 位置
	
	float Basic_Camera_Size;
	float Max_Camera_Size;
	float Min_Camera_Size;
	public float MaxRate = 1.0f;
	public float MinRate = 0.5f;

	public float ZoomSpeed = 0.1f;
	/// <summary>
	/// Finger spacing of the previous pinch frame in pixels; -1 means no pinch is in progress.
	/// </summary>
	float startDistance = -1f;

	float curRate = 1.0f;

	Camera selfCamera;
	
	Vector3 Basic_ScreenBottomLeft;  
	Vector3 Basic_ScreenWidthHeight;  

	
	Vector3 Cur_ScreenBottomLeft;  
	Vector3 Cur_ScreenWidthHeight;  
	
	Vector3 worldTouchCenter = Vector3.zero;
	Vector2 touchCenter = Vector2.zero;

	Vector2 beforeTouchCenter = Vector2.zero;
	// Use this for initialization
	void Start () {
		selfCamera = GetComponent<Camera>();
		getBasicWorldData();
		
		Max_Camera_Size = Basic_Camera_Size*MaxRate;
		Min_Camera_Size = Basic_Camera_Size*MinRate;
	}

	float cur_touch_x_center = 0f;
	float cur_touch_y_center = 0f;
	// Update is called once per frame
	void Update () {
		
		int TouchCount = Input.touchCount;
		if(TouchCount == 2){
			float t0_t1_Distance = Vector2.Distance(Input.touches[0].position , Input.touches[1].position);
			
			cur_touch_x_center = (Input.touches[0].position.x+Input.touches[1].position.x)/2;
			cur_touch_y_center = (Input.touches[0].position.y+Input.touches[1].position.y)/2;
			touchCenter = new Vector2(cur_touch_x_center,cur_touch_y_center);
			
			// The first two-touch frame only records the spacing, so zooming starts on the next
			// frame.
			if(startDistance == -1){
				startDistance = t0_t1_Distance;
				//以觸控中心計算世界座標
				worldTouchCenter = selfCamera.ScreenToWorldPoint(touchCenter);
			}
			else{
				//讓縮小放大的距離緩慢
				t0_t1_Distance = startDistance + (t0_t1_Distance-startDistance)*ZoomSpeed;
				
				//-------------------------------
				curRate = curRate*(startDistance / t0_t1_Distance); 
				// The eased distance is the next frame's baseline, so the rate follows the fingers and
				// settles when they hold still.
				startDistance = t0_t1_Distance;
				
				// Easing example: with a baseline of 100, fingers now at 200 and ZoomSpeed 0.1,
				// the eased spacing is 110. curRate then shrinks by 100/110, about 0.91, which
				// zooms in. The rate is clamped to MinRate..MaxRate of the baseline size.
				if(curRate > MaxRate){
					curRate = MaxRate;
				}
				if(curRate < MinRate){
					curRate = MinRate;
				}
				
				
				float dst_Orth = Basic_Camera_Size*curRate;
				
				//------------------製作位移--------------------
				if(beforeTouchCenter == Vector2.zero){
					// A zero centre counts as unset, so the first pinch frame adds no drag.
					beforeTouchCenter = touchCenter;
				}
				
				Vector2 deltaTouchCenter = beforeTouchCenter - touchCenter;
				
				// Sampling the touch centre in world space before and after the size change gives
				// zoomShift, which keeps that point fixed on screen.
				Vector3 curRateCenter = selfCamera.ScreenToWorldPoint(touchCenter);
				
				selfCamera.orthographicSize = dst_Orth;
				
				Vector3 afterRateCenter = selfCamera.ScreenToWorldPoint(touchCenter);
				Vector3 worldBeforeCenter = selfCamera.ScreenToWorldPoint(beforeTouchCenter);
				
				Vector3 zoomShift = curRateCenter-afterRateCenter;
				
				// Moves the camera against the fingers' movement so the content follows them.
				Vector3 dragShift = worldBeforeCenter-curRateCenter;
				
				camera.transform.position = camera.transform.position + zoomShift + dragShift;
				
				
				// Measures the new view; top and right edges are then clamped first, then bottom
				// and left, each by moving the camera back inside the starting bounds.
				Cur_ScreenBottomLeft = getCameraBottomLeft(selfCamera); 
				Vector3 screen_TopRight = getCameraTopRight(selfCamera);
				Cur_ScreenWidthHeight = screen_TopRight-Cur_ScreenBottomLeft;
				
				//求得與鏡頭限制範圍的差值
				if(Cur_ScreenBottomLeft.y+Cur_ScreenWidthHeight.y > Basic_ScreenBottomLeft.y+Basic_ScreenWidthHeight.y){
					camera.transform.position = (camera.transform.position) +  new Vector3(0,Basic_ScreenBottomLeft.y+Basic_ScreenWidthHeight.y - (Cur_ScreenBottomLeft.y+Cur_ScreenWidthHeight.y),0);	
				}
				if(Cur_ScreenBottomLeft.x+Cur_ScreenWidthHeight.x > Basic_ScreenBottomLeft.x+Basic_ScreenWidthHeight.x){
					camera.transform.position = (camera.transform.position) +  new Vector3(Basic_ScreenBottomLeft.x+Basic_ScreenWidthHeight.x - (Cur_ScreenBottomLeft.x+Cur_ScreenWidthHeight.x),0,0);		
				}
				
				
				if(Cur_ScreenBottomLeft.x < Basic_ScreenBottomLeft.x){
					camera.transform.position = (camera.transform.position) +  new Vector3(Basic_ScreenBottomLeft.x - Cur_ScreenBottomLeft.x,0,0);
				}
				if(Cur_ScreenBottomLeft.y < Basic_ScreenBottomLeft.y){
					camera.transform.position = (camera.transform.position) +  new Vector3(0,Basic_ScreenBottomLeft.y - Cur_ScreenBottomLeft.y,0);
				}
				
				
			}
		}
		else{
			// Any other touch count ends the pinch, so the next pinch sets a new spacing baseline.
			startDistance = -1;
		}
		beforeTouchCenter = touchCenter;
	}
	
	void resetCamera(){
		camera.transform.position = Basic_Camera_Position;
		selfCamera.orthographicSize = Basic_Camera_Size;	
	}

	/// <summary>
	/// Needs selfCamera, which Start sets; calling it later makes the current view the new bounds
	/// and baseline.
	/// </summary>
	public void getBasicWorldData(){
		if(selfCamera != null){
			Basic_ScreenBottomLeft = getCameraBottomLeft(selfCamera); 
			Vector3 screen_TopRight = getCameraTopRight(selfCamera);
			Basic_ScreenWidthHeight = screen_TopRight-Basic_ScreenBottomLeft;
			
			Basic_Camera_Size = selfCamera.orthographicSize;
			Basic_Camera_Position = transform.position;
		}
	}

	Vector3 getCameraTopRight(Camera c){
		return c.ScreenToWorldPoint(new Vector2(Screen.width,Screen.height));
	}
	Vector3 getCameraBottomLeft(Camera c){
		return c.ScreenToWorldPoint(new Vector2(0,0));
	}
}
