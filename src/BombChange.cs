/*
 * Cycles a bomb through its prefabs. BombLevelChange advances bombLevel and wraps it to 0 at
 * BombLevelMax, so with 3 the order is 0, 1, 2, 0. It then replaces this object with bombArray at
 * that index, keeping the same position and rotation.
 */
using UnityEngine;

public class BombChange : MonoBehaviour {
    public GameObject[] bombArray;
    public int bombLevel = 0;

    public int BombLevelMax = 3;
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    public void BombLevelChange()
    {
        bombLevel++;

        if (bombLevel >= BombLevelMax)
        {
            bombLevel = 0;
        }

        Vector3 position = gameObject.transform.position;
        Quaternion rotation = gameObject.transform.rotation;
        Destroy(gameObject);
        Instantiate(bombArray[bombLevel], position, rotation);
    }
}
