using UnityEngine;

public class GameStartLamp : MonoBehaviour
{
    public Texture red;					// Texture to display when the lamp is red
    public Texture green;				// Texture to display when the lamp is green
    public Texture orange;				// Texture to display when the lamp is orange
    public LensFlare lens;				// LensFlare pertaining to this light

    /// <summary>
    /// Only "green", "red" and "orange" change the lamp. Any other string, including null, leaves
    /// it as it was. The comparison is case-sensitive.
    /// </summary>
    public void setLight(string color)	// Set the color of the lamp
    {
        if (color == "green")
        {
            lens.color = Color.green;
            // Material index 1 holds the lamp face, so the renderer needs at least two materials.
            // Reading materials makes per-renderer copies.
            transform.GetComponent<Renderer>().materials[1].SetTexture("_MainTex", green);						
        }
        else if (color == "red")
        {
            lens.color = Color.red;
            transform.GetComponent<Renderer>().materials[1].SetTexture("_MainTex", red);
        }
        else if (color == "orange")
        {
            lens.color = new Color(1f, 0.5f, 0f);
            transform.GetComponent<Renderer>().materials[1].SetTexture("_MainTex", orange);
        }
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
