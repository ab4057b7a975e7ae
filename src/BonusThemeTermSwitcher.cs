/*
 * On each enable, sets the label to a localized bonus unlock message, with every '|' replaced by a
 * comma.
 */
using System;
using UnityEngine;

public class BonusThemeTermSwitcher : MonoBehaviour
{
    public UILabel label;

    void OnEnable()
    {
        // Custom values 1 and 2 select their own keys; any other value falls back to the base key,
        // as does having custom messages off.
        if (StaticManager.use_custom_bonus_theme_message)
        {
            if (StaticManager.custom_bonus_theme_message == 1)
            {
                label.text = Localization.Get("key_bonus_unlock_term_1").Replace("|", ",");
            }
            else if (StaticManager.custom_bonus_theme_message == 2)
            {
                label.text = Localization.Get("key_bonus_unlock_term_2").Replace("|", ",");
            }
            else
            {
                label.text = Localization.Get("key_bonus_unlock_term").Replace("|", ",");
            }
            return;
        }
        label.text = Localization.Get("key_bonus_unlock_term").Replace("|", ",");
    }

    void Update()
    {
        
    }
}
