/*
 * Applies the graphics options chosen in five popup lists and saves each one to PlayerPrefs under
 * a "qsettings_" key. Anti-aliasing and vsync go straight into QualitySettings. Shadows are
 * toggled directly on every renderer found. Bloom, camera effects and car materials are changed by
 * raising static events, which QualityManagerCameraNode and QualityManagerCarPatch handle and
 * later read back from the same keys. Start copies the current anti-aliasing and vsync state into
 * their popups.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityStandardAssets.ImageEffects;

public class QualityManager : MonoBehaviour
{
    /// <summary>
    /// These events are static, so any camera node or car patch can subscribe without holding a
    /// reference to a QualityManager instance.
    /// </summary>
    public delegate void EnableBloom();
    public static event EnableBloom BloomEnable;
    public delegate void DisableBloom();
    public static event DisableBloom BloomDisable;
    public delegate void EnableEffects();
    public static event EnableEffects EffectsEnable;
    public delegate void DisableEffects();
    public static event DisableEffects EffectsDisable;
    public delegate void ChangeCarMaterialToHi();
    public static event ChangeCarMaterialToHi CarMaterialHi;
    public delegate void ChangeCarMaterialToLow();
    public static event ChangeCarMaterialToLow CarMaterialLow;

    public GameObject fps_panel;
    public GameObject ApplyButton;
    private QualityFpsHelper fps_helper;

    public UIPopupList bloom;
    public UIPopupList aa;
    public UIPopupList cam_effect;
    public UIPopupList vsync;
    public UIPopupList qmode;

    /// <summary>
    /// The popup values are logged first and then applied one setting at a time. Each Status method
    /// saves its value and then applies it.
    /// </summary>
    public void ApplySettings()
    {
        Debug.Log("bloom:" + bloom.value + " ,vsync:" + vsync.value + " ,aa:" + aa.value + " ,cam_effect:" + cam_effect.value + ",qmode:" + qmode.value);
        // The qmode value must be saved before the car events fire, because
        // QualityManagerCarPatch.apply ignores which event fired and reads "qsettings_qmode" from
        // PlayerPrefs. StatusQmode keeps this order internally.
        StatusQmode(qmode.value.ToString());
        StatusBloom(bloom.value.ToString());
        StatusVsync(vsync.value.ToString());
        StatusAA(aa.value.ToString());
        StatusCE(cam_effect.value.ToString());
    }

    /// <summary>
    /// Only renderers that exist and are active at call time are changed. Objects spawned later
    /// keep their own receiveShadows setting.
    /// </summary>
    public static void EnableShadows()
    {
        Debug.Log("EnableShadows");
        Renderer[] all_renderer = (Renderer[])FindObjectsOfType(typeof(Renderer));
		if (all_renderer.Length > 0)
		{
			foreach (Renderer r in all_renderer)
				r.receiveShadows = true;
		}
    }

    public static void DisableShadows()
    {
        Debug.Log("DisableShadows");
        Renderer[] all_renderer = (Renderer[])FindObjectsOfType(typeof(Renderer));
		if (all_renderer.Length > 0)
		{
			foreach (Renderer r in all_renderer)
				r.receiveShadows = false;
		}
    }

    /// <summary>
    /// Shadows turn on only for exactly "quality_hi". The car event is Low only for exactly
    /// "quality_normal". An unknown value such as "quality_x" therefore disables shadows but raises
    /// CarMaterialHi, and the car patch then matches neither mode and changes nothing.
    /// </summary>
    void StatusQmode(string s)
    {
        if (s.Equals("quality_hi"))
        {
            EnableShadows();
        }
        else
        {
            DisableShadows();
        }

        //written in PlayerPrefs
        Debug.Log("Qmode :" + s);
        SetPref("qsettings_qmode", s);

        if (s.Equals("quality_normal"))
        {
            CarMaterialLow(); //quality_normal
        }
        else
        {
            CarMaterialHi();
        }
    }

    /// <summary>
    /// Only the exact value "disabled" turns bloom off here. At startup, however,
    /// QualityManagerCameraNode turns bloom on only for exactly "enabled", so any other value is
    /// applied differently after a reload.
    /// </summary>
    void StatusBloom(string s)
    {
        SetPref("qsettings_bloom", s);
        if (s.Equals("disabled"))
        {
            BloomDisable();
        }
        else
        {
            BloomEnable();
        }
    }

    /// <summary>
    /// A vSyncCount of 1 waits for every vertical blank. Any value other than "enabled" sets 0,
    /// which turns vsync off.
    /// </summary>
    void StatusVsync(string s)
    {
        SetPref("qsettings_vsync", s);
        if (s.Equals("enabled"))
        {
            QualitySettings.vSyncCount = 1;
        }
        else
        {
			QualitySettings.vSyncCount = 0;
        }
    }

    /// <summary>
    /// "aa_2x" maps to 2 samples and "aa_4x" to 4. Every other value, including "disabled", maps to
    /// 0.
    /// </summary>
    void StatusAA(string s)
    {
        SetPref("qsettings_aa", s);
        if (s.Equals("aa_2x"))
        {
            QualitySettings.antiAliasing = 2;
        }
        else if (s.Equals("aa_4x"))
        {
            QualitySettings.antiAliasing = 4;
        }
        else
        {
            QualitySettings.antiAliasing = 0;
        }
    }

    /// <summary>
    /// Follows the same rule as StatusBloom. Only "disabled" raises EffectsDisable, while the
    /// startup read in the camera node requires exactly "enabled" to switch the effects on.
    /// </summary>
    void StatusCE(string s)
    {
        SetPref("qsettings_cameraeffect", s);
        if (s.Equals("disabled"))
        {
            EffectsDisable();
        }
        else
        {
            EffectsEnable();
        }
    }

    /// <summary>
    /// Reveals the apply button once any option changes. Calling it again while the button is
    /// visible does nothing.
    /// </summary>
    public void tick()
    {
        if (!ApplyButton.activeSelf)
        {
            ApplyButton.SetActive(true);
        }
    }

    /// <summary>
    /// Maps the live QualitySettings back to popup values. An antiAliasing of 8, for example, shows
    /// as "disabled". Bloom, camera effect and qmode popups are not synced here.
    /// </summary>
    void Start()
    {
        if (QualitySettings.antiAliasing == 2)
        {
            aa.value = "aa_2x";
        }
        else if (QualitySettings.antiAliasing == 4)
        {
            aa.value = "aa_4x";
        }
        else
        {
            aa.value = "disabled";
        }

        if (QualitySettings.vSyncCount == 1)
        {
            vsync.value = "enabled";
        }
        else
        {
            vsync.value = "disabled";
        }
    }

    /// <summary>
    /// Only the five known setting keys are written. Any other key is ignored without an error.
    /// </summary>
    public static void SetPref(string w, string n)
    {

        if (w.Equals("qsettings_aa") ||
            w.Equals("qsettings_bloom") ||
            w.Equals("qsettings_cameraeffect") ||
            w.Equals("qsettings_vsync") ||
            w.Equals("qsettings_qmode"))
        {
            PlayerPrefs.SetString(w, n);
        }
    }

    static List<GameObject> GetObjectsInLayer(GameObject root, int layer)
    {
        List<GameObject> ret = new List<GameObject>();
        foreach (Transform t in root.transform.GetComponentsInChildren(typeof(GameObject), true))
        {
            GameObject go = t.gameObject;
            if (go.layer == layer)
            {
                ret.Add(go);
            }
        }
        return ret;
    }
}
