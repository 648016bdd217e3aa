/*
 * Lays out spawned copies of the item prefabs in a row along one axis, lets mouse button 0 drag
 * that row, and snaps it on release so one item sits on TargetPoint. Start spawns the items and
 * shifts the row to currentSelectIndex. Update handles press, drag and release, while
 * CheckMouseSpeed measures drag speed in screen pixels so a fast flick can skip items. Drag and
 * snap both offset each item from MouseDownPosition, so BackupGroupPosition must run before
 * moveGroup or moveGroupWithITween. Optional page indicators are refreshed each active frame.
 */
using UnityEngine;

public class IphoneSelectScreen : MonoBehaviour {
	/// <summary>
	/// Holds the prefabs until Start replaces each entry with its spawned copy, so later code moves
	/// the copies.
	/// </summary>
	public GameObject[] selectGameObject;
	public int currentSelectIndex;
	public bool isActive = true;

	public enum selectAxis{
		Axis_X,
		Axis_Y
	}
	

	public Vector2 TargetPoint = new Vector2(0.0f, 0.0f);
	public Vector2 GameObjectDistance;

	public float ITweenSpeed = 0.8f;
	public float MoveSpeed = 1f;

	public selectAxis Axis;

	public bool isShowPages;
	public GameObject selectObj;
	public Vector3 SelectObjOffset = new Vector3(0f, 0f, 0f);
	public Vector3 SelectObjScale = new Vector3(0.2f, 0.2f, 0.2f);
	public Vector2 SelectObjDistance = new Vector2(0.3f, 0f);

	Ray selectRay = new Ray(new Vector3(0f, 0f, 0f), new Vector3(0f, 0f, 1f));

	bool isFingerDown = false;
	Vector3 FingerDownPosition = new Vector3();
	
	Vector3 curGroupPosition = new Vector3();

	/// <summary>
	/// Each item's position saved at press or release, used as the base for drag and snap offsets.
	/// </summary>
	Vector3[] MouseDownPosition;

	GameObject[] selectObjArray;

	/// <summary>
	/// Seconds left of the snap tween after release; -1 means no countdown is running.
	/// </summary>
	float curFingerUpMoveTime = -1f;
	// Use this for initialization
	void Start () {
		Vector2 nextPoint = TargetPoint;
		for(int i=0;i<selectGameObject.Length;i++){
			// Null prefabs are skipped and do not advance the spacing.
			if(selectGameObject[i] != null){
				Vector3 objPosition = new Vector3(nextPoint.x,nextPoint.y,selectGameObject[i].transform.position.z);
				selectGameObject[i] = (GameObject)Instantiate(selectGameObject[i],objPosition,selectGameObject[i].transform.rotation);
				selectGameObject[i].name = "select_"+i;
				nextPoint = nextPoint + GameObjectDistance;
			}		
		}		
		
		// Shifts the row back by whole steps so item currentSelectIndex lands on TargetPoint. For
		// example, distance (2,0) and index 3 move everything by (-6,0), bringing item 3 from
		// TargetPoint+(6,0) onto TargetPoint.
		moveGroup_Start(-currentSelectIndex * GameObjectDistance);
		MouseDownPosition = new Vector3[selectGameObject.Length];

		selectObjArray = new GameObject[selectGameObject.Length];
		if(isShowPages){
			// Indicators start at TargetPoint plus the offset and are spaced by SelectObjDistance,
			// one per item.
			nextPoint = TargetPoint + new Vector2(SelectObjOffset.x,SelectObjOffset.y);
			
			for(int i=0;i<selectGameObject.Length;i++){
				Vector3 selectObjPosition = new Vector3(nextPoint.x,nextPoint.y,SelectObjOffset.z);
				selectObjArray[i] = (GameObject)Instantiate(selectObj,selectObjPosition,selectObj.transform.rotation);
				selectObjArray[i].transform.localScale = SelectObjScale;
				selectObjArray[i].name = "selectSphere_"+i;
				nextPoint = nextPoint + SelectObjDistance;
				
				IphoneSelectSphere selectSphereScript = (IphoneSelectSphere)selectObjArray[i].GetComponent("IphoneSelectSphere");
				if(currentSelectIndex == i){
					selectSphereScript.setSelect(true);
				}
				else{
					selectSphereScript.setSelect(false);
				}
			}
		}
		
		

	}
	
