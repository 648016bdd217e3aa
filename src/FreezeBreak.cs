/*
 * Inert component: both update methods and the trigger handler are empty, so other colliders
 * entering it have no effect.
 */
using UnityEngine;

public class FreezeBreak : MonoBehaviour {
	
	
	void Start () {
		
	}
	
	void Update () {
		
	}
	void OnTriggerEnter(Collider other)
	{
	}
}
