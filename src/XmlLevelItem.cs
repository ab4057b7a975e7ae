/*
 * LevelProp records one scene object's local transform, lightmap data and per-type timing
 * parameters as XML attributes. setProp captures these from a Transform, applyCustomisations
 * writes the timing values back onto the matching controller component, and decodeStriong prints
 * them as C# constructor text. LevelsContainer is the XML root holding a list of LevelItem
 * entries, with helpers to reorder, replace, insert and delete them. Load stores the file path in
 * a static field, and the parameterless Save and Delete later write to that path, so a Load (or a
 * direct assignment of path) has to come first.
 */
using UnityEngine;


/// <summary>
/// Each public field has an XmlAttribute with the same name, so the serializer writes it as an
/// attribute of the element. setProp fills lmo_* from the renderer's lightmapScaleOffset and lmi
/// from its lightmapIndex.
/// </summary>
[System.Serializable]
public class
LevelProp
{
    [System.Xml.Serialization.XmlAttribute("p_x")]
    public float p_x;
    [System.Xml.Serialization.XmlAttribute("p_y")]
    public float p_y;
    [System.Xml.Serialization.XmlAttribute("p_z")]
    public float p_z;
    [System.Xml.Serialization.XmlAttribute("r_x")]
    public float r_x;
    [System.Xml.Serialization.XmlAttribute("r_y")]
    public float r_y;
    [System.Xml.Serialization.XmlAttribute("r_z")]
    public float r_z;
    [System.Xml.Serialization.XmlAttribute("s_x")]
    public float s_x;
    [System.Xml.Serialization.XmlAttribute("s_y")]
    public float s_y;
    [System.Xml.Serialization.XmlAttribute("s_z")]
    public float s_z;
    [System.Xml.Serialization.XmlAttribute("lmo_x")]
    public float lmo_x;
    [System.Xml.Serialization.XmlAttribute("lmo_y")]
    public float lmo_y;
    [System.Xml.Serialization.XmlAttribute("lmo_z")]
    public float lmo_z;
    [System.Xml.Serialization.XmlAttribute("lmo_w")]
    public float lmo_w;
    [System.Xml.Serialization.XmlAttribute("lmso_x")]
    public float lmso_x;
    [System.Xml.Serialization.XmlAttribute("lmso_y")]
    public float lmso_y;
    [System.Xml.Serialization.XmlAttribute("lmso_z")]
    public float lmso_z;
    [System.Xml.Serialization.XmlAttribute("lmso_w")]
    public float lmso_w;
    [System.Xml.Serialization.XmlAttribute("lmi")]
    public int lmi;
    [System.Xml.Serialization.XmlAttribute("uniq_id")]
    public string uniq_id;
    
    [System.Xml.Serialization.XmlAttribute("name")]
    public string name;
    
    
    [System.Xml.Serialization.XmlAttribute("prop_renderer")]
    public bool prop_renderer;
    
    
    [System.Xml.Serialization.XmlAttribute("start_type")]
    public int start_type ;
    [System.Xml.Serialization.XmlAttribute("type")]
    public int type ;
    [System.Xml.Serialization.XmlAttribute("time_animation_total")]
    public float time_animation_total ;
    
    [System.Xml.Serialization.XmlAttribute("time_seqs_first_activation")]
    public float time_seqs_first_activation ;
    [System.Xml.Serialization.XmlAttribute("time_seq_wait")]
    public float time_seq_wait ;
    /// <summary>
    /// This is an ordinary void method, not a constructor. It assigns every field except
    /// prop_renderer and type, and its parameter order matches the order decodeStriong emits.
    /// </summary>
    public void LevelPropa(float _p_x, float _p_y, float _p_z,
            float _r_x, float _r_y, float _r_z,
            float _s_x, float _s_y, float _s_z,
            float _lmo_x, float _lmo_y, float _lmo_z, float _lmo_w,
            float _lmso_x, float _lmso_y, float _lmso_z, float _lmso_w,
            int _lmi, string _uniq_id, string _name, int _start_type,
            float _time_animation_total,
            float _time_seqs_first_activation,
            float _time_seq_wait)
    {
        p_x = _p_x; p_y = _p_y; p_z = _p_z;
        r_x = _r_x; r_y = _r_y; r_z = _r_z;
        s_x = _s_x; s_y = _s_y; s_z = _s_z;
        lmo_x = _lmo_x; lmo_y = _lmo_y; lmo_z = _lmo_z; lmo_w = _lmo_w;
        lmso_x = _lmso_x; lmso_y = _lmso_y; lmso_z = _lmso_z; lmso_w = _lmso_w;
        lmi = _lmi;
        uniq_id = _uniq_id;

        name = _name;

        start_type = _start_type;
        time_animation_total = _time_animation_total;
        time_seqs_first_activation = _time_seqs_first_activation;
        time_seq_wait = _time_seq_wait;
    }
    /// <summary>
    /// Builds the text "new LevelProp(a,b,...);" with the fields in LevelPropa's parameter order
    /// and uniq_id and name wrapped in quotes. Float ToString follows the current culture, so the
    /// decimal separator depends on locale. uniq_id.ToString() throws a NullReferenceException when
    /// uniq_id is null.
    /// </summary>
    public string decodeStriong()
    {
        return "new LevelProp("
        +p_x.ToString()+","
        +p_y.ToString()+","
        +p_z.ToString()+","
        +r_x.ToString()+","
        +r_y.ToString()+","
        +r_z.ToString()+","
        +s_x.ToString()+","
        +s_y.ToString()+","
        +s_z.ToString()+","
        +lmo_x.ToString()+","
        +lmo_y.ToString()+","
        +lmo_z.ToString()+","
        +lmo_w.ToString()+","
        +lmso_x.ToString()+","
        +lmso_y.ToString()+","
        +lmso_z.ToString()+","
        +lmso_w.ToString()+","
        +lmi.ToString()+","
        +"\""+uniq_id.ToString()+"\",\""
        +name+"\","
        +start_type.ToString()+","
        +time_animation_total.ToString()+","
        +time_seqs_first_activation.ToString()+","
        +time_seq_wait.ToString()+");";
    }
    /// <summary>
    /// Pushes the stored timing values onto the component chosen by the object's exact name; names
    /// not listed receive nothing. Each case sets a different subset: the platform_4 case sets only
    /// time_animation_total and time_seqs_first_activation, and only the platform_2 case sets type.
    /// If the expected component isn't on the object, the assignments fail.
    /// </summary>
    public void applyCustomisations(Transform ob)
    {
        string s = ob.transform.name;
        // Names are matched with exact, case-sensitive Equals. The checks are independent ifs
        // rather than else-ifs, but at most one can match a given name.
        if (s.Equals("game_prop_31_oto_kapi_has_parameter"))
        {
            Platform_5_Controller p = ob.transform.GetComponent<Platform_5_Controller>();
            p.start_type = start_type;
            p.time_animation_total = time_animation_total;
            p.time_seqs_first_activation = time_seqs_first_activation; p.time_seq_wait = time_seq_wait;
        }

        if (s.Equals("game_prop_platform_5_has_parameter"))
        {
            Platform_5_Controller p = ob.transform.GetComponent<Platform_5_Controller>();
            p.time_animation_total = time_animation_total;
            p.time_seqs_first_activation = time_seqs_first_activation;
            p.time_seq_wait = time_seq_wait;
            p.start_type = start_type;
        }
        if (s.Equals("game_prop_platform_3_has_parameter"))
        {
            Platform_3_Controller p = ob.transform.GetComponent<Platform_3_Controller>();
            p.time_animation_total = time_animation_total;
            p.time_seqs_first_activation = time_seqs_first_activation;
            p.start_type = start_type;
        }
        if (s.Equals("game_prop_platform_4_has_parameter"))
        {
            Platform_4_Controller p = ob.transform.GetComponent<Platform_4_Controller>();
            p.time_animation_total = time_animation_total;
            p.time_seqs_first_activation = time_seqs_first_activation;
        }
        if (s.Equals("game_prop_platform_2_has_parameter"))
        {
            Platform_2_Controller p = ob.transform.GetComponent<Platform_2_Controller>();
            p.start_type = start_type;
            p.type = type;
            p.time_animation_total = time_animation_total;
            p.time_seqs_first_activation = time_seqs_first_activation;
            p.time_seq_wait = time_seq_wait;
        }

        if (s.Equals("game_prop_platform_1_has_parameter"))
        {
            Platform_1_Controller p = ob.transform.GetComponent<Platform_1_Controller>();
            p.time_animation_total = time_animation_total;
            p.time_seqs_first_activation = time_seqs_first_activation;
            p.time_seq_wait = time_seq_wait;
        }

        if (s.Equals("game_prop_57_kalkan_bariyer_tek_has_parameter"))
        {
            Prop_kalkan_kutu p = ob.transform.GetComponent<Prop_kalkan_kutu>();
            p.time_animation_total = time_animation_total;
            p.time_seqs_first_activation = time_seqs_first_activation;
            p.time_seq_wait = time_seq_wait;
        }

        if (s.Equals("game_prop_57_kalkan_bariyer_uzun_has_parameter"))
        {
            Prop_kalkan_bariyer p = ob.transform.GetComponent<Prop_kalkan_bariyer>();
            p.time_animation_total = time_animation_total;
            p.time_seqs_first_activation = time_seqs_first_activation;
            p.time_seq_wait = time_seq_wait;
        }

        if (s.Equals("game_prop_22_duba_isildak_has_parameter"))
        {
            isikli_duba p = ob.transform.GetComponent<isikli_duba>();
            p.time_animation_total = time_animation_total;
            p.start_type = start_type;
            p.time_seqs_first_activation = time_seqs_first_activation;
            p.time_seq_wait = time_seq_wait;
        }

        // Both duba names use isikli_duba and set the same four fields.
        if (s.Equals("game_prop_22_duba_isildak_2_has_parameter"))
        {
            isikli_duba p = ob.transform.GetComponent<isikli_duba>();
            p.time_animation_total = time_animation_total;
            p.start_type = start_type;
            p.time_seqs_first_activation = time_seqs_first_activation;
            p.time_seq_wait = time_seq_wait;
        }
    }
    /// <summary>
    /// The reverse of applyCustomisations: it takes the name, reads timing values from the
    /// controller matching that name, then records the local transform. Only the fields each case
    /// reads are overwritten; the rest keep their previous values, which are the type defaults on a
    /// new instance. prop_renderer is not set here.
    /// </summary>
    public void setProp(Transform ob)
    {
            name = ob.transform.name;
        // renderer_check decides whether lightmap data is read from a Renderer. It is turned off
        // for platforms 1 to 4, kalkan_bariyer_uzun, names ending in "_nr", and names starting
        // with "game_truck" or "game_car_spawn".
        bool renderer_check = true;
        if (name.Equals("game_prop_31_oto_kapi_has_parameter")) { Platform_5_Controller p = ob.transform.GetComponent<Platform_5_Controller>(); start_type = p.start_type; time_animation_total = p.time_animation_total; time_seqs_first_activation = p.time_seqs_first_activation; time_seq_wait = p.time_seq_wait; }
        if (name.Equals("game_prop_platform_5_has_parameter")) { Platform_5_Controller p = ob.transform.GetComponent<Platform_5_Controller>(); start_type = p.start_type; time_animation_total = p.time_animation_total; time_seqs_first_activation = p.time_seqs_first_activation; time_seq_wait = p.time_seq_wait; }
        if(name.Equals("game_prop_platform_3_has_parameter")) { Platform_3_Controller p= ob.transform.GetComponent<Platform_3_Controller>(); 
                time_animation_total = p.time_animation_total; time_seqs_first_activation = p.time_seqs_first_activation; start_type = p.start_type; renderer_check = false; }
        if(name.Equals("game_prop_platform_4_has_parameter")) { Platform_4_Controller p = ob.transform.GetComponent<Platform_4_Controller>(); 
                time_animation_total = p.time_animation_total; time_seqs_first_activation = p.time_seqs_first_activation; renderer_check = false; }
        if (name.Equals("game_prop_platform_2_has_parameter")) { Platform_2_Controller p = ob.transform.GetComponent<Platform_2_Controller>(); 
                start_type = p.start_type; type = p.type; time_animation_total = p.time_animation_total; time_seqs_first_activation = p.time_seqs_first_activation; time_seq_wait = p.time_seq_wait; renderer_check = false; }
        if (name.Equals("game_prop_platform_1_has_parameter")) { Platform_1_Controller p = ob.transform.GetComponent<Platform_1_Controller>(); 
                time_animation_total = p.time_animation_total; time_seqs_first_activation = p.time_seqs_first_activation;
                time_seq_wait = p.time_seq_wait; renderer_check = false; }
        if (name.Equals("game_prop_57_kalkan_bariyer_tek_has_parameter")) { Prop_kalkan_kutu p = ob.transform.GetComponent<Prop_kalkan_kutu>(); 
                time_animation_total = p.time_animation_total; time_seqs_first_activation = p.time_seqs_first_activation; time_seq_wait = p.time_seq_wait; }
        if (name.Equals("game_prop_57_kalkan_bariyer_uzun_has_parameter")) { Prop_kalkan_bariyer p = ob.transform.GetComponent<Prop_kalkan_bariyer>(); 
                time_animation_total = p.time_animation_total; time_seqs_first_activation = p.time_seqs_first_activation; time_seq_wait = p.time_seq_wait; renderer_check = false; }
        if (name.Equals("game_prop_22_duba_isildak_has_parameter")) { isikli_duba p = ob.transform.GetComponent<isikli_duba>();
                time_animation_total = p.time_animation_total; start_type = p.start_type; time_seqs_first_activation = p.time_seqs_first_activation; time_seq_wait = p.time_seq_wait; }
        if (name.Equals("game_prop_22_duba_isildak_2_has_parameter")) { isikli_duba p = ob.transform.GetComponent<isikli_duba>();
                time_animation_total = p.time_animation_total; start_type = p.start_type; time_seqs_first_activation = p.time_seqs_first_activation; time_seq_wait = p.time_seq_wait; }
        if (name.EndsWith("_nr")) {  renderer_check = false; }//no renderer

        if (name.StartsWith("game_truck") || name.StartsWith("game_car_spawn")) { renderer_check = false; }



        // When the check is on, the object needs a Renderer component, or these reads fail. When
        // it is off, lmo_* and lmi keep their earlier values.
        if (renderer_check)
        {
        lmo_x = ob.GetComponent<Renderer>().lightmapScaleOffset.x;
        lmo_y = ob.GetComponent<Renderer>().lightmapScaleOffset.y;
        lmo_z = ob.GetComponent<Renderer>().lightmapScaleOffset.z;
        lmo_w = ob.GetComponent<Renderer>().lightmapScaleOffset.w;
        lmi = ob.GetComponent<Renderer>().lightmapIndex;
        }
        // The values are local, so they are relative to the parent. Unity reports euler angles in
        // the 0..360 range: a rotation of -90 about y is read back as 270.
        p_x = ob.localPosition.x;
        p_y = ob.localPosition.y;
        p_z = ob.localPosition.z;

        r_x = ob.localEulerAngles.x;
        r_y = ob.localEulerAngles.y;
        r_z = ob.localEulerAngles.z;

        s_x = ob.localScale.x;
        s_y = ob.localScale.y;
        s_z = ob.localScale.z;
        // uniq_id is reset to empty on every capture, so decodeStriong emits "" for it unless it
        // is set again afterwards.
        uniq_id = "";
    }
    public string getUniqId()
    {
        return uniq_id;
    }
}