	// Update is called once per frame
	void Update () {
		// Speed tracking runs before the isActive check, so it keeps following the button even
		// while the row ignores input.
		CheckMouseSpeed();
		if(!isActive){
			return;
		}
		if (Input.GetMouseButtonDown (0)){
			isFingerDown = true;
			FingerDownPosition = camera.ScreenToWorldPoint(Input.mousePosition);
			// Stopping a running snap tween and saving positions lets the drag start from where
			// the row is now.
			stopAllObjITween();
			BackupGroupPosition();
		}

		if(Input.GetMouseButton(0)){
			
			float move_dis=0f;		
			if(Axis == selectAxis.Axis_X){
				move_dis = camera.ScreenToWorldPoint(Input.mousePosition).x - FingerDownPosition.x;
			}
			else if(Axis == selectAxis.Axis_Y){
				move_dis = camera.ScreenToWorldPoint(Input.mousePosition).y - FingerDownPosition.y;
			}
			
			// moveGroup sets absolute positions from the saved ones, so the offset since the press
			// does not build up across frames.
			moveGroup(move_dis);			
		}

		if (Input.GetMouseButtonUp(0))
		{					
			isFingerDown = false;
			// Saving the dragged positions makes the snap offset relative to where the row was let
			// go.
			BackupGroupPosition();

			int minDistance_Index = getNearTargetPoint_Index();

			// A flick shifts the target by whole items. With MoveSpeed 1, 2000 px/s toward the
			// positive axis gives 2000*0.0005 = 1, so the nearest index drops by one, while 900
			// px/s rounds 0.45 to 0. The result is then clamped to a valid index.
			minDistance_Index -= Mathf.RoundToInt(mouseSpeed * MoveSpeed * 0.0005f);
			if(minDistance_Index<0){
				minDistance_Index = 0;
			}
			else if(minDistance_Index > selectGameObject.Length-1){
				minDistance_Index = selectGameObject.Length-1;
			}
			
			Vector2 minDistancePoint = selectGameObject[minDistance_Index].transform.position;
			float move_dis=0f;
			// Every item moves by the same amount: the gap between TargetPoint and the chosen item
			// on the active axis.
			if(Axis == selectAxis.Axis_X){
				move_dis = TargetPoint.x - minDistancePoint.x;
			}
			else if(Axis == selectAxis.Axis_Y){
				move_dis = TargetPoint.y - minDistancePoint.y;
			}
		
			moveGroupWithITween(move_dis);
		}

		// Counts down the snap time set by moveGroupWithITween only while the button is up, and
		// returns to -1 when it runs out.
		if(curFingerUpMoveTime > 0f && !isFingerDown){
			curFingerUpMoveTime -=Time.deltaTime;
			if(curFingerUpMoveTime < 0f){
				curFingerUpMoveTime = -1f;
				GameObject curSeObj = getSelectObj();
			}
		}

		// Indicators follow whichever item is nearest TargetPoint right now, so they change during
		// a drag and not only after the snap.
		int minDistanceIndex = getNearTargetPoint_Index();
		if(isShowPages){
			for(int i=0;i<selectGameObject.Length;i++){		
				IphoneSelectSphere selectSphereScript = (IphoneSelectSphere)selectObjArray[i].GetComponent("IphoneSelectSphere");
				if(i == minDistanceIndex){
					selectSphereScript.setSelect(true);
				}
				else{
					selectSphereScript.setSelect(false);
				}
			}
		}

	}


	
	void getDistanceAndMoveGroup(){
		float move_dis = 0;
		if(Axis == selectAxis.Axis_X){
			move_dis = camera.ScreenToWorldPoint(Input.mousePosition).x - FingerDownPosition.x;
		}
		else if(Axis == selectAxis.Axis_Y){
			move_dis = camera.ScreenToWorldPoint(Input.mousePosition).y - FingerDownPosition.y;		
		}
	}

