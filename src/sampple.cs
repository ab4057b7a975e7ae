using UnityEngine;

public class sampple : MonoBehaviour
{
    public GameObject ggg;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // GetKeyUp is true only on the frame R is released.
        if(Input.GetKeyUp(KeyCode.R))
        {
            Debug.Log("anasini");
        }
    }
}