// Root container.
[System.Xml.Serialization.XmlRoot("LevelsContainer")]
public class LevelsContainer
{

    static LevelsContainer()
    {
    }
    /// <summary>
    /// path is static, so it is shared by every container instance and is not serialized. It is set
    /// by Load and read by Save(), Delete and getFilePath.
    /// </summary>
    public static string path;
    public static bool loaded = false;

    /// <summary>
    /// Serialized as a &lt;Levels&gt; element with one &lt;LevelItem&gt; child per entry, kept in
    /// list order.
    /// </summary>
    [System.Xml.Serialization.XmlArray("Levels")]
       [System.Xml.Serialization.XmlArrayItem("LevelItem")]
       public System.Collections.Generic.List<LevelItem> Levels = new System.Collections.Generic.List<LevelItem>();

    /// <summary>
    /// Swaps the entry at number with the one after it. number must be 0..Count-2, or the indexer
    /// throws ArgumentOutOfRangeException. [A,B,C] with Down(0) becomes [B,A,C]. Nothing is saved.
    /// </summary>
    public void Down(int number)
    {
        LevelItem l1 = Levels[number];
        LevelItem l2 = Levels[number + 1];
        Levels[number] = l2;
        Levels[number + 1] = l1;
    }

    /// <summary>
    /// The mirror of Down, so number must be 1..Count-1. [A,B,C] with Up(2) becomes [A,C,B].
    /// Nothing is saved.
    /// </summary>
    public void Up(int number)
    {
        LevelItem l1 = Levels[number];
        LevelItem l2 = Levels[number - 1];
        Levels[number] = l2;
        Levels[number - 1] = l1;
    }

