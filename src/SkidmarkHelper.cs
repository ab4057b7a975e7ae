using UnityEngine;

/// <summary>
/// No behaviour yet.
/// </summary>
public class SkidmarkHelper : MonoBehaviour
{

    // Start is called before the first frame update
    void Start()
    {
        
    }

    void FixedUpdate()
    {
    }
}
