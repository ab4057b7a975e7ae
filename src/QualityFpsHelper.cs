using UnityEngine;

public class QualityFpsHelper : MonoBehaviour {
    public static QualityFpsHelper instance;

    bool testOnStart = true;

    // use delta time instead
    float deltaTime = 0.0f;
    bool measure = false;
    float msec;
    float fps;
    float average_fps_counter;
    float average_fps;
    /// <summary>
    /// Both delays are in seconds and count from the same OptimisationTest call, so measuring runs
    /// from 2 s to 10 s.
    /// </summary>
    float start_delay = 2;
    float run_time = 10;

    public GameObject ask;
    public GameObject info;

	// Use this for initialization
	void Start () {
        if(testOnStart)
            OptimisationTest();
	}

    public void OptimisationTest()
    {
        Invoke("Invoked_OptimisationTest", start_delay);
        Invoke("StopTest", run_time);
    }

    public void StopTest()
    {
        measure = false;
        // Until here average_fps holds the sum of the measured frames' fps.
        average_fps = average_fps / average_fps_counter;
    }

    public void Invoked_OptimisationTest()
    {
        average_fps_counter = 0;
        average_fps = 0;
        measure = true;
    }
	
	// Update is called once per frame
	void Update () {
        // one frame unscaled (better result ?)
        if(measure)
        {
            // do interpolation
            deltaTime += (Time.unscaledDeltaTime - deltaTime) * 0.1f;
            // compute values
            msec = deltaTime * 1000.0f;
            fps = 1.0f / deltaTime;
            // count
            average_fps += fps;
            average_fps_counter++;
        }
    }
}
