using UnityEngine;

/* This script is attached to a Label UI element to display the number of available skips. */
public class SkipLevelLabelUpdater : MonoBehaviour
{
    /// <summary>
    /// The first instance wins; later ones keep their own label via OnEnable but Refresh always
    /// writes through this one.
    /// </summary>
    public static SkipLevelLabelUpdater Instance;

    // Use this for initialization
    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
    }

    public void Refresh()
    {
        Debug.Log("SkipLevelLabelUpdater:Refresh do");
        // Shows the "sright" count, 0 when unset.
        Instance.transform.GetComponent<UILabel>().text = PlayerPrefs.GetInt("sright", 0).ToString();
        Debug.Log("SkipLevelLabelUpdater:Refresh done");
    }

    // Use this for initialization
    void Start()
    {
       
    }

    void OnEnable()
    {
        transform.GetComponent<UILabel>().text = PlayerPrefs.GetInt("sright", 0).ToString();
    }

    // Update is called once per frame
    void Update()
    {

    }
}
