/*
 * On start, creates a new scene object holding a white LineRenderer of width 1, drawn from the
 * world origin to (1,1,1).
 */
using UnityEngine;

public class AutoAnalogGauge : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

        DrawLine(Vector3.zero, Vector3.one, Color.white,1);
    }

    void DrawLine(Vector3 start, Vector3 end, Color color, float width)
    {
        GameObject myLine = new GameObject();
        myLine.transform.position = start;
        myLine.AddComponent<LineRenderer>();
        LineRenderer lr = myLine.GetComponent<LineRenderer>();
        // The material's shader is looked up by name at run time.
        lr.material = new Material(Shader.Find("Particles/Alpha Blended Premultiply"));

        lr.startColor = color;
        lr.endColor = color;
        lr.startWidth = width;
        lr.endWidth = width;
        lr.SetPosition(0, start);
        lr.SetPosition(1, end);
    }
}
