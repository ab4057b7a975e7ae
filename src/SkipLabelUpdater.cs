using UnityEngine;

/// <summary>
/// No behaviour yet.
/// </summary>
public class SkipLabelUpdater : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
