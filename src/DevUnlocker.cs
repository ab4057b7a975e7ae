/*
 * On Start, logs the object's name, asks the editor to pause, then sets a fixed list of
 * PlayerPrefs integer keys to 1 and logs success. Debug.Break takes effect only at the end of the
 * frame, so the writes still happen.
 */
using UnityEngine;

public class DevUnlocker : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        Debug.Log(transform.name);
        Debug.Break();

        PlayerPrefs.SetInt("0_0", 1);
        PlayerPrefs.SetInt("0_1", 1);
        PlayerPrefs.SetInt("0_2", 1);
        PlayerPrefs.SetInt("0_3", 1);
        PlayerPrefs.SetInt("0_4", 1);
        PlayerPrefs.SetInt("0_5", 1);

        PlayerPrefs.SetInt("1_0", 1);

        PlayerPrefs.SetInt("2_0", 1);

        PlayerPrefs.SetInt("3_0", 1);

        PlayerPrefs.SetInt("4_0", 1);

        PlayerPrefs.SetInt("90_0", 1);

        Debug.Log("Unlock Sucess");
    }

    // Update is called once per frame
    void Update()
    {

    }
}
