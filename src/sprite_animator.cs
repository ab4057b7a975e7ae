/*
 * Plays a frame-by-frame sprite sequence on this object's SpriteRenderer through chained Invoke
 * calls, then deactivates the object.
 */
using System.Collections.Generic;
using UnityEngine;

public class sprite_animator : MonoBehaviour
{
    /// <summary>
    /// This list is indexed alongside sprites, so it needs at least as many entries. The default
    /// tints the sixth frame green.
    /// </summary>
    public List<Color> sprite_colors = new List<Color> {Color.white, Color.white, Color.white, Color.white, Color.white, Color.green};
    public List<Sprite> sprites = new List<Sprite>();

    private int sprite_index = 0;

    private float wait;
    private float wait_clear;

    public void StartAnimation(float sec, float clear)
    {
        transform.GetComponent<SpriteRenderer>().enabled = true;
        sprite_index = 0;
        wait_clear = clear;
        // All frames together span two-thirds of sec. For sec 3 and 6 sprites, wait is 3 / 9 =
        // 0.333 s, and the sixth frame appears 2 s after the call.
        wait = sec/(sprites.Count * 1.5f);
        Invoke("changeSprite", wait);
    }

    void changeSprite()
    {
        transform.GetComponent<SpriteRenderer>().sprite = sprites[sprite_index];
        transform.GetComponent<SpriteRenderer>().color = sprite_colors[sprite_index];

        sprite_index++;
        if(sprite_index < sprites.Count)
        {
            Invoke("changeSprite", wait);
        }else
        {
            // After the last frame the object is disabled after clear seconds.
            Invoke("wait_and_clear", wait_clear);
        }
    }

    void wait_and_clear()
    {
        transform.gameObject.SetActive(false);
    }

    private void Update()
    {

    }
}
