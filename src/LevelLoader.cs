/*
 * Keeps level progress in PlayerPrefs and builds level scenes from level data. Progress lives in
 * integer keys: "load_theme" and "load_level" select what to play next, and "<theme>_<level>"
 * equal to 1 marks a level unlocked. "<theme>_0" also serves as the flag that a whole theme is
 * open. The count helpers map theme ids 0–6 and 90 to totals from StaticLevelUnlockTerms.
 * LevelLoad(GameManager) stores the manager that LevelLoadFromPath later uses to mount the indoor
 * camera on a truck prop.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Xml.Serialization;
using System.IO;
using System.Xml.Schema;
using System;

public static class LevelLoader
{
    /// <summary>
    /// Holds the per-theme level lists; getLevel and isLastLevelByTheme index it without a null
    /// check, so InitLevels must run first.
    /// </summary>
    public static VO_Levels levelsContainer;
    /// <summary>
    /// Evaluated once when the class initializes; points at the folder above the application data
    /// folder.
    /// </summary>
    public static string levelsFilename = Application.dataPath + "/../LevelList_0.xml";
    public static GameManager gmanager;
    private static CarStyleManager_new cs;

    /// <summary>
    /// Returns the last zero-based level index of a theme, one less than getLevelCount; for
    /// example, a total of 20 gives 19. Ids other than 0–6 and 90 give 0.
    /// </summary>
    public static int getLevelMaxCount(int tid)
    {
        int count = 0;

		switch (tid)
		{
		case 0:
			count = StaticLevelUnlockTerms.total_count_level_0-1;
			break;
		case 1:
			count = StaticLevelUnlockTerms.total_count_level_1-1;
			break;
		case 2:
			count = StaticLevelUnlockTerms.total_count_level_2-1;
			break;
		case 3:
			count = StaticLevelUnlockTerms.total_count_level_3-1;
			break;
		case 4:
			count = StaticLevelUnlockTerms.total_count_level_4-1;
			break;
		case 5:
			count = StaticLevelUnlockTerms.total_count_level_5-1;
			break;
		case 6:
			count = StaticLevelUnlockTerms.total_count_level_6-1;
			break;
		case 90:
			count = StaticLevelUnlockTerms.total_count_level_90-1;
			break;
		default:
			count = 0;
			break;
		}

        return count;
    }

    /// <summary>
    /// Unknown theme ids give 0, which in turn makes getUnlockedLevelCount return 0 for them.
    /// </summary>
    public static int getLevelCount(int tid)
    {
        int count = 0;

		switch (tid)
		{
		case 0:
			count = StaticLevelUnlockTerms.total_count_level_0;
			break;
		case 1:
			count = StaticLevelUnlockTerms.total_count_level_1;
			break;
		case 2:
			count = StaticLevelUnlockTerms.total_count_level_2;
			break;
		case 3:
			count = StaticLevelUnlockTerms.total_count_level_3;
			break;
		case 4:
			count = StaticLevelUnlockTerms.total_count_level_4;
			break;
		case 5:
			count = StaticLevelUnlockTerms.total_count_level_5;
			break;
		case 6:
			count = StaticLevelUnlockTerms.total_count_level_6;
			break;
		case 90:
			count = StaticLevelUnlockTerms.total_count_level_90;
			break;
		default:
			count = 0;
			break;
		}


        return count;
    }

    /// <summary>
    /// Counts levels whose "&lt;tid&gt;_&lt;i&gt;" key is 1 for i from 0 to the theme total minus
    /// one; for theme 2 with 20 levels it checks "2_0" through "2_19".
    /// </summary>
    public static int getUnlockedLevelCount(int tid)
    {
        int count = 0;
        for (int i = 0; i < getLevelCount(tid); i++)
        {
            if (PlayerPrefs.GetInt(tid.ToString() + "_" + i, 0) == 1)
            {
                count++;
            }
        }
        return count;
    }

    public static void LoadLevelScene()
    {
    }

    public static string getLevel(int tid, int lid)
    {
        return (levelsContainer.GameLevelObject[tid][lid]).ToString();
    }

    public static void InitLevels()
    {

        // Repeated calls keep the existing container.
        if (levelsContainer == null)
        {
            levelsContainer = new VO_Levels();
        }


    }

    /// <summary>
    /// Uses up one stored skip: "sright" goes down by one while positive, and a value of zero or
    /// below is written back as 0. The cloud sync runs in both cases when a CloudManager instance
    /// exists.
    /// </summary>
    public static void DecreaseSkip()
    {
        int skipRight = PlayerPrefs.GetInt("sright", 0);
        if (skipRight > 0)
        {
            skipRight--;
            PlayerPrefs.SetInt("sright", skipRight);
        }
        else
        {
            PlayerPrefs.SetInt("sright", 0);
        }
        if (CloudManager.Instance != null)
        {
            CloudManager.Instance.SyncSkipRights(false);
        }
        Debug.Log("DecreaseSkip:"+PlayerPrefs.GetInt("sright", 0));
    }

    /// <summary>
    /// Resets the exit flag and keeps the manager for the truck camera setup in LevelLoadFromPath.
    /// It then loads either the tester file under persistentDataPath or the stored theme and level,
    /// which default to 0.
    /// </summary>
    public static void LevelLoad(GameManager _gm)
    {
        StaticManager.exit_close_button = false;

        gmanager = _gm;

        //Level tester
        if (StaticManager.levelTesterMode)
        {
            Debug.Log("LOGLA level load : " + Application.persistentDataPath + "/" + StaticManager.leveltestname);
            LevelLoadFromPath(Application.persistentDataPath + "/" + StaticManager.leveltestname);
        }
        else
        {
            LevelLoad(PlayerPrefs.GetInt("load_theme"), PlayerPrefs.GetInt("load_level"));
        }
    }

    public static void LevelLoad()
    {
        LevelLoad(PlayerPrefs.GetInt("load_theme"), PlayerPrefs.GetInt("load_level"));
    }

	/// <summary>
	/// Theme 90 counts as finished from stored level 19 upward, whatever t is. Otherwise the result
	/// is true only when the stored theme equals t and the stored level is the last in its list:
	/// with 20 levels, level 19 gives 20 &gt;= 20.
	/// </summary>
	public static bool isLastLevelByTheme(int t)
	{

		int _tid = PlayerPrefs.GetInt("load_theme");
		int _lid = PlayerPrefs.GetInt("load_level");

		if (_tid == 90) {
			if (_lid >= 19) {
				return true;
			}
		}
		if (_tid == t) {
			if((_lid + 1) >= levelsContainer.GameLevelObject[t].Count)
			{
				return true;
			}
		}
		return false;
	}
    public static bool isLastLevel()
    {
        Debug.Log("isLastLevel");
        int _lid = PlayerPrefs.GetInt("load_level");
        int _tid = PlayerPrefs.GetInt("load_theme");

        // Only the theme named by StaticLevelUnlockTerms.lastTheme can report a last level; a
        // missing container gives false instead of throwing.
        if (StaticLevelUnlockTerms.lastTheme == _tid)
        {
            if (levelsContainer != null)
            {
                if (_lid + 1 >= levelsContainer.GameLevelObject[_tid].Count)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }


        }
        else
        {
            return false;
        }

    }

    public static void unlockTheme(int t)
    {
        // Setting the first level's key is what the other methods read as the theme being open.
        PlayerPrefs.SetInt(t.ToString() + "_0", 1);
    }

    public static void DoCheckUnlockTheme(int tt)
    {
        Debug.Log("Unlock theme seq");
        // Checks theme tt+1 against the progress in theme tt. With an unlock limit of 10 and 12
        // levels unlocked in theme 1, key "2_0" is set. A theme that is already open is left
        // alone.
        int taimedTheme = tt + 1;
        if (PlayerPrefs.GetInt(taimedTheme.ToString() + "_0", 0) == 0)
        {
            int unlockLimit = StaticLevelUnlockTerms.getUnlockLimitTheme(taimedTheme);
            if (getUnlockedLevelCount(tt) >= unlockLimit)
            {
                unlockTheme(taimedTheme);
            }
            else
            {
                Debug.Log("Tema acilmadi");
            }
        }
    }

    /// <summary>
    /// Returns 0 for text that is not an integer, so a malformed scene-name part reads as theme or
    /// level 0.
    /// </summary>
    private static int ConvertStringToInt(string intString)
    {
        int value = 0;
        if (!int.TryParse(intString, out value))
        {
            return 0;
        }
        return value;
    }

    /// <summary>
    /// Expects the active scene name to be "&lt;theme&gt;_&lt;level&gt;", so "3_7" gives theme 3,
    /// level 7; a name without '_' leaves sceneParts[1] out of range.
    /// </summary>
    public static void LoadNextLevel()
    {
        Debug.Log("tid:" + PlayerPrefs.GetInt("load_theme", 0) + " : lid:" + PlayerPrefs.GetInt("load_level", 0));
        string[] sceneParts = SceneManager.GetActiveScene().name.Split('_');
        int current_theme_id = ConvertStringToInt(sceneParts[0]);
        int current_level_id = ConvertStringToInt(sceneParts[1]);
        int maxLevel = getLevelMaxCount(current_theme_id);

        // At or past the theme's last index, play moves to level 0 of the next theme and opens it
        // if needed. If StaticLevelUnlockTerms reports no next theme, open_theme_window is set and
        // the "anamenu" scene loads asynchronously.
        if (current_level_id >= maxLevel)
        {
            if (StaticLevelUnlockTerms.isNextThemeAvaliable(current_theme_id))
            {
                int next_theme = current_theme_id + 1;
                if (PlayerPrefs.GetInt(next_theme.ToString() + "_0", 0) == 0)
                {
                    PlayerPrefs.SetInt(next_theme + "_0", 1);
                    Print(next_theme + "_0 Unlocked !");
                    PlayerPrefs.SetInt("load_theme", next_theme);
                    PlayerPrefs.SetInt("load_level", 0);
                }
                else
                {
                    PlayerPrefs.SetInt("load_theme", next_theme);
                    PlayerPrefs.SetInt("load_level", 0);
                }
            }
            else
            {
                Print("All themes completed !");
                PlayerPrefs.SetInt("open_theme_window", 1);
                Application.LoadLevelAsync("anamenu");
            }
        }
        else
        {
            // Example: scene "2_4" in a 20-level theme gives next_level 5. Key "2_5" is set if it
            // was not, and last_played_level rises to 5 only if it was lower. That key is shared
            // by all themes.
            int next_level = current_level_id + 1;
            PlayerPrefs.SetInt("load_level", next_level);
            if (PlayerPrefs.GetInt(current_theme_id + "_" + next_level, 0) == 0)
            {
                PlayerPrefs.SetInt(current_theme_id + "_" + next_level, 1);
                int last_played = PlayerPrefs.GetInt("last_played_level", 0);
                if (next_level > last_played)
                {
                    PlayerPrefs.SetInt("last_played_level", next_level);
                }
                Print("level Unlocked :" + current_theme_id + "_" + next_level);
            }
            PlayerPrefs.SetInt("load_theme", current_theme_id);
            PlayerPrefs.SetInt("load_level", next_level);
            // The theme unlock test and cloud sync run on every advance within a theme, even when
            // the level was already unlocked.
            StaticLevelUnlockTerms.TestAndUnlockTheme(current_theme_id, next_level);
            if (CloudManager.Instance != null)
            {
                CloudManager.Instance.SyncLevels(current_theme_id, true);
            }
        }

        // Read back only for the log line.
        int tid = PlayerPrefs.GetInt("load_theme", 0);
        int lid = PlayerPrefs.GetInt("load_level", 0);
        Print("opening tid:" + tid + "_" + lid);
    }

    private static void Print(string s)
    {
        Debug.Log(s);
    }

    /// <summary>
    /// Advances in two steps: first from the scene name, without touching load_theme, then from the
    /// values now stored in PlayerPrefs. The second step moves to the next theme only when that
    /// theme's first level is already unlocked.
    /// </summary>
    public static void old_LoadNextLevel()
    {
        Debug.Log("tid:" + PlayerPrefs.GetInt("load_theme", 0) + " : lid:" + PlayerPrefs.GetInt("load_level", 0));
        Debug.Log(SceneManager.GetActiveScene().name);
        string[] sceneParts = SceneManager.GetActiveScene().name.Split('_');
        int current_theme_id = ConvertStringToInt(sceneParts[0]);
        int current_level_id = ConvertStringToInt(sceneParts[1]);
        Debug.Log("current_theme_id:" + current_theme_id);
        Debug.Log("current_level_id:" + current_level_id);
        int maxLevel = getLevelMaxCount(current_theme_id);

        if (current_level_id < maxLevel)
        {
            int next_level = current_level_id + 1;
            PlayerPrefs.SetInt("load_level", next_level);
            PlayerPrefs.SetInt(current_theme_id + "_" + next_level, 1);
            int last_played = PlayerPrefs.GetInt("last_played_level", 0);
            if (next_level > last_played)
            {
                PlayerPrefs.SetInt("last_played_level", next_level);
            }
            if (CloudManager.Instance != null)
            {
                CloudManager.Instance.SyncLevels(current_theme_id, true);
            }
        }

        int lid = PlayerPrefs.GetInt("load_level", 0);
        int tid = PlayerPrefs.GetInt("load_theme", 0);
        // Unlock checks run only for themes 0 to 6, so theme 90 never opens a following theme
        // here.
        if (tid >= 0 && tid <= 6)
        {
            DoCheckUnlockTheme(tid);
        }

        int total_level = getLevelCount(tid) - 1;
        Debug.LogWarning("total_level:" + total_level);
        Debug.LogWarning("current level :" + lid);

        if (lid < total_level)
        {
            int next_level = lid + 1;
            PlayerPrefs.SetInt("load_level", lid + 1);
            PlayerPrefs.SetInt(tid + "_" + next_level, 1);
            int last_played = PlayerPrefs.GetInt("last_played_level", 0);
            if (next_level > last_played)
            {
                PlayerPrefs.SetInt("last_played_level", next_level);
            }
            if (CloudManager.Instance != null)
            {
                CloudManager.Instance.SyncLevels(tid, true);
            }
        }
        else if (StaticLevelUnlockTerms.isNextThemeAvaliable(tid))
        {
            int next_theme = tid + 1;
            if (PlayerPrefs.GetInt(next_theme + "_0", 0) == 1)
            {
                PlayerPrefs.SetInt("load_level", 0);
                PlayerPrefs.SetInt("load_theme", next_theme);
                if (CloudManager.Instance != null)
                {
                    CloudManager.Instance.SyncLevels(next_theme, true);
                }
            }
        }
    }

    /// <summary>
    /// Builds the level inside an inactive "Scene_Contents" root at the origin and activates it
    /// once all props and lightmaps are set. Each prop is loaded from Resources by its stored name
    /// and placed with its stored position, rotation and scale.
    /// </summary>
    public static void LevelLoadFromPath(string levelpath)
    {
        GameObject sceneContents = new GameObject();
        sceneContents.transform.position = new Vector3(0, 0, 0);
        sceneContents.name = "Scene_Contents";
        sceneContents.isStatic = true;
        sceneContents.SetActive(false);

        // The level is read from the file at levelpath.
        LevelItem cLevel = LevelItem.LoadFromText(System.IO.File.ReadAllText(levelpath));

        int scount = cLevel.lightmapFar.Count;
        int ncount = cLevel.lightmapNear.Count;
        bool istruck = false;



        // Stays null when the level has no truck prop.
        GameObject puttruck = null;

        foreach (LevelProp g in cLevel.levelProps)
        {
            GameObject go = (GameObject)GameObject.Instantiate(Resources.Load(g.name, typeof(GameObject)), new Vector3(g.p_x, g.p_y, g.p_z), Quaternion.identity);
            go.isStatic = true;
            go.transform.parent = sceneContents.transform;
            go.transform.position = new Vector3(g.p_x, g.p_y, g.p_z);

            // The root sits at the origin with no rotation, so this local rotation equals the
            // world rotation.
            go.transform.localRotation = Quaternion.Euler(g.r_x, g.r_y, g.r_z);
            // Bonus trucks are tested first because their names also begin with "game_truck".
            // Example: a stored scale of 2 stays 2 for a bonus truck and becomes 1.9 for other
            // trucks.
            if (go.transform.name.StartsWith("game_truck_bonus"))
            {
                go.transform.localScale = new Vector3(g.s_x * 1f, g.s_y * 1f, g.s_z * 1f);
            }
            else if (go.transform.name.StartsWith("game_truck"))
            {
                go.transform.localScale = new Vector3(g.s_x * 0.95f, g.s_y * 0.95f, g.s_z * 0.95f);
            }
            else
            {
                go.transform.localScale = new Vector3(g.s_x, g.s_y, g.s_z);

            }

            if (go.transform.name.StartsWith("game_truck"))
            {

                puttruck = go;

                // Runs only after LevelLoad(GameManager) has stored a manager; the indoor camera
                // is parented to the truck and given fixed local values.
                if (gmanager != null)
                {


                    gmanager.indoor_camera.transform.parent = puttruck.transform;
                    gmanager.indoor_camera.transform.localPosition = new Vector3(-0.16f, 2.42f, 1.01f);
                    gmanager.indoor_camera.transform.eulerAngles = new Vector3(28.45142f, 0.03570557f, 0.07495117f);
                    gmanager.indoor_camera.transform.localScale = new Vector3(1.818181f, 1.818182f, 1.818182f);
                    gmanager.indoor_camera.transform.parent = puttruck.transform;
                }



                istruck = true;
            }
            else if (!g.name.Contains("platform"))
            {
                // Props that are neither trucks nor platforms take their lightmap index and
                // scale/offset from the level data, so they must have a Renderer.
                go.transform.GetComponent<Renderer>().lightmapScaleOffset = new Vector4(g.lmo_x, g.lmo_y, g.lmo_z, g.lmo_w);
                go.transform.GetComponent<Renderer>().lightmapIndex = g.lmi;


            }



            // Restores the stored name in place of the instantiated clone name before the prop's
            // customisations are applied.
            go.transform.name = g.name;
            g.applyCustomisations(go.transform);
        }


        // The lightmap array is as long as the longer name list; for 3 far and 0 near names it
        // holds 3 entries with only color textures set. When both lists are non-empty they must
        // have the same length, or the shorter one is indexed past its end.
        int farNear_makx = 0;
        if (scount > ncount)
        {
            farNear_makx = scount;
        }
        else
        {
            farNear_makx = ncount;
        }
        LightmapData[] lightMaps = new LightmapData[farNear_makx];
        for (int i = 0; i < farNear_makx; i++)
        {
            LightmapData currentLightMapData = new LightmapData();
            if (cLevel.lightmapNear.Count > 0)
            {
                // Textures load from Resources under "lms/<lightmapKey>/<name>"; near names fill
                // lightmapDir and far names fill lightmapColor.
                currentLightMapData.lightmapDir = Resources.Load("lms/" + cLevel.lightmapKey + "/" + cLevel.lightmapNear[i], typeof(Texture2D)) as Texture2D;
            }
            if (cLevel.lightmapFar.Count > 0)
            {
                currentLightMapData.lightmapColor = Resources.Load("lms/" + cLevel.lightmapKey + "/" + cLevel.lightmapFar[i], typeof(Texture2D)) as Texture2D;
            }
            lightMaps[i] = currentLightMapData;
        }
        LightmapSettings.lightmaps = lightMaps;

        // Light probes are assigned only when the level lists a lightmap; otherwise the current
        // probes stay in place.
        if (cLevel.lightmapFar.Count > 0 || cLevel.lightmapNear.Count > 0)
        {
            LightmapSettings.lightProbes = Resources.Load("lms/" + cLevel.lightmapKey + "/LightProbes.asset", typeof(LightProbes)) as LightProbes;
        }

        sceneContents.SetActive(true);


    }

    /// <summary>
    /// Raises "game_max_level" to level + 1 when that is higher: level 4 with a stored 3 writes 5.
    /// It then creates the "Scene_Contents" root at the origin and leaves it inactive.
    /// </summary>
    public static void LevelLoad(int theme, int level)
    {
        int mc = PlayerPrefs.GetInt("game_max_level", 0);
        if ((level + 1) > mc)
        {
            mc = level + 1;
        }
        PlayerPrefs.SetInt("game_max_level", mc);

        GameObject sceneContents = new GameObject()
        {
            transform =
            {
                position = new Vector3(0,0,0)
            },
            name = "Scene_Contents",
            isStatic = true
        };
        sceneContents.SetActive(false);
    }

    public static void LevelLoad_old(string stheme, string slevel)
    {

    }

}
