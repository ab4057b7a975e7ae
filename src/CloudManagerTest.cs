/*
 * Gives a debug panel for one theme, chosen by tid, that steps its unlocked-level index up or down
 * and copies it to or from the store key "theme_" + tid. getLastLevel and setLevel follow the same
 * flag layout and rules as the ones in CloudManager. ekle and eksilt rewrite the flags and refresh
 * the UILabel in current, and set and get only touch the in-memory store without syncing.
 */
using UnityEngine;


using VoxelBusters.NativePlugins;
using VoxelBusters.Utility;
using System;
public class CloudManagerTest : MonoBehaviour
{
    int getLastLevel (int theme)
    {
        int t = 0;
        if(theme == 0)
        {
            t = StaticLevelUnlockTerms.total_count_level_0;
        }
        if(theme == 1)
        {
            t = StaticLevelUnlockTerms.total_count_level_1;
        }
        if(theme == 2)
        {
            t = StaticLevelUnlockTerms.total_count_level_2;
        }
        if(theme == 3)
        {
            t = StaticLevelUnlockTerms.total_count_level_3;
        }
        if(theme == 4)
        {
            t = StaticLevelUnlockTerms.total_count_level_4;
        }
        if(theme == 5)
        {
            t = StaticLevelUnlockTerms.total_count_level_5;
        }
        if(theme == 6)
        {
            t = StaticLevelUnlockTerms.total_count_level_6;
        }
           if(theme == 90)
        {
            t = StaticLevelUnlockTerms.total_count_level_90;
        }
        
        int last_unlocked = 0;
        for (int i = 0; i < t; i++)
        {
			if(PlayerPrefs.GetInt(theme + "_" + i, 0) != 1)
            {
                break;
            }
            else
            {
                last_unlocked = i;
            }

        }
        
        return last_unlocked;
    }

    public UILabel current;
    public int tid;
    /// <summary>
    /// Unlocks one more level. Example: last index 2 becomes 3, so setLevel marks flags 0–3 as 1
    /// and the rest as 0. The label is then refreshed from the re-read index.
    /// </summary>
    public void ekle ()
    {
        int ls = getLastLevel(tid);
        Debug.Log(string.Format("current theme:{0:d} last: {1:d}",tid,ls));
        ls++;
        setLevel(tid,ls);

        ls = getLastLevel(tid);
        current.text = ls.ToString();
        Debug.Log(string.Format("after theme:{0:d} last: {1:d}",tid,ls));


    }

    /// <summary>
    /// Locks the highest unlocked level. It returns before any change when the index would drop
    /// below 0. Because getLastLevel reports 0 both with and without level 0 unlocked, level 0
    /// itself stays as it is. The label is written before setLevel and not re-read.
    /// </summary>
    public void eksilt ()
    {
        int ls = getLastLevel(tid);
        Debug.Log(string.Format("current theme:{0:d} last: {1:d}",tid,ls));
        ls--;
        if(ls < 0)
        {
            return;
        }

        current.text = ls.ToString();
        setLevel(tid,ls);

        ls = getLastLevel(tid);
        Debug.Log(string.Format("after theme:{0:d} last: {1:d}",tid,ls));

    }

    /// <summary>
    /// Writes only the in-memory store value. No Synchronise call is made, so it is not sent
    /// anywhere.
    /// </summary>
    public void set ()
    {
                int ls = getLastLevel(tid);
                    Debug.Log("set "+tid.ToString()+"  "+ls.ToString());
                   NPBinding.CloudServices.SetLong("theme_"+tid,(long) ls);
    }

    /// <summary>
    /// Rewrites the theme's flags from the store value; this can lock levels that are unlocked
    /// locally.
    /// </summary>
    public void get ()
    {
        Debug.Log("get "+tid.ToString()+"  "+NPBinding.CloudServices.GetLong("theme_"+tid.ToString()));
        setLevel(tid,DoubleToInt(NPBinding.CloudServices.GetLong("theme_"+tid.ToString())));
    }

    /// <summary>
    /// Shows the starting index so the label is correct before the first button press.
    /// </summary>
    void Start()
    {
     int ls = getLastLevel(tid);
        current.text = ls.ToString();
    }

    void Update()
    {
        
    }
    void setLevel (int theme,int _unlock)
     {
        int t = 0;
        if(theme == 0)
        {
            t = StaticLevelUnlockTerms.total_count_level_0;
        }
        if(theme == 1)
        {
            t = StaticLevelUnlockTerms.total_count_level_1;
        }
        if(theme == 2)
        {
            t = StaticLevelUnlockTerms.total_count_level_2;
        }
        if(theme == 3)
        {
            t = StaticLevelUnlockTerms.total_count_level_3;
        }
        if(theme == 4)
        {
            t = StaticLevelUnlockTerms.total_count_level_4;
        }
        if(theme == 5)
        {
            t = StaticLevelUnlockTerms.total_count_level_5;
        }
        if(theme == 6)
        {
            t = StaticLevelUnlockTerms.total_count_level_6;
        }
        if(theme == 90)
        {
            t = StaticLevelUnlockTerms.total_count_level_90;
        }
        for (int i = 0; i < t; i++)
        {
            if(i <= _unlock)
            {
                PlayerPrefs.SetInt(theme + "_" + i, 1);
            }
            else
            {
                PlayerPrefs.SetInt(theme + "_" + i, 0);
            }
        }
     }
     /// <summary>
     /// Convert.ToInt32(long) throws OverflowException when the stored value is outside the int
     /// range.
     /// </summary>
     int DoubleToInt (long d)
     {
          return Convert.ToInt32(d);
     }
}
