using UnityEngine;

public class Batchit : MonoBehaviour
{
    public GameObject sceneRoot;
    void Start()
    {
        // Batches sceneRoot's static children once at start; batched meshes cannot be moved
        // afterwards.
        StaticBatchingUtility.Combine(sceneRoot);
        Application.targetFrameRate = 60;

    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
