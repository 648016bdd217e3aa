/*
 * Makes this Item deadly to the hero. A live box that is not frozen and touches a Hero-layer
 * object that is not frozen breaks itself and sets game over through that object's LevelComplete.
 * The check runs both when contact begins and on each physics step while contact lasts.
 */
using UnityEngine;

public class DangerBox : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnCollisionEnter(Collision collision)     
    {   
        // This object must carry an Item, and the hero must carry both Item and LevelComplete.
        Item box = GetComponent<Item>();
        if(!box.getIsLive())
        {
            return;
        }
        if (collision.gameObject.layer == LayerMask.NameToLayer("Hero"))
        {
            Item item = collision.gameObject.GetComponent<Item>();
            // If either side is frozen the contact does nothing, and the same contact can still
            // kill later in OnCollisionStay.
            if(box.isFreeze || item.isFreeze)
            {
            }
            else
            {
                box.RunBreak();
               LevelComplete GameState = collision.gameObject.GetComponent<LevelComplete>();
               GameState.setGameOver(true);
            }
            
        }
    }

    /// <summary>
    /// Repeats the enter check, so a contact that began while either side was frozen takes effect
    /// once neither is.
    /// </summary>
    void OnCollisionStay(Collision collision)
    {

        Item box = GetComponent<Item>();
        if (!box.getIsLive())
        {
            return;
        }
        if (collision.gameObject.layer == LayerMask.NameToLayer("Hero"))
        {
            Item item = collision.gameObject.GetComponent<Item>();
            if (box.isFreeze || item.isFreeze)
            {
            }
            else
            {
                box.RunBreak();
                LevelComplete GameState = collision.gameObject.GetComponent<LevelComplete>();
                GameState.setGameOver(true);
            }
        }
    }
}
