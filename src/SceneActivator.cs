/*
 * Builds a level's props at runtime from a LevelItem and, in editor mode, captures the current
 * props back into one. Awake registers the Instance and spawns the Scene_Managers prefab. Unless a
 * Scene_Contents object already exists, Awake then calls LoadLevel. LoadLevel, LoadLevelFromXML
 * and LevelLoad follow one pattern: make an empty static root named Scene_Contents at the origin,
 * instantiate each prop's prefab by its Resources name under it, set its transform and lightmap
 * data, and pass parameterised props to applyCustomObjectProperties. LevelSave walks that root's
 * children the other way and stores the result in a SceneContainer, which LoadLevel and LevelLoad
 * read back.
 */
using UnityEngine;
using System;

public class SceneActivator : MonoBehaviour {


    /// <summary>
    /// Set in Awake, so the last SceneActivator to wake is the one held here; LevelSave(true)
    /// reaches its GameObject through it.
    /// </summary>
    public static   SceneActivator Instance;  // Get Access over this Object

    void Awake()
    {
        SceneActivator.Instance = this;// Assign the Script for Accssing it over Scene
        Debug.LogWarning("Awaked Scene activator");
        // Instantiate names the clone with a "(Clone)" suffix, so the next line gives it the plain
        // prefab name. If Resources has no such prefab, this line throws and Awake stops before
        // LoadLevel.
        Transform tr = ((GameObject)Instantiate(Resources.Load("Scene_Managers"))).transform;
        tr.name = "Scene_Managers";
        
        // A scene that already holds a Scene_Contents object keeps it, and nothing is loaded.
        if (GameObject.Find("Scene_Contents") == null)
        {
            LoadLevel();
        }

    }
    public string getLevelFileFromResources()
    {
        string[] lvl_data = Application.loadedLevelName.Split('_');
        
        if (lvl_data.Length == 2)
        {
            return "levels/" + lvl_data[0] + "/" + lvl_data[1];
        }
        else
            return "";
        
    }
    public string getLevelFile()
    {
       
        // Same split as getLevelFileFromResources, but it builds a file path under
        // Application.dataPath with the .bytes extension: "city_4" gives dataPath +
        // "/Resources/levels/city/4.bytes".
        string[] lvl_data = Application.loadedLevelName.Split('_');

        if (lvl_data.Length == 2)
        {
            return Application.dataPath + "/Resources/levels/" + lvl_data[0] + "/" + lvl_data[1] + ".bytes";
        }
        else
            return "";
        
    }

