/*
 * Spins this object about Z at Speed degrees per second while isRun is set. While isDamage is set,
 * its collisions end the game for a Hero-layer object and break any Item on the four breakable
 * layers. Freezing and blade power play no part here.
 */
using UnityEngine;

public class Dao_Rotate : MonoBehaviour {
    public bool isDamage = true;
    public RotateDir R_DIR = RotateDir.RightRotate;
    public float Speed = 1;
    public bool isRun = true;
    public enum RotateDir
    {
        LeftRotate,//逆时针
        RightRotate//顺时针
    }
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Scaled by deltaTime, so the spin stops while GameData.setIsPause has timeScale at 0.
        if(isRun)
        {
            if (R_DIR == RotateDir.RightRotate)
            {
                transform.Rotate(new Vector3(0, 0, -1 * Speed * Time.deltaTime));
            }
            else if (R_DIR == RotateDir.LeftRotate)
            {
                transform.Rotate(new Vector3(0, 0, Speed * Time.deltaTime));
            }
        }
	}


    void OnCollisionEnter(Collision collision)
    {
        // With isDamage off it still spins but harms nothing.
        if(!isDamage)
        {
            return;
        }
        if (collision.gameObject.layer == LayerMask.NameToLayer("Hero"))
        {
            // The hero object must carry LevelComplete; unlike DangerBox, a frozen hero is not
            // spared.
            LevelComplete GameState = collision.gameObject.GetComponent<LevelComplete>();
            GameState.setGameOver(true);
        }
        // Each layer check is separate, but a GameObject has one layer, so at most one of them
        // matches.
        if (collision.gameObject.layer == LayerMask.NameToLayer("CanBreakItem"))
        {
            Item item = collision.gameObject.GetComponent<Item>();
            if(item!=null)
            {
                item.RunBreak();
            }
        }
        if (collision.gameObject.layer == LayerMask.NameToLayer("Trap"))
        {
            Item item = collision.gameObject.GetComponent<Item>();
            if (item != null)
            {
                item.RunBreak();
            }
        }
        if (collision.gameObject.layer == LayerMask.NameToLayer("CanLightBreakItem"))
        {
            Item item = collision.gameObject.GetComponent<Item>();
            if (item != null)
            {
                item.RunBreak();
            }
        }
        if (collision.gameObject.layer == LayerMask.NameToLayer("CanDaoBreakItem"))
        {
            Item item = collision.gameObject.GetComponent<Item>();
            if (item != null)
            {
               item.RunBreak();
            }
        }
        
    }
}