    /// <summary>
    /// Unlike the reorder methods, this writes the file to the static path straight away.
    /// </summary>
    public void Delete(int number)
    {
        Levels.RemoveAt(number);
        Save();
    }

    /// <summary>
    /// Names follow the list position at call time: theme 2 gives level_2_0, level_2_1 and so on.
    /// Later Up or Down calls don't rename anything.
    /// </summary>
    public void ReNames(int theme)
    {

        int k = 0;
        foreach (LevelItem l in Levels)
        {
            l.Name = "level_" + theme.ToString() + "_" + k.ToString();
            k++;
        }
    }

    /// <summary>
    /// Matches on levelNumber: the first entry with the same number is replaced in place, and if
    /// none matches the level is appended at the end.
    /// </summary>
    public void Insert(LevelItem level)
    {
        bool check = true;
        for (int i = 0; i <= Levels.Count - 1; i++)
        {
           if( Levels[i].levelNumber == level.levelNumber)
           { Levels[i] = level;
                    check = false;
                    Debug.Log("vardi degisti");
                    break;
            }
        }
        if (check)
        {
            Debug.Log("yoktu ekledim");
            Levels.Add(level);
        }
    }

    /// <summary>
    /// Matches on Name instead of levelNumber and replaces the first match at its index; if none
    /// matches, the level is appended.
    /// </summary>
    public void Add(LevelItem level)
    {

        Debug.Log("level name:"+level.Name);
        int k = 0;
        foreach (LevelItem l in Levels)
        {
            if (l.Name == level.Name)
            {

                // Assigning through the indexer bumps the list's version, so the method returns at
                // once instead of letting the foreach call MoveNext again, which would throw.
                Levels[k] = level;
                return;
            }
            k++;
        }
        Levels.Add(level);
    }