    public void LoadLevel()
    {
        // The root sits at the origin with no rotation, so each prop's local rotation equals its
        // world rotation. Each call makes a new root and leaves any existing one in place.
        GameObject gobj = new GameObject();
        gobj.transform.position = new Vector3(0.0f, 0.0f, 0.0f );
        gobj.name = "Scene_Contents";
        gobj.isStatic = true;
        gobj.SetActive(true);
        Debug.LogWarning("Loaded:" + getLevelFileFromResources());
        bool show_shadows = false;
        // Shadows are on only for "quality_hi", which is also the fallback when no setting is
        // saved.
        if(  PlayerPrefs.GetString("qsettings_qmode","quality_hi").Equals("quality_hi") )
        {
            show_shadows = true;
		}
        

		// Needs a SceneContainer on this GameObject. Without one, or with null levelData, this
		// throws before any prop is made.
		LevelItem level = transform.GetComponent<SceneContainer>().levelData;

		
            foreach (LevelProp prop in level.levelProps)
            {

                try
                {
                    bool apply_custom_lightmap_settings = true;
                    // Each prop name must be a Resources path to a prefab. A missing one makes
                    // Instantiate throw, and the handler below skips that prop.
                    GameObject go = Instantiate(Resources.Load(prop.name, typeof(GameObject)), new Vector3(prop.p_x, prop.p_y, prop.p_z), Quaternion.identity) as GameObject;
                    go.isStatic = true;
                    go.transform.parent = gobj.transform;
                    go.transform.localRotation = Quaternion.Euler(prop.r_x, prop.r_y, prop.r_z);
                   
                    // Cars and trucks always get unit scale, whatever the level stored. The write
                    // goes into the LevelProp object inside levelData, so the stored scale in the
                    // SceneContainer changes too.
                    if (prop.name.StartsWith("game_truck") || prop.name.StartsWith("game_car"))
                    {
                        prop.s_x = 1.0f;
                        prop.s_y = 1.0f;
                        prop.s_z = 1.0f;
                        apply_custom_lightmap_settings = false;
                    }
                    if (prop.name.StartsWith("game_prop_24_baba"))
                    {
                        // Only names with this prefix are lowered by 0.02 units; every other prop
                        // sits exactly at its stored position.
                        go.transform.position = new Vector3(prop.p_x, prop.p_y-0.02f, prop.p_z); //fix for floating havuz duba
                    }
                    else
                        go.transform.position = new Vector3(prop.p_x, prop.p_y, prop.p_z);

                    go.transform.localScale = new Vector3(prop.s_x, prop.s_y, prop.s_z);

                    if (prop.name.StartsWith("game_truck") || prop.name.StartsWith("game_car"))
                    {
                        
                        apply_custom_lightmap_settings = false;
                    }

                    if (prop.name.EndsWith("_nr"))
                        apply_custom_lightmap_settings = false;

                    if (prop.name.Contains("has_parameter"))
                        apply_custom_lightmap_settings = false;

                    // Still true only for names with no car or truck prefix, no "_nr" suffix and
                    // no "has_parameter" anywhere. The stored lightmap scale/offset and index go
                    // onto the root Renderer only. A prefab with no Renderer throws here, and the
                    // catch skips the rest of the prop, which stays under the root with its clone
                    // name.
                    if (apply_custom_lightmap_settings)
                    {
                        go.transform.GetComponent<Renderer>().lightmapScaleOffset = new Vector4(prop.lmo_x, prop.lmo_y, prop.lmo_z, prop.lmo_w);
                        go.transform.GetComponent<Renderer>().lightmapIndex = prop.lmi;
                        go.transform.GetComponent<Renderer>().receiveShadows = show_shadows;

                    }

                    // This must come before applyCustomObjectProperties, which matches on the
                    // transform's name. With the clone name still in place, no parameter block
                    // would match.
                    go.transform.name = prop.name;


                    // Every prop whose name does not start with "game_truck" has casting and
                    // receiving turned off on all its MeshRenderers, its own included. In this
                    // loader only trucks keep their prefab shadow settings.
                    if (!prop.name.StartsWith("game_truck"))
                    {
                        MeshRenderer[] m = go.transform.GetComponentsInChildren<MeshRenderer>();
                        foreach (MeshRenderer mr in m)
                        {
                            mr.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
                            mr.receiveShadows = false;
                        }
                    }
                    // EndsWith here, unlike the Contains test above: a name with "has_parameter"
                    // in the middle loses its lightmap data but gets no parameters.
                    if (prop.name.EndsWith("has_parameter"))
                    {
                        applyCustomObjectProperties(go, prop);
                    }

                 
                }
                catch (System.Exception e)
                {
                    // A failing prop is logged with the level number and skipped, and the loop
                    // goes on with the next one.
                    Debug.Log(e.Message.ToString());
                    Debug.Log("level file:" + level.levelNumber.ToString() + "error");
                    continue;
                }
        }
	}



