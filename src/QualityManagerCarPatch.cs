/*
 * Swaps a car's renderers between its low and hi materials according to the "qsettings_qmode"
 * pref. The swap runs at Awake, Start, on enable in one scene, and whenever QualityManager raises
 * a car-material event. In sub-material mode, each of four named renderers has one fixed material
 * slot replaced. Otherwise, the whole main material is swapped. A second list of renderers is
 * handled with its own pair of materials when special is set.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

//Quality Manager - Car
public class QualityManagerCarPatch : MonoBehaviour {

    public List<MeshRenderer> renderers = new List<MeshRenderer>();
    public List<MeshRenderer> other_renderers = new List<MeshRenderer>();

    public Material low;
    public Material hi;

    public Material low_other;
    public Material hi_other;

    /// <summary>
    /// Only when special is true are other_renderers switched, using low_other and hi_other.
    /// </summary>
    public bool special = false;
    /// <summary>
    /// Its only effect is to skip apply in Awake. Start still applies it.
    /// </summary>
    public bool inOnEnable = false;
    /// <summary>
    /// When true, only renderers named "cabin top", "door rt", "doors lft" or "body chassis"
    /// change, each in one slot. Renderers in the list with other names are left alone.
    /// </summary>
    public bool inSubMaterials = false;

    /// <summary>
    /// apply can run from Awake, OnEnable, Start and QualityManager's car-material events. Running
    /// it again changes nothing, because each swap is skipped when the material already matches
    /// the mode.
    /// </summary>
    void Awake()
    {
        if (!inOnEnable)
        {
            apply();
        }
    }

    void OnEnable()
    {
        QualityManager.CarMaterialHi += apply;
        QualityManager.CarMaterialLow += apply;
        // While enabled, the car follows QualityManager's car-material events. Re-enabling
        // reapplies the saved mode only in the scene "anamenu".
        if (SceneManager.GetActiveScene ().name.Equals ("anamenu"))
        {
            apply ();
        }
    }

    void OnDisable()
    {
        QualityManager.CarMaterialHi -= apply;
        QualityManager.CarMaterialLow -= apply;
    }

    /// <summary>
    /// The mode always comes from the saved pref, defaulting to "quality_normal", never from the
    /// event that fired. Values other than "quality_normal" and "quality_hi" change nothing.
    /// </summary>
    public void apply()
    {
        string qmode = PlayerPrefs.GetString("qsettings_qmode", "quality_normal");

        Debug.LogWarning("QualityManagerCarPatch:apply:" + qmode + ":" + inSubMaterials);

        foreach (MeshRenderer r in renderers)
        {
            if (qmode.Equals("quality_normal"))
            {
                if (inSubMaterials)
                {
                    // Each named part has a fixed slot: "cabin top" uses 0, "door rt" 1, "doors
                    // lft" 2 and "body chassis" 4. The renderer must have more materials than that
                    // index, or the lookup throws.
                    if (r.transform.name.Equals("cabin top") && isHiQuality(r.materials[0].name))
                    {
                        // Builds a full copy of the array with slot j replaced and assigns the
                        // whole array back. The renderer only picks up changes made through an
                        // assignment to r.materials.
                        Material[] newMaterialArray = new Material[r.materials.Length];
                        int i = 0;
                        int j = 0;
                        foreach (Material mm in r.materials)
                        {
                            if (i == j)
                            {
                                newMaterialArray[i] = low;
                            }
                            else
                            {
                                newMaterialArray[i] = r.materials[i];
                            }
                            i++;
                        }
                        r.materials = newMaterialArray;
                    }

                    if (r.transform.name.Equals("door rt") && isHiQuality(r.materials[1].name))
                    {
                        Material[] newMaterialArray = new Material[r.materials.Length];
                        int i = 0;
                        int j = 1;
                        foreach (Material mm in r.materials)
                        {
                            if (i == j)
                            {
                                newMaterialArray[i] = low;
                            }
                            else
                            {
                                newMaterialArray[i] = r.materials[i];
                            }
                            i++;
                        }
                        r.materials = newMaterialArray;
                    }

                    if (r.transform.name.Equals("doors lft") && isHiQuality(r.materials[2].name))
                    {
                        Material[] newMaterialArray = new Material[r.materials.Length];
                        int i = 0;
                        int j = 2;
                        foreach (Material mm in r.materials)
                        {
                            if (i == j)
                            {
                                newMaterialArray[i] = low;
                            }
                            else
                            {
                                newMaterialArray[i] = r.materials[i];
                            }
                            i++;
                        }
                        r.materials = newMaterialArray;
                    }

                    // Example: a "body chassis" with six materials becomes [m0, m1, m2, m3, low,
                    // m5]. The same low material is used for every part's slot.
                    if (r.transform.name.Equals("body chassis") && isHiQuality(r.materials[4].name))
                    {
                        Material[] newMaterialArray = new Material[r.materials.Length];
                        int i = 0;
                        int j = 4;
                        foreach (Material mm in r.materials)
                        {
                            if (i == j)
                            {
                                newMaterialArray[i] = low;
                            }
                            else
                            {
                                newMaterialArray[i] = r.materials[i];
                            }
                            i++;
                        }
                        r.materials = newMaterialArray;
                    }
                }
                else
                {
                    // Prefix check: low is assigned only while the current name starts with "hi".
                    // Unity's " (Instance)" suffix on instanced materials does not affect this
                    // check.
                    if (isHiQuality(r.material.name))
                    {
                        r.material = low;
                    }
                }
            }
            else if (qmode.Equals("quality_hi"))
            {
                if (inSubMaterials)
                {
                    if (r.transform.name.Equals("cabin top") && !isHiQuality(r.materials[0].name))
                    {
                        Material[] newMaterialArray = new Material[r.materials.Length];
                        int i = 0;
                        int j = 0;
                        foreach (Material mm in r.materials)
                        {
                            if (i == j)
                            {
                                newMaterialArray[i] = hi;
                            }
                            else
                            {
                                newMaterialArray[i] = r.materials[i];
                            }
                            i++;
                        }
                        r.materials = newMaterialArray;
                    }

                    if (r.transform.name.Equals("door rt") && !isHiQuality(r.materials[1].name))
                    {
                        Material[] newMaterialArray = new Material[r.materials.Length];
                        int i = 0;
                        int j = 1;
                        foreach (Material mm in r.materials)
                        {
                            if (i == j)
                            {
                                newMaterialArray[i] = hi;
                            }
                            else
                            {
                                newMaterialArray[i] = r.materials[i];
                            }
                            i++;
                        }
                        r.materials = newMaterialArray;
                    }

                    if (r.transform.name.Equals("doors lft") && !isHiQuality(r.materials[2].name))
                    {
                        Material[] newMaterialArray = new Material[r.materials.Length];
                        int i = 0;
                        int j = 2;
                        foreach (Material mm in r.materials)
                        {
                            if (i == j)
                            {
                                newMaterialArray[i] = hi;
                            }
                            else
                            {
                                newMaterialArray[i] = r.materials[i];
                            }
                            i++;
                        }
                        r.materials = newMaterialArray;
                    }

                    if (r.transform.name.Equals("body chassis") && !isHiQuality(r.materials[4].name))
                    {
                        Material[] newMaterialArray = new Material[r.materials.Length];
                        int i = 0;
                        int j = 4;
                        foreach (Material mm in r.materials)
                        {
                            if (i == j)
                            {
                                newMaterialArray[i] = hi;
                            }
                            else
                            {
                                newMaterialArray[i] = r.materials[i];
                            }
                            i++;
                        }
                        r.materials = newMaterialArray;
                    }
                }
                else
                {
                    if (!isHiQuality(r.material.name))
                    {
                        r.material = hi;
                    }
                }
            }
        }

        // The other renderers always get a whole-material swap, even in sub-material mode.
        if (special)
        {
            foreach (MeshRenderer r in other_renderers)
            {
                if (qmode.Equals("quality_normal"))
                {
                    if (isHiQuality(r.material.name))
                    {
                        r.material = low_other;
                    }
                }
                else if (qmode.Equals("quality_hi"))
                {
                    if (!isHiQuality(r.material.name))
                    {
                        r.material = hi_other;
                    }
                }
            }
        }
    }

    /// <summary>
    /// This check is case-sensitive. "hi_body" and "highlight" both count as hi, while "Hi_body"
    /// does not. The swaps assume hi materials are named with this prefix and low ones are not.
    /// </summary>
    bool isHiQuality(string m)
    {
        if (!m.StartsWith("hi"))
        {
            return false;
        }

        return true;
    }

    bool isHiQuality(Material m)
    {
        if (!m.name.StartsWith("hi"))
        {
            return false;
        }

        return true;
    }

    // Use this for initialization
    void Start ()
    {
        // Runs even when inOnEnable skipped Awake, so every car gets the saved mode at least once
        // when it starts.
        apply();
	}

    // Update is called once per frame
    void Update () {
	
	}
}
