/*
 * Change replaces this object with a copy of changeItem and then destroys itself. The copy's
 * position is this position plus the prefab's own position used as an offset. The prefab's
 * rotation is used when its Euler angles match this object's; otherwise this object's rotation is
 * used.
 */
using UnityEngine;

public class IceNailChange : MonoBehaviour {
	public GameObject changeItem;
	void Start () {
	
	}

	void Update () {
		
	}

	public void Change()
	{
		// For example, this object at (3,1,0) and the prefab at (0,0.5,0) give (3,1.5,0).
		Vector3 pos=transform.position+changeItem.transform.position;
		Quaternion rotate= transform.rotation;
		if(transform.rotation.eulerAngles==changeItem.transform.rotation.eulerAngles)
		{
			Debug.Log ("-----------old = " +transform.rotation.eulerAngles);
			Instantiate(changeItem,pos,changeItem.transform.rotation);


		}
		else
		{
			Debug.Log ("old = " +transform.rotation.eulerAngles+ " /// "+changeItem.transform.rotation.eulerAngles);
			Instantiate(changeItem,pos,rotate);

		}


		Debug.Log ("old = " +transform.rotation.eulerAngles);
		Destroy(gameObject);
	}
}