	/// <summary>
	/// Same per-prop steps as LoadLevel, but the props come from a text asset parsed by
	/// LevelItem.LoadFromText, and no renderer's shadow settings are touched.
	/// </summary>
	public void LoadLevelFromXML()
	{
		GameObject gobj = new GameObject();
		gobj.transform.position = new Vector3(0.0f, 0.0f, 0.0f);
		gobj.name = "Scene_Contents";
		gobj.isStatic = true;
		gobj.SetActive(true);
        Debug.LogError(getLevelFileFromResources());
		// Resources.Load returns null when no text asset is at that path, and reading .text then
		// throws outside any try, after the empty root already exists.
		LevelItem level = LevelItem.LoadFromText(Resources.Load<TextAsset>(getLevelFileFromResources()).text );

			foreach (LevelProp prop in level.levelProps)
			{

				try
				{
					bool apply_custom_lightmap_settings = true;
					GameObject go = Instantiate(Resources.Load(prop.name, typeof(GameObject)), new Vector3(prop.p_x, prop.p_y, prop.p_z), Quaternion.identity) as GameObject;
					go.isStatic = true;
					go.transform.parent = gobj.transform;
					go.transform.localRotation = Quaternion.Euler(prop.r_x, prop.r_y, prop.r_z);
					
					if (prop.name.StartsWith("game_truck") || prop.name.StartsWith("game_car"))
					{
						prop.s_x = 1.0f;
						prop.s_y = 1.0f;
						prop.s_z = 1.0f;
						apply_custom_lightmap_settings = false;
					}
					if (prop.name.StartsWith("game_prop_24_baba"))
					{
						go.transform.position = new Vector3(prop.p_x, prop.p_y-0.02f, prop.p_z); //fix for floating havuz duba
					}
					else
						go.transform.position = new Vector3(prop.p_x, prop.p_y, prop.p_z);

					go.transform.localScale = new Vector3(prop.s_x, prop.s_y, prop.s_z);

					if (prop.name.StartsWith("game_truck") || prop.name.StartsWith("game_car"))
					{
						
						apply_custom_lightmap_settings = false;
					}

					if (prop.name.EndsWith("_nr"))
						apply_custom_lightmap_settings = false;

                if (prop.name.Contains("has_parameter"))
                    apply_custom_lightmap_settings = false;

                
					if (apply_custom_lightmap_settings)
					{
						go.transform.GetComponent<Renderer>().lightmapScaleOffset = new Vector4(prop.lmo_x, prop.lmo_y, prop.lmo_z, prop.lmo_w);
						go.transform.GetComponent<Renderer>().lightmapIndex = prop.lmi;

					}

				go.transform.name = prop.name;

                if (prop.name.EndsWith("has_parameter"))
                {
                    applyCustomObjectProperties(go, prop);
                }

            }
				catch (System.Exception e)
				{
					Debug.Log(e.Message.ToString());
					Debug.Log("level file:" + level.levelNumber.ToString() + "error");
					continue;
				}
	}


		
	}


