/*
 * Publishes whichever component last ran Awake, in edit or play mode, as Instance.
 */
using UnityEngine;

[ExecuteInEditMode]
public class SceneContainer : MonoBehaviour
{
    public LevelItem levelData;
    public static SceneContainer Instance;

    void Awake()
    {
        Debug.LogWarning("awake scene container");
        // Each later Awake overwrites this reference.
        Instance = this;
    }
}
