/*
 * Ends the game for a Hero-layer object that touches this one, unless that hero is frozen. The
 * check runs both on entering and while staying in contact, so a hero that thaws while still
 * touching still loses. The hero is assumed to carry both Item and LevelComplete components.
 */
using UnityEngine;

public class Ground_Ice_Nail : MonoBehaviour {
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnCollisionEnter(Collision collision) {
		if(collision.gameObject.layer == LayerMask.NameToLayer("Hero") )
		{
			Item item = collision.gameObject.GetComponent<Item>();
			if(!item.isFreeze)
			{
				LevelComplete game = collision.gameObject.GetComponent<LevelComplete>();
				game.setGameOver(true);
			}
		}
	}
	void OnCollisionStay(Collision collision) {
		if(collision.gameObject.layer == LayerMask.NameToLayer("Hero") )
		{
			Item item = collision.gameObject.GetComponent<Item>();
			if(!item.isFreeze)
			{
				LevelComplete game = collision.gameObject.GetComponent<LevelComplete>();
				game.setGameOver(true);
			}
		}
	}
}