	Vector2 getNearTargetPoint_GameObjPoint(){//得到離目標最近的GameObject
		int i;
		int LittleDistance_index = -1;
		float LittleDistance = 99999999f;
		for(i=0;i<selectGameObject.Length;i++){
			Vector3 objPosition = selectGameObject[i].transform.position;
			float distance = 0f;
			if(Axis == selectAxis.Axis_X){
				distance = Mathf.Abs(objPosition.x - TargetPoint.x);
			}
			else if(Axis == selectAxis.Axis_Y){
				distance = Mathf.Abs(objPosition.y - TargetPoint.y);
			}
			
			if(distance < LittleDistance){
				LittleDistance = distance;
				LittleDistance_index = i;
			}
		}
		return new Vector2(selectGameObject[LittleDistance_index].transform.position.x,selectGameObject[LittleDistance_index].transform.position.y);
	}

	/// <summary>
	/// Linear scan on the active axis only. The strict &lt; keeps the lower index on ties, and an
	/// empty array returns -1.
	/// </summary>
	int getNearTargetPoint_Index(){//得到離目標最近的GameObject
		int i;
		int LittleDistance_index = -1;
		float LittleDistance = 99999999f;
		for(i=0;i<selectGameObject.Length;i++){
			Vector3 objPosition = selectGameObject[i].transform.position;
			float distance = 0f;
			if(Axis == selectAxis.Axis_X){
				distance = Mathf.Abs(objPosition.x - TargetPoint.x);
			}
			else if(Axis == selectAxis.Axis_Y){
				distance = Mathf.Abs(objPosition.y - TargetPoint.y);
			}
			
			if(distance < LittleDistance){
				LittleDistance = distance;
				LittleDistance_index = i;
			}
		}
		return LittleDistance_index;
	}

	/// <summary>
	/// Absolute move from MouseDownPosition, so BackupGroupPosition must have filled it first.
	/// </summary>
	void moveGroup(float move_dis){
		for(int i=0;i<selectGameObject.Length;i++){
			Transform objTransform = selectGameObject[i].transform;
			if(Axis == selectAxis.Axis_X){
				objTransform.position = MouseDownPosition[i] + new Vector3(move_dis,0f,0f);
			}
			else if(Axis == selectAxis.Axis_Y){
				objTransform.position = MouseDownPosition[i] + new Vector3(0f,move_dis,0f);
			}
		}
	}

	/// <summary>
	/// Relative move from current positions, used in Start before MouseDownPosition exists; a
	/// Vector2 argument converts with z of 0.
	/// </summary>
	void moveGroup_Start(Vector3 move_dis){
		for(int i=0;i<selectGameObject.Length;i++){
			Transform objTransform = selectGameObject[i].transform;
			objTransform.position = objTransform.position + move_dis;			
		}
	}

	/// <summary>
	/// Each item tweens to its saved position plus the offset over ITweenSpeed seconds, and the
	/// countdown is set to the same length.
	/// </summary>
	void moveGroupWithITween(float move_dis){		
		for(int i=0;i<selectGameObject.Length;i++){
			Transform objTransform = selectGameObject[i].transform;
			if(Axis == selectAxis.Axis_X){
				iTween.MoveTo(selectGameObject[i],MouseDownPosition[i] + new Vector3(move_dis,0f,0f),ITweenSpeed);
			}
			else if(Axis == selectAxis.Axis_Y){
				iTween.MoveTo(selectGameObject[i],MouseDownPosition[i] + new Vector3(0f,move_dis,0f),ITweenSpeed);
			}			
		}
		
		curFingerUpMoveTime = ITweenSpeed;
	}

	void BackupGroupPosition(){
		for(int i=0;i<selectGameObject.Length;i++){
			Transform objTransform = selectGameObject[i].transform;
			MouseDownPosition[i] = objTransform.position;
		}
	}
	
