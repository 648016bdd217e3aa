/*
 * Draws Num as a row of digit quads. Each digit is a copy of Pan with the matching material from
 * NumMaterial, placed panW apart to the left of this object and parented to it. setNum stores a
 * new value and rebuilds the row, clearing the previous children first.
 */
using UnityEngine;

public class ShowNum : MonoBehaviour {
	public GameObject Pan=null;
	/// <summary>
	/// The index is the digit value, so ten materials cover 0-9.
	/// </summary>
	public Material[] NumMaterial=new Material[10];
	public int Num=0;//比如100058位数为6
	public Vector3 RotateNum;
	public Vector3 PositionNum;
	private Vector3 curPosition;
	public float panW=0.15f;
	// Use this for initialization
	void Start () {
		curPosition=transform.position;
		reflashNum();
	}
	
	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	/// Counts decimal digits, with 0 counting as one: 1234 gives 4.
	/// </summary>
	int getNumMember(){
		int count=1;
		int tempNum=Num;
		while(tempNum>=10){
			tempNum=tempNum/10;
			count++;
		}
		return count;
	}

	void reflashNum(){
		int tempNum=Num;
		clearAllNumChild();
		int numLength=getNumMember();
		Debug.Log("numLength = "+numLength);
		int i=0;
		for(i=numLength;i>0;i--){
			int cur_num=tempNum;
			if(cur_num>=10){
				// Extracts the digit in place i. For 1234 with i=3, 1234 mod 1000 = 234, and 234 /
				// 100 = 2; values below 10 skip this step and are used whole.
				cur_num=(int)(cur_num%Mathf.Pow(10,i));
				cur_num=(int)(cur_num/Mathf.Pow(10,i-1));
			}
			// A negative Num counts as one digit and stops here, so nothing is drawn.
			if(cur_num<0){
				return;
			}
			GameObject cur=Instantiate(Pan,curPosition,Quaternion.identity) as GameObject;
			cur.name="Num"+(i-1);
			cur.GetComponent<MeshRenderer>().material=NumMaterial[cur_num];
			cur.transform.rotation=transform.rotation;
			cur.transform.Rotate(RotateNum);
			// Digit i sits panW*i left of this object, so the most significant digit is leftmost
			// and the ones digit is panW to the left.
			cur.transform.position=new Vector3(transform.position.x-panW*i,transform.position.y,transform.position.z);
			cur.transform.position+=PositionNum;
			cur.transform.parent=transform;
		}
	}

	public void setNum(int n){
		Num=n;
		reflashNum();
	}

	/// <summary>
	/// Removes every child, digits already being destroyed this frame included.
	/// </summary>
	void clearAllNumChild(){
		int count=transform.GetChildCount();
		Debug.Log("count = "+count);
		int i=0;
		for(i=0;i<count;i++){
			Transform child=transform.GetChild(i);
			Destroy(child.gameObject);
		}
	}
}
