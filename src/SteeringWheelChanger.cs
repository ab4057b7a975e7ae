/*
 * On Start, picks a steering-wheel texture for this object's UITexture from the first characters
 * of the loaded level's name. The object must carry a UITexture.
 */
using UnityEngine;

public class SteeringWheelChanger : MonoBehaviour
{

    public Texture car_0;
    public Texture car_1;
    public Texture car_2;
    public Texture car_90;

    // Use this for initialization
    void Start()
    {
        int selected_car = 0;

        // Names starting with 1 to 4 map to ids 1–4, and names starting with "90" map to 90. Any
        // other name, such as one starting with 5, stays at 0 and gets car_0.
        if (Application.loadedLevelName.StartsWith("1"))
        {
            selected_car = 1;
        }

        if (Application.loadedLevelName.StartsWith("2"))
        {
            selected_car = 2;
        }

        if (Application.loadedLevelName.StartsWith("3"))
        {
            selected_car = 3;
        }

        if (Application.loadedLevelName.StartsWith("4"))
        {
            selected_car = 4;
        }

        if (Application.loadedLevelName.StartsWith("90"))
        {
            selected_car = 90;
        }

        if (selected_car == 0)
        {
            transform.gameObject.GetComponent<UITexture>().mainTexture = car_0;
        }
        if (selected_car == 1)
        {
            transform.gameObject.GetComponent<UITexture>().mainTexture = car_1;
        }
        if (selected_car == 2)
        {
            transform.gameObject.GetComponent<UITexture>().mainTexture = car_2;
        }
        // Ids 3 and 4 reuse the car_1 and car_2 textures, since no texture fields exist for them.
        if (selected_car == 3)
        {
            transform.gameObject.GetComponent<UITexture>().mainTexture = car_1;
        }
        if (selected_car == 4)
        {
            transform.gameObject.GetComponent<UITexture>().mainTexture = car_2;
        }
        if (selected_car == 90)
        {
            transform.gameObject.GetComponent<UITexture>().mainTexture = car_90;
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
