/*
 * Moves this object each frame so it keeps the offset from its grandparent that it had at Start;
 * setting stat to true switches this off.
 */
using UnityEngine;

public class CarShadow : MonoBehaviour
{
    GameObject p_object;
    Vector3 offset;
    public bool stat;

    void Start()
    {
        if (stat == false)
        {
            // The grandparent is two transform levels up, and the offset is fixed here, so later
            // moves of the grandparent carry this object with it.
            p_object = transform.parent.gameObject.transform.parent.gameObject;
            offset = p_object.transform.position - transform.position;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (stat == false)
        {
            transform.position = p_object.transform.position + offset;
        }
    }

}