    /// <summary>
    /// a must be a valid index. The list keeps its length, and the file is not saved.
    /// </summary>
    public void Replace(int a, LevelItem ll)
    {
        Levels[a] = ll;
    }
    public string getFilePath()
    {
        return path.ToString();
    }
    /// <summary>
    /// FileMode.Create truncates an existing file, so the whole container is rewritten each time. A
    /// null path throws before anything is written.
    /// </summary>
    public void Save()
    {
        Debug.Log("path:" + path.ToString() + " deleted");

        System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(LevelsContainer));
        using (var stream = new System.IO.FileStream(path, System.IO.FileMode.Create))
        {
           
           
            Debug.Log(path);
            serializer.Serialize(stream, this);
        }
    }
    /// <summary>
    /// Writes to the given file only and leaves the static path unchanged.
    /// </summary>
    public void Save(string fs)
    {

        System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(LevelsContainer));
        using (var stream = new System.IO.FileStream(fs, System.IO.FileMode.Create))
        {
           serializer.Serialize(stream, this);
        }
    }
    /// <summary>
    /// Records _path statically before anything else, so later Save() calls target this file even
    /// if deserializing fails. A missing file is first created with an empty container document, so
    /// a first run loads a container with no levels.
    /// </summary>
    public static LevelsContainer Load(string _path)
    {
        Debug.Log("level file using :" + _path.ToString());
        LevelsContainer.path = _path;
        if (!System.IO.File.Exists(LevelsContainer.path))
        {
            // The default document has an empty Levels element. Its path element maps to no
            // instance field, because path is static, so the serializer ignores it on load.
            string s = "<?xml version=\"1.0\" encoding=\"us-ascii\"?><LevelsContainer xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\"><path>/Users/galvitec/Documents/Projects/Unity/RetroParkingCS/Assets/../LevelList.xml</path><Levels></Levels></LevelsContainer>";
            // Append mode still creates the file when it doesn't exist, which is the only case
            // this branch runs.
            System.IO.StreamWriter writer = new System.IO.StreamWriter(_path, true);
            writer.WriteLine(s);
            writer.Close();
        }

        System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(LevelsContainer));
        // FileMode.Open is safe here because the branch above has guaranteed that the file exists.
        using (System.IO.FileStream stream = new System.IO.FileStream(_path, System.IO.FileMode.Open))
        {
            return serializer.Deserialize(stream) as LevelsContainer;
        }
    }

  
    /// <summary>
    /// Parses XML from a string without touching the static path, so a later Save() still writes to
    /// whichever file was last passed to Load.
    /// </summary>
    public static LevelsContainer LoadFromText(string text)
    {
        var serializer = new System.Xml.Serialization.XmlSerializer(typeof(LevelsContainer));
        return serializer.Deserialize(new System.IO.StringReader(text)) as LevelsContainer;
    }
}
