/*
 * Scales the object at start so it covers the main camera's view. With the camera centred on the
 * origin, the world position of the top-right screen corner gives half the visible width and
 * height, which are doubled.
 */
using UnityEngine;

[AddComponentMenu("ZGAME/autoFullScreen")]
public class ResizeBackGround : MonoBehaviour {
	public bool isPlane;
	// Use this for initialization
	void Start () {
		Debug.Log("screen Width = "+Camera.mainCamera.pixelWidth+" Height = "+Camera.mainCamera.pixelHeight);
		Vector3 newScale=Camera.mainCamera.ScreenToWorldPoint(new Vector3(Camera.mainCamera.pixelWidth,Camera.mainCamera.pixelHeight,0));
		Debug.Log("background new size = "+newScale);
		if(isPlane){
			// Planes are divided by 10 because a default plane is 10 units wide; a corner at (4,3)
			// gives a scale of (0.8,0.6,0.6).
			transform.localScale=new Vector3(newScale.x*2/10,newScale.y*2/10,newScale.y*2/10);
		}else{
			transform.localScale=new Vector3(newScale.x*2,newScale.y*2,transform.localScale.z);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
