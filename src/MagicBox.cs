using UnityEngine;

public class MagicBox : MonoBehaviour {
	public GameObject TOP_Control=null;
	int speed=1;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	/// Turns on the TOP_Control object and every child under it; TOP_Control must be assigned or
	/// this throws.
	/// </summary>
	void runBox(){
		TOP_Control.SetActiveRecursively (true);
	}
}
