/*
 * Dims its UISprite to half opacity at start. It then switches the sprite between full and half
 * opacity as hover begins and ends, logging each change.
 */
using UnityEngine;

public class ControllerBrake : MonoBehaviour
{
    private float active_alpha = 1.0f;
    private float pasive_alpha = 0.5f;
    // Use this for initialization
    void Start()
    {
        transform.GetComponent<UISprite>().alpha = pasive_alpha;
    }

    void OnHover(bool isOver)
    {
        if (isOver)
        {
            Debug.Log("I was pressed on!");
            transform.GetComponent<UISprite>().alpha = active_alpha;
        }
        else
        {
            Debug.Log("I was unpressed");
            transform.GetComponent<UISprite>().alpha = pasive_alpha;
        }
    }
}
