/*
 * Each frame while isAble is true, unfreezes every Item whose collider lies within 1.1 units of
 * this object.
 */
using UnityEngine;

public class FireBox : MonoBehaviour {
	
	public bool isAble=true;
	
	void Start () {
		
	}
	
	void Update () {
		if(!isAble)
		{
			return;
		}
		Collider[] cols =Physics.OverlapSphere(transform.position,1.1f);
		for(int i=0;i<cols.Length;i++)
		{
			Item item=cols[i].GetComponent<Item>();
			if(item!=null)
			{
				item.Freeze(false);
			}
		}
	}
}