	void stopAllObjITween(){
		foreach(GameObject obj in selectGameObject){
			iTween.Stop(obj);
		}
	}
	
	/// <summary>
	/// Returns the first item within 0.5 units of TargetPoint on the active axis, or null when none
	/// is that close, such as mid-drag.
	/// </summary>
	GameObject getSelectObj(){
		foreach(GameObject obj in selectGameObject){
			if(Axis == selectAxis.Axis_X){
				if( Mathf.Abs( obj.transform.position.x - TargetPoint.x ) < 0.5 ){
					return obj;
				}
			}
			else if(Axis == selectAxis.Axis_Y){
				if( Mathf.Abs( obj.transform.position.y - TargetPoint.y ) < 0.5 ){
					return obj;
				}
			}
		}
		return null;
	}

	/// <summary>
	/// Index form of getSelectObj, giving -1 when no item is within 0.5 units.
	/// </summary>
	int getSelectObjIndex(){
		for(int i=0;i<selectGameObject.Length;i++){
			if(Axis == selectAxis.Axis_X){
				if( Mathf.Abs( selectGameObject[i].transform.position.x - TargetPoint.x ) < 0.5 ){
					return i;
				}
			}
			else if(Axis == selectAxis.Axis_Y){
				if( Mathf.Abs( selectGameObject[i].transform.position.y - TargetPoint.y ) < 0.5 ){
					return i;
				}
			}
		}
		return -1;
	}

	/// <summary>
	/// Tweens the row so item index reaches TargetPoint. With item 1 centred, index 3 and x spacing
	/// 2, the offset is (1-3)*2 = -4.
	/// </summary>
	public void setCurrentSelectIndex_ITween(int index){
		int curIndex = getSelectObjIndex();
		BackupGroupPosition();

		if(Axis == selectAxis.Axis_X){	
			moveGroupWithITween((curIndex-index) * GameObjectDistance.x);
		}
		else if(Axis == selectAxis.Axis_Y){
			moveGroupWithITween((curIndex-index) * GameObjectDistance.y);
		}
	}

	/// <summary>
	/// Applies the same offset as setCurrentSelectIndex_ITween at once, without a tween or a snap
	/// countdown.
	/// </summary>
	public void setCurrentSelectIndex(int index){
		int curIndex = getSelectObjIndex();
		BackupGroupPosition();
		if(Axis == selectAxis.Axis_X){					
			moveGroup((curIndex-index) * GameObjectDistance.x);
		}
		else if(Axis == selectAxis.Axis_Y){
			moveGroup((curIndex-index) * GameObjectDistance.y);
		}
	}

	Vector3 MouseDownPoint = new Vector3(0f,0f,0f);
	float mouseDownTime = 0f;
	/// <summary>
	/// Kept after release because only a press resets it; the release step in Update reads this
	/// last value.
	/// </summary>
	float mouseSpeed = 0f;

	/// <summary>
	/// mouseSpeed is pixels since press divided by seconds since press, so it is the average speed
	/// of the whole drag. It is 0 until time has passed since the press, so a quick tap has no flick.
	/// </summary>
	void CheckMouseSpeed(){
		float move_dis = 0f;
		
		if (Input.GetMouseButtonDown (0)){
			MouseDownPoint = Input.mousePosition;
			mouseDownTime = Time.time;
			mouseSpeed = 0f;
		}
		
		if(Input.GetMouseButton(0) && Time.time > mouseDownTime){
			if(Axis == selectAxis.Axis_X){
				move_dis = Input.mousePosition.x-MouseDownPoint.x;
			}
			else if(Axis == selectAxis.Axis_Y){
				move_dis = Input.mousePosition.y-MouseDownPoint.y;
			}
			// Signed by direction, in screen pixels per second; 300 pixels in 0.25 s gives 1200.
			mouseSpeed = move_dis / (Time.time - mouseDownTime);
		}

		if (Input.GetMouseButtonUp(0)) {
			MouseDownPoint = new Vector3(0f,0f,0f);			
		}
	}
}
