using UnityEngine;

/// <summary>
/// Empty component; it adds no behaviour to the object it is attached to.
/// </summary>
public class Boss : MonoBehaviour
{
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }
}
