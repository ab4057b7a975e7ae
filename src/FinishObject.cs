using UnityEngine;

public class FinishObject : MonoBehaviour
{
    /// <summary>
    /// Pauses the editor on any trigger entry and logs the other object's name. A collider of the
    /// car (tag "Car") wins the level while the game manager still takes collisions.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        Debug.Break();
        Debug.Log(other.transform.name);
        GameManager gm = GameObject.Find("GameManager").GetComponent<GameManager>();
        if (other.transform.tag == "Car" && gm.colider_control)
        {
            gm.LevelSuccess();
        }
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
