using UnityEngine;

public class FinishObject : MonoBehaviour
{
    /// <summary>
    /// Pauses the editor on any trigger entry and logs the other object's name.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        Debug.Break();
        Debug.Log(other.transform.name);
    }

    private void OnTriggerEnter(Collision collision)
    {
        Debug.Break();
        Debug.Log(collision.transform.name);
    }

    // Start is called before the first frame update
    private void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