    /// <summary>
    /// Copies a prop's stored start and timing fields onto the controller component of the prefab
    /// with exactly this name; a name with no block is left unchanged. The caller must set the
    /// transform name first. If the prefab lacks the expected component, GetComponent returns null
    /// and the first assignment throws, which the caller's catch turns into a skipped prop.
    /// </summary>
    private static void applyCustomObjectProperties(GameObject ob, LevelProp l)
    {
        string prop_n = ob.transform.name;

        if (prop_n.Equals("game_prop_31_oto_kapi_has_parameter"))  //oto kapı
        {
            Platform_5_Controller c = ob.transform.GetComponent<Platform_5_Controller>();
            c.start_type = l.start_type;
            c.time_animation_total = l.time_animation_total;
            c.time_seqs_first_activation = l.time_seqs_first_activation;
            c.time_seq_wait = l.time_seq_wait;

        }

        if (prop_n.Equals("game_prop_platform_3_has_parameter"))  //platform 3
        {
            
            Platform_3_Controller c = ob.transform.GetComponent<Platform_3_Controller>();
            c.time_animation_total = l.time_animation_total;
            c.time_seqs_first_activation = l.time_seqs_first_activation;
            c.start_type = l.start_type;
        }

        // The blocks copy different subsets of fields; this one sets only the two time values and
        // leaves start_type and time_seq_wait at the prefab's own values.
        if (prop_n.Equals("game_prop_platform_4_has_parameter"))  //platform 4
        {

            Platform_4_Controller c = ob.transform.GetComponent<Platform_4_Controller>();
            c.time_animation_total = l.time_animation_total;
            c.time_seqs_first_activation = l.time_seqs_first_activation;
        }

        if (prop_n.Equals("game_prop_platform_2_has_parameter"))  //platform 2
        {

            Platform_2_Controller c = ob.transform.GetComponent<Platform_2_Controller>();
            c.start_type = l.start_type;
            c.type = l.type;
            c.time_animation_total = l.time_animation_total;
            c.time_seqs_first_activation= l.time_seqs_first_activation;
            c.time_seq_wait = l.time_seq_wait;
        }

        if (prop_n.Equals("game_prop_platform_1_has_parameter"))  //platform 1
        {

            Platform_1_Controller c = ob.transform.GetComponent<Platform_1_Controller>();
            c.time_animation_total = l.time_animation_total;
            c.time_seqs_first_activation = l.time_seqs_first_activation;
            c.time_seq_wait = l.time_seq_wait;
        }

        if (prop_n.Equals("game_prop_57_kalkan_bariyer_tek_has_parameter"))  //etrafı kapatan kutu
        {
            Prop_kalkan_kutu c = ob.transform.GetComponent<Prop_kalkan_kutu>();
            c.time_animation_total = l.time_animation_total;
            c.time_seqs_first_activation = l.time_seqs_first_activation;
            c.time_seq_wait = l.time_seq_wait;

        }
        if (prop_n.Equals("game_prop_57_kalkan_bariyer_uzun_has_parameter"))  //üzerini kapatan bariyer
        {
            Prop_kalkan_bariyer c = ob.transform.GetComponent<Prop_kalkan_bariyer>();
            c.time_animation_total = l.time_animation_total;
            c.time_seqs_first_activation = l.time_seqs_first_activation;
            c.time_seq_wait = l.time_seq_wait;

        }
        if (prop_n.Equals("game_prop_22_duba_isildak_has_parameter"))  //deniz duba ışık
        {
            isikli_duba c = ob.transform.GetComponent<isikli_duba>();
            c.time_animation_total = l.time_animation_total;
            c.start_type = l.start_type;
            c.time_seqs_first_activation = l.time_seqs_first_activation;
            c.time_seq_wait = l.time_seq_wait;

        }
        // Shares the isikli_duba component with the block above and copies the same four fields.
        if (prop_n.Equals("game_prop_22_duba_isildak_2_has_parameter"))  //havuz duba ışık
        {
            isikli_duba c = ob.transform.GetComponent<isikli_duba>();
            c.time_animation_total = l.time_animation_total;
            c.start_type = l.start_type;
            c.time_seqs_first_activation = l.time_seqs_first_activation;
            c.time_seq_wait = l.time_seq_wait;

        }
        
    }








    //editor mode


    
    public bool LevelSaveToVar2()
	{
		// Captures the props into a newly added SceneContainer, then always returns true.
		Debug.Log("LevelSaveToVar");
        LevelSave(true);
		return true;
	}
	
	public bool LevelSaveToVar()
	{
		// Captures into the SceneContainer already on this object, then always returns true;
		// LevelSave throws if there is none.
		Debug.Log("LevelSaveToVar");
		LevelSave(false);
		return true;
	}

