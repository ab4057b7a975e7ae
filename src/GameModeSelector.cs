/*
 * Switches between the parking and free-drive panels. Each handler shows one container, hides the
 * other, and colours its own button active and the other passive.
 */
using UnityEngine;

public class GameModeSelector : MonoBehaviour
{
    public GameObject mode_parking_container;
    public GameObject mode_free_drive_container;

    public UISprite button_parking;
    public UISprite button_free_mode;

    /// <summary>
    /// Filled in Start from hex strings; before Start runs, both are all-zero, fully transparent
    /// colours.
    /// </summary>
    Color active_color;
    Color passive_color;
    // Start is called before the first frame update
    void Start()
    {
        ColorUtility.TryParseHtmlString("#EAAA00FF", out active_color);
        ColorUtility.TryParseHtmlString("#4D4D4DFF", out passive_color);
    }

    /// <summary>
    /// Each handler hides the other container before showing its own, so exactly one panel is
    /// active afterwards.
    /// </summary>
    public void freemode()
    {
        mode_parking_container.SetActive(false);
        mode_free_drive_container.SetActive(true);
        button_parking.color = passive_color;
        button_free_mode.color = active_color;
    }

    public void parking()
    {
        mode_free_drive_container.SetActive(false);
        mode_parking_container.SetActive(true);
        button_parking.color = active_color;
        button_free_mode.color = passive_color;
    }
}
