/*
 * Sets its UISprite to half opacity at start, raises it to full opacity while hovered, and drops
 * it back when hover ends, logging each change.
 */
using UnityEngine;

public class ControllerGas : MonoBehaviour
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
