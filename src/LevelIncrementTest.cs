using UnityEngine;

public class LevelIncrementTest : MonoBehaviour
{
    /// <summary>
    /// Holds a value only; the component has no behaviour.
    /// </summary>
    public int experience = 0;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
