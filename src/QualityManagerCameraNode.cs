/*
 * Applies bloom and tonemapping settings to the listed camera effect components. It does this both
 * from saved PlayerPrefs when enabled and from QualityManager's static events while enabled.
 * OnEnable also restores anti-aliasing and vsync into QualitySettings.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityStandardAssets.ImageEffects;

//Quality Manager - Camera Node
public class QualityManagerCameraNode : MonoBehaviour {

    /// <summary>
    /// Every listed component is switched together. An empty list makes the matching event a no-op.
    /// </summary>
    public List<UnityStandardAssets.CinematicEffects.Bloom> blooms = new List<UnityStandardAssets.CinematicEffects.Bloom>();
    public List<UnityStandardAssets.CinematicEffects.TonemappingColorGrading> effects = new List<UnityStandardAssets.CinematicEffects.TonemappingColorGrading>();

    /// <summary>
    /// The node subscribes first and then applies the saved values. Each pref defaults to
    /// "disabled" when missing.
    /// </summary>
    void OnEnable()
    {
        QualityManager.BloomEnable += BloomEnabled;
        QualityManager.BloomDisable += BloomDisabled;
        QualityManager.EffectsEnable += EffectsEnabled;
        QualityManager.EffectsDisable += EffectsDisabled;

        // On a first run with nothing saved, this sets anti-aliasing to 0, vsync to 0, and bloom
        // and effects off, overriding the project's quality level.
        if (PlayerPrefs.GetString("qsettings_aa", "disabled").Equals("aa_2x"))
        {
            QualitySettings.antiAliasing = 2;
        }
        else if (PlayerPrefs.GetString("qsettings_aa", "disabled").Equals("aa_4x"))
        {
            QualitySettings.antiAliasing = 4;
        }
        else
        {
            QualitySettings.antiAliasing = 0;
        }

        if (PlayerPrefs.GetString("qsettings_vsync", "disabled").Equals("enabled"))
        {
            QualitySettings.vSyncCount = 1;
        }
        else
        {
            QualitySettings.vSyncCount = 0;
        }

        // At startup only the exact value "enabled" switches effects on. Any other saved value
        // switches them off.
        if (PlayerPrefs.GetString("qsettings_bloom", "disabled").Equals("enabled"))
        {
            BloomEnabled();
        }
        else
        {
            BloomDisabled();
        }

        if (PlayerPrefs.GetString("qsettings_cameraeffect", "disabled").Equals("enabled"))
        {
            EffectsEnabled();
        }
        else
        {
            EffectsDisabled();
        }
    }

    /// <summary>
    /// Unsubscribing keeps QualityManager's static events from reaching a disabled or destroyed
    /// node.
    /// </summary>
    void OnDisable()
    {
        QualityManager.BloomEnable -= BloomEnabled;
        QualityManager.BloomDisable -= BloomDisabled;
        QualityManager.EffectsEnable -= EffectsEnabled;
        QualityManager.EffectsDisable -= EffectsDisabled;
    }

    /// <summary>
    /// Toggles the component's enabled flag rather than removing it, so effects can be switched
    /// back on later.
    /// </summary>
    void BloomEnabled()
    {
        foreach (UnityStandardAssets.CinematicEffects.Bloom bloom in blooms)
        {
            bloom.enabled = true;
        }
    }

    void BloomDisabled()
    {
        foreach (UnityStandardAssets.CinematicEffects.Bloom bloom in blooms)
        {
            bloom.enabled = false;
        }
    }

    void EffectsEnabled()
    {
        foreach (UnityStandardAssets.CinematicEffects.TonemappingColorGrading effect in effects)
        {
            effect.enabled = true;
        }
    }

    void EffectsDisabled()
    {
        foreach (UnityStandardAssets.CinematicEffects.TonemappingColorGrading effect in effects)
        {
            effect.enabled = false;
        }
    }
}
