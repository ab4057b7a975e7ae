/*
 * Shows a smoothed frames-per-second figure in a label every frame, but only while fps_status is
 * true.
 */
using UnityEngine;

public class FpsManager : MonoBehaviour
{
    public GameObject fps_container;
    public UILabel fps_text;

    public bool fps_status;

    float deltaTime = 0.0f;
    bool measure;
    float msec;
    float fps;
    float average_fps_counter;

    private void Update()
    {
        if (fps_status)
        {
            // Exponential moving average: each frame moves deltaTime 10% of the way toward the
            // unscaled frame time, so 0.02 with a 0.03 frame becomes 0.021.
            deltaTime += (Time.unscaledDeltaTime - deltaTime) * 0.1f;
            msec = deltaTime * 1000.0f;
            fps = 1.0f / deltaTime;
            average_fps_counter++;
            // The "00" format rounds to a whole number with at least two digits, so 7.6 shows as
            // 08.
            fps_text.text = string.Format("{0:00}", fps);
        }
    }
}
