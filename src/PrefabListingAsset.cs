/*
 * A ScriptableObject holding a serialized list of texture/object pairs, exposed through a lazily
 * loaded static Instance.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class PrefabListingAsset : ScriptableObject
{
    [System.Serializable]
    public class PrefabListItem
    {
        public Texture2D t;
        public Object o;
    }

    public List<PrefabListItem> object_list = new List<PrefabListItem>();

    private static PrefabListingAsset instance;
    /// <summary>
    /// The first access loads the asset named "PrefabListingAsset" from a Resources folder. If none
    /// is found, instance stays null and the load is retried on the next access.
    /// </summary>
    public static PrefabListingAsset Instance
    {
        get
        {
            if (instance == null)
            {
                Debug.Log("instance null");
                instance = Resources.Load<PrefabListingAsset>("PrefabListingAsset");
            }
            return instance;
        }
    }

    public void Fill()
    {
    }
}