    public void LevelSave(bool newobj = false)
    {

        // Needs an existing Scene_Contents root; if Find returns null, reading childCount below
        // throws.
        GameObject gobj = GameObject.Find("Scene_Contents");
        LevelItem level = new LevelItem();

		// last level number
		int lastLevel = 0;
		// levelNumber always ends up "1", Name and recomended_cam are empty, and nightMode is off.
		lastLevel++;

		level.levelNumber = lastLevel.ToString();
		level.Name = "";
		level.nightMode = false;
		level.recomended_cam = "";


		// data now
		int child_num = gobj.transform.childCount;
		// Only direct children become props, in sibling order, and setProp fills each LevelProp
		// from the child's Transform.
		for (int i = 0; i < child_num; i++)
		{
			Transform t = gobj.transform.GetChild(i).transform;

			LevelProp p = new LevelProp();
			p.setProp(t);
			level.levelProps.Add(p);
		}
		
		Debug.Log("Level Save done !");

        if (newobj == true)
        {
            // AddComponent puts a further SceneContainer on the Instance's GameObject on every
            // call, even when one already exists.
            SceneActivator.Instance.gameObject.AddComponent<SceneContainer>().levelData = level; // Assign To Script
        }
        else
        { 
            this.transform.GetComponent<SceneContainer>().levelData = level; // Assign To Script
        }

    }

    /// <summary>
    /// Loads the SceneContainer data that LevelSave writes. The per-prop steps match LoadLevel,
    /// except that shadows are turned on rather than off and receiveShadows does not follow the
    /// quality setting. Parameters are also applied before the shadow loop.
    /// </summary>
    public void LevelLoad()
    {
        GameObject gobj = new GameObject();
        gobj.transform.position = new Vector3(0.0f, 0.0f, 0.0f);
        gobj.name = "Scene_Contents";
        gobj.isStatic = true;
        gobj.SetActive(true);
        Debug.LogError(getLevelFileFromResources());
        LevelItem levels = this.transform.GetComponent<SceneContainer>().levelData; // Access From Script

        foreach (LevelProp prop in levels.levelProps)
        {

            try
            {
                bool apply_custom_lightmap_settings = true;
                GameObject go = Instantiate(Resources.Load(prop.name, typeof(GameObject)), new Vector3(prop.p_x, prop.p_y, prop.p_z), Quaternion.identity) as GameObject;
                go.isStatic = true;
                go.transform.parent = gobj.transform;
                go.transform.localRotation = Quaternion.Euler(prop.r_x, prop.r_y, prop.r_z);

                if (prop.name.StartsWith("game_truck") || prop.name.StartsWith("game_car"))
                {
                    prop.s_x = 1.0f;
                    prop.s_y = 1.0f;
                    prop.s_z = 1.0f;
                    apply_custom_lightmap_settings = false;
                }
                if (prop.name.StartsWith("game_prop_24_baba"))
                {
                    go.transform.position = new Vector3(prop.p_x, prop.p_y - 0.02f, prop.p_z); //fix for floating havuz duba
                }
                else
                    go.transform.position = new Vector3(prop.p_x, prop.p_y, prop.p_z);

                go.transform.localScale = new Vector3(prop.s_x, prop.s_y, prop.s_z);

                if (prop.name.StartsWith("game_truck") || prop.name.StartsWith("game_car"))
                {

                    apply_custom_lightmap_settings = false;
                }

                if (prop.name.EndsWith("_nr"))
                    apply_custom_lightmap_settings = false;

                if (prop.name.Contains("has_parameter"))
                    apply_custom_lightmap_settings = false;


                if (apply_custom_lightmap_settings)
                {
                    go.transform.GetComponent<Renderer>().lightmapScaleOffset = new Vector4(prop.lmo_x, prop.lmo_y, prop.lmo_z, prop.lmo_w);
                    go.transform.GetComponent<Renderer>().lightmapIndex = prop.lmi;

                }

                go.transform.name = prop.name;

                if (prop.name.EndsWith("has_parameter"))
                {
                    applyCustomObjectProperties(go, prop);
                }
                if (!prop.name.StartsWith("game_truck"))
                {
                    MeshRenderer[] m = go.transform.GetComponentsInChildren<MeshRenderer>();
                    foreach (MeshRenderer mr in m)
                    {
                        mr.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;
                        mr.receiveShadows = true;
                    }
                }

            }
            catch (System.Exception e)
            {
                Debug.Log(e.Message.ToString());
                Debug.Log("level file:" + levels.levelNumber.ToString() + "error");
                continue;
            }
        }
    }
}
