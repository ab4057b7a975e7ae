/*
 * Keeps a player's game progress in step with the native plugin's cloud key-value store, using
 * PlayerPrefs as the local copy. One persistent singleton subscribes to the store's init and sync
 * events, and drives a spinning indicator plus optional status labels found by name in the scene.
 * Level unlocks are kept per theme as PlayerPrefs flags such as "0_3" and sent to the store as one
 * last-unlocked index per theme under keys "theme_N". A fixed table lists other preferences and
 * their types. Every push method returns early while PlayerPrefs "cloud_status" is 0. CloudSet
 * merges the two sides, and Synchronise sends everything and then asks the plugin to sync.
 */
using System.Collections.Generic;
using UnityEngine;

using Facebook.Unity;
using System;

using VoxelBusters.NativePlugins;
using VoxelBusters.Utility;
public class CloudManager : MonoBehaviour
{
     /// <summary>
     /// Set in Awake to the first instance; later duplicates destroy their own GameObject.
     /// </summary>
     public static CloudManager Instance;
     [HideInInspector]
     public VoxelBusters.NativePlugins.CloudServices cloud;

     /// <summary>
     /// Scene UI helper for status and notices. It may be assigned in the inspector; if null, it is
     /// looked up by the object name "GameServiceUI".
     /// </summary>
     public GameCenterManagerUIHelper gcmui;


     /// <summary>
     /// The store events are static, so each subscription here is paired with a removal in
     /// OnDisable; that way a disabled or destroyed instance is no longer called back.
     /// </summary>
     private void OnEnable()
     {
    
          //Subscribe to key-value store events
          CloudServices.KeyValueStoreDidInitialiseEvent += CloudInitFinished;
          CloudServices.KeyValueStoreDidSynchroniseEvent += CloudSyncDone;
     }

     private void OnDisable()
     {
          //Unsubscribe to key-value store events
          CloudServices.KeyValueStoreDidInitialiseEvent -= CloudInitFinished;
          CloudServices.KeyValueStoreDidSynchroniseEvent -= CloudSyncDone;
     }

     /// <summary>
     /// Receives the result of the Initialise call made in init, which started the indicator
     /// animation; the animation is stopped whatever the outcome.
     /// </summary>
     void CloudInitFinished(bool _success)
     {
          AnimationStop();
          if(_success)
          {
              DebugPut("Cloud init succes done !");
              CloudInitDoneSuccess();
          }
          else
          {          
               Debug.Log("Cloud init fail done !");
               DebugPut("Cloud init fail done !");
          }
     }

     /// <summary>
     /// Raised by Synchronise and consumed by the next successful sync callback. Only a sync
     /// started through Synchronise records the local "cloud_last_update" timestamp.
     /// </summary>
     public bool enable_local_update = false;
     /// <summary>
     /// Receives the result of a store synchronisation; the indicator is stopped on both success
     /// and failure.
     /// </summary>
     void CloudSyncDone(bool _status)
     {
          AnimationStop();
          if(_status)
          {          
              Debug.Log("Cloud sync success !");
              DebugPut("Cloud sync success !");

              // Clearing the flag right after use means a later sync not started by Synchronise
              // does not refresh the local timestamp.
              if(enable_local_update)
              {
                  PlayerPrefs.SetString("cloud_last_update",getDateTime());
                  enable_local_update = false;
              }
              CloudSyncDoneSuccess();
          }
          else
          {
              Debug.Log("Cloud sync fail !");

              DebugPut("Cloud sync fail !");
          }
     }

     /// <summary>
     /// After a successful init, asks the UI helper to show its cloud notice. This only happens
     /// while cloud sync is off ("cloud_status" 0) and "cloud_tip_view" is below 2. Counting that
     /// value up is left to the helper, since nothing here writes it.
     /// </summary>
     void CloudInitDoneSuccess()
     {
         if (gcmui == null)
         {
               GameObject g = GameObject.Find("GameServiceUI");
               if (g != null)
               {
                    gcmui = g.transform.GetComponent<GameCenterManagerUIHelper>();
               }
         }

         if (gcmui != null && PlayerPrefs.GetInt("cloud_status",0) == 0 && PlayerPrefs.GetInt("cloud_tip_view",0) < 2)
         {
               gcmui.CloudAttention();
         }
     }
     void CloudSyncDoneFail()
     {
     
     }

     /// <summary>
     /// After a successful sync, refreshes the UI helper's statuses and update date and asks it to
     /// close its page after a delay. Nothing happens if no "GameServiceUI" object exists.
     /// </summary>
     void CloudSyncDoneSuccess()
     {
          Debug.Log("CloudSyncDoneSuccess");

          if (gcmui == null)
          {
               GameObject g = GameObject.Find("GameServiceUI");
               if (g != null)
               {
                    gcmui = g.transform.GetComponent<GameCenterManagerUIHelper>();
               }
          }
          if(gcmui != null)
          {
               gcmui.UpdateStatuses();
               gcmui.DelayedClosePage();
               gcmui.UpdateDateUpdate();
          }
     }

     void findHelper()
     {
          if (gcmui == null)
          {
               GameObject g = GameObject.Find("GameServiceUI");
               if (g)
               {
                    gcmui = g.transform.GetComponent<GameCenterManagerUIHelper>();
                    Debug.Log("gcmui init done");
               }
          }
     }
     /// <summary>
     /// findHelper runs before the singleton check, so even an instance that is about to be
     /// destroyed does the lookup. DontDestroyOnLoad keeps the surviving instance and its event
     /// subscriptions across scene loads.
     /// </summary>
     void Awake ()
     {
          findHelper();

          Debug.LogWarning("Cloudmanager awake instance ready");
          if (Instance == null)
          {
               Instance = this;
               cloud = NPBinding.CloudServices;

               DontDestroyOnLoad (gameObject);
          }
          else if (Instance != this)
          {
               Destroy(gameObject);
          }
     }

     /// <summary>
     /// Starts the indicator and begins store initialisation. The result arrives later through
     /// KeyValueStoreDidInitialiseEvent, which calls CloudInitFinished.
     /// </summary>
     public void init ()
     {
          AnimationStart();
          Debug.Log("Cloudmanager init");
          NPBinding.CloudServices.Initialise();
     }


     /// <summary>
     /// Writes the local "sright" count to the store, defaulting to 3 when unset, and stamps
     /// last_update. With bypassServer false it then runs the full Synchronise. Synchronise calls
     /// back here with bypassServer true, so the calls do not loop.
     /// </summary>
     public void SyncSkipRights (bool bypassServer = false)
     {
          if(PlayerPrefs.GetInt("cloud_status",0) == 0)
          {
               // cloud status passive skip
               return;
          }
          Debug.LogError("SyncSkipRights :" + bypassServer.ToString());
          NPBinding.CloudServices.SetLong(sright,PlayerPrefs.GetInt(sright,3));
          NPBinding.CloudServices.SetString(last_update,getDateTime());

          if(!bypassServer)
          {
              Synchronise();
          }
     }
     /// <summary>
     /// Order matters: the flag is raised first so the sync callback records the local timestamp.
     /// All three groups of values are written into the store before the plugin Synchronise call
     /// sends them.
     /// </summary>
     public void Synchronise()
     {
          DebugPut("Synchronise triggered");

          enable_local_update = true;

          AnimationStart();
          Debug.Log("sync all");
          SyncSkipRights(bypassServer:true);
          SyncLevels(bypassServer:true);
          SyncOthers();
          NPBinding.CloudServices.Synchronise();
     }
     bool isInited ()
     {
        return NPBinding.CloudServices.IsInitialised();
     }
     /// <summary>
     /// Store keys for each theme's last-unlocked index. They must equal "theme_" plus the theme
     /// number, because SyncLevels with a single theme builds the key that way.
     /// </summary>
     const string theme_0 = "theme_0";
     const string theme_1 = "theme_1";
     const string theme_2 = "theme_2";
     const string theme_3 = "theme_3";
     const string theme_4 = "theme_4";
     const string theme_5 = "theme_5";
     const string theme_6 = "theme_6";
     const string theme_90 = "theme_90";
     const string last_update = "last_update";
     const string sright = "sright";

     /// <summary>
     /// theme -1 pushes all eight known themes (0 to 6 and 90). Any other value pushes only
     /// "theme_" + theme. For a theme with no entry in getLastLevel, that writes 0.
     /// </summary>
     public void SyncLevels (int theme = -1,bool bypassServer = false)
     {        
        if(PlayerPrefs.GetInt("cloud_status",0) == 0)
        {
            // cloud status passive skip
            return;
        }
        Debug.Log("SyncLevels:"+theme.ToString() +" : "+bypassServer.ToString());


        if(theme == -1)
        {
            int l0 = getLastLevel(0);
            NPBinding.CloudServices.SetLong(theme_0, (long)l0);
            
            int l1 = getLastLevel(1);
            NPBinding.CloudServices.SetLong(theme_1, (long)l1);
            
            int l2 = getLastLevel(2);
            NPBinding.CloudServices.SetLong(theme_2, (long)l2);
            
            int l3 = getLastLevel(3);
            NPBinding.CloudServices.SetLong(theme_3, (long)l3);
            
            int l4 = getLastLevel(4);
            NPBinding.CloudServices.SetLong(theme_4, (long)l4);
            

            int l5 = getLastLevel(5);
            NPBinding.CloudServices.SetLong(theme_5, (long)l5);


            int l6 = getLastLevel(6);
            NPBinding.CloudServices.SetLong(theme_6, (long)l6);

            int l90 = getLastLevel(90);
            NPBinding.CloudServices.SetLong(theme_90, (long)l90);
        }
        else
        {
            int l = getLastLevel(theme);
            NPBinding.CloudServices.SetLong("theme_"+theme.ToString(), (long)l);
        }
               

        NPBinding.CloudServices.SetString(last_update, getDateTime());

        if(!bypassServer)
        {
            Synchronise();
        }
   }

    /// <summary>
    /// Preferences copied whole between PlayerPrefs and the store, mapped to a type tag. The tag
    /// picks the accessor pair: "string" uses GetString/SetString, "int" is stored as a long, and
    /// "float" is stored as a double. A tag outside these three is skipped by every switch over
    /// this table.
    /// </summary>
    Dictionary<string,string> predefined_pref_variables = new Dictionary<string,string>
    {
        {"car_control","string"},
        {"top_decal","int"},
        {"use_color","int"},
        {"use_decal","int"},
        {"use_top_decal","int"},

        {"color_6","int"},
        {"preset_status_6","int"},
        {"use_top_decal_6","int"},
        {"use_decal_6","int"},
        {"use_color_6","int"},
        
        {"color_5","int"},
        {"preset_status_5","int"},
        {"use_top_decal_5","int"},
        {"use_decal_5","int"},
        {"use_color_5","int"},
        
        {"color_4","int"},
        {"preset_status_4","int"},
        {"use_top_decal_4","int"},
        {"use_decal_4","int"},
        {"use_color_4","int"},
        
        {"color_3","int"},
        {"preset_status_3","int"},
        {"use_top_decal_3","int"},
        {"use_decal_3","int"},
        {"use_color_3","int"},
        
        {"color_2","int"},
        {"preset_status_2","int"},
        {"use_top_decal_2","int"},
        {"use_decal_2","int"},
        {"use_color_2","int"},
        
        {"color_1","int"},
        {"preset_status_1","int"},
        {"use_top_decal_1","int"},
        {"use_decal_1","int"},
        {"use_color_1","int"},

        {"init_count","int"},
        {"lang","string"},
        {"Language","float"},
        {"fast_mode","int"},
        {"set","int"},
        {"sfx_vol","float"},
        {"decal","int"},
        {"color","int"},
        {"fail_tutorial","int"},
        {"music_vol","float"},
        {"orbit_teleport","int"},
        {"wheel_standard","int"},
        {"orbitCamTutorial","int"},
        {"PackageUpdaterLastChecked68207","string"},
        {"game_max_level","int"},
        {"selected_car","int"},
        {"camera_index","int"},
        {"unity.player_session_count","float"},
        {"UnityGraphicsQuality","int"},
        {"unity.player_sessionid","string"},
        {"unity.cloud_userid","string"}
    };
     /// <summary>
     /// Pushes every entry of predefined_pref_variables into the store without syncing. Missing
     /// PlayerPrefs keys go up as 0 or as PlayerPrefs' default empty string.
     /// </summary>
     public void SyncOthers ()
     {

          if(PlayerPrefs.GetInt("cloud_status",0) == 0)
          {
               // cloud status passive skip
               return;
          }

          Debug.LogError("SyncOthers");
          foreach (KeyValuePair<string, string> item in predefined_pref_variables)
          {
               switch (item.Value)
               {
                    case "string":
                         {
                              NPBinding.CloudServices.SetString(item.Key, PlayerPrefs.GetString(item.Key).ToString());
                         break;  
                         }

                    case "int":
                         {
                              NPBinding.CloudServices.SetLong(item.Key,(long) PlayerPrefs.GetInt(item.Key,0));
                         break;
                         }
                    case "float":
                         {
                              NPBinding.CloudServices.SetDouble(item.Key, (double)PlayerPrefs.GetFloat(item.Key, 0));
                         break;
                         }
               }
          }
     }


     /// <summary>
     /// The three pushes run here with bypassServer and again inside Synchronise. The label then
     /// shows the last_update value just written into the store, not a time confirmed by a finished
     /// sync.
     /// </summary>
     public void SyncAll ()
     {
          AnimationStart();
          Debug.Log("sync all");

          SyncSkipRights(bypassServer:true);
          SyncLevels(bypassServer:true);
          SyncOthers();

          Synchronise();
          GameObject g = GameObject.Find("lastupdate");
          if (g != null)
          {
               string s = NPBinding.CloudServices.GetString(last_update);
               g.transform.GetComponent<UILabel>().text = s;
          }
     }

  
     /// <summary>
     /// Overwrites local progress with the store's values even when local progress is further
     /// ahead; CloudSet keeps the higher side instead. Each setLevel call relocks every level above
     /// the cloud index.
     /// </summary>
     public void CloudToDevice ()
     {
          Debug.Log("cloud to device");
          setLevel(0,DoubleToInt(NPBinding.CloudServices.GetLong(theme_0)));
          setLevel(1,DoubleToInt(NPBinding.CloudServices.GetLong(theme_1)));
          setLevel(2,DoubleToInt(NPBinding.CloudServices.GetLong(theme_2)));
          setLevel(3,DoubleToInt(NPBinding.CloudServices.GetLong(theme_3)));
          setLevel(4,DoubleToInt(NPBinding.CloudServices.GetLong(theme_4)));

          setLevel(5,DoubleToInt(NPBinding.CloudServices.GetLong(theme_5)));

          setLevel(6,DoubleToInt(NPBinding.CloudServices.GetLong(theme_6)));          
          setLevel(90,DoubleToInt(NPBinding.CloudServices.GetLong(theme_90)));

          PlayerPrefs.SetInt(sright,DoubleToInt(NPBinding.CloudServices.GetLong(sright)));
          
    }
    /// <summary>
    /// Returns the index of the last level in an unbroken run of "theme_i" flags equal to 1,
    /// starting at level 0. Example: "0_0"=1, "0_1"=1, "0_2"=0 gives 1. The result is 0 when only
    /// level 0 is unlocked and also when none is. A theme number with no count leaves t at 0 and
    /// returns 0.
    /// </summary>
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
     /// <summary>
     /// Rewrites every flag of the theme: indices up to and including _unlock become 1, the rest 0.
     /// Example: count 5 and _unlock 2 gives flags 1,1,1,0,0. A theme number with no count writes
     /// nothing.
     /// </summary>
     void setLevel (int theme,int _unlock)
     {
        Debug.Log("Set level : Theme:"+theme.ToString() + " level:"+_unlock.ToString() + " Do");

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
        Debug.Log("Set level : Theme:"+theme.ToString() + " level:"+_unlock.ToString() + " Done ");

     }

     /// <summary>
     /// Logs the result and, on success, refreshes the "lastupdate" label. The OnEnable
     /// subscriptions point at CloudInitFinished and CloudSyncDone instead of this pair.
     /// </summary>
     void OnKeyValueStoreDidInitialise (bool _success)
     {
          if (_success)
          {
               UpdateLastTimeDebug();

          }
          else
          {
               // Dispaly the failure reason
               Debug.Log("Failed initialising keys and values.");
          }
     }
     void OnKeyValueStoreDidSynchronise (bool _success)
     {
          AnimationStop();
          if (_success)
          {
               UpdateLastTimeDebug();
          }
          else
          {
               // Dispaly the failure reason
               Debug.Log("Failed to synchronise in-memory keys and values.");
          }
     }
     /// <summary>
     /// The long from GetLong widens to double. Convert.ToInt32(double) rounds to the nearest
     /// integer, with ties going to even, and throws OverflowException outside the int range.
     /// </summary>
     int DoubleToInt (double d)
     {
          return Convert.ToInt32(d);
     }
     /// <summary>
     /// Collects the changed key names, one per line, and shows them in the "debug" label. No
     /// values are resolved here.
     /// </summary>
     void OnKeyValueStoreChanged (eCloudDataStoreValueChangeReason _reason, string[] _changedKeys)
     {
          Debug.Log("Cloud key-value store has been changed.");

          Debug.Log(string.Format("Reason: {0}.", _reason));

          if (_changedKeys != null)
          {
               Debug.Log(string.Format("Total keys changed: {0}.", _changedKeys.Length));

               Debug.Log(string.Format("Pick a value from old and new and set the value to cloud for resolving conflict."));

               string s = "";
               foreach (string key in _changedKeys)
               {
                    Debug.Log("changed:"+key.ToString());
                    s+= "changed:"+key.ToString()+"\n";

               }
               DebugPut(s);
          }
     }
     /// <summary>
     /// Static so any script can log a line and, when a GameObject named "debug" exists, show it on
     /// that object's UILabel.
     /// </summary>
     public static void DebugPut (string s)
     {
          Debug.Log(s);
          GameObject g = GameObject.Find("debug");
          if (g != null)
          {

               g.transform.GetComponent<UILabel>().text = s;
          }
     }

     /// <summary>
     /// Returns the current time converted to UTC and formatted with the current culture's default
     /// pattern. While timeFromServer is true it returns an empty string.
     /// </summary>
     string getDateTime ()
     {
          if(!timeFromServer)
          {
              System.DateTime now = DateTime.Now;
              now = now.ToUniversalTime();
              return now.ToString();
          }   
          return "";
     }

     bool timeFromServer = false;
     /// <summary>
     /// Fills the "lastupdate" label with the stored last_update value, then " ## " and the current
     /// device time, so both can be compared.
     /// </summary>
     void UpdateLastTimeDebug ()
     {
          Debug.Log("Successfully synchronised in-memory keys and values.");
          GameObject g = GameObject.Find("lastupdate");
          if (g != null)
          {
               string s = NPBinding.CloudServices.GetString(last_update);
               g.transform.GetComponent<UILabel>().text = s+"  ##  "+ getDateTime();

          }
     }
     /// <summary>
     /// Both indicator methods look up "CloudIndicator" on every call and do nothing if it is
     /// absent.
     /// </summary>
     public void AnimationStart ()
     {
          GameObject g = GameObject.Find("CloudIndicator");
          if (g != null)
          {
              g.transform.GetComponent<CloudIndicator>().StartRotation();
          }
     }
     public void AnimationStop ()
     {
          GameObject g = GameObject.Find("CloudIndicator");
          if (g != null)
          {
              g.transform.GetComponent<CloudIndicator>().StopRotation();
          }
     }

     /// <summary>
     /// Stamps "cloud_last_update" with the current time without touching the store.
     /// </summary>
     public void UpdateLocalUpdate ()
     {
          PlayerPrefs.SetString("cloud_last_update",getDateTime());
     }

     

     /// <summary>
     /// Merges progress theme by theme. When the store's index is higher, the local flags are
     /// rewritten from it; otherwise, ties included, the local index is written to the store.
     /// Example: store 5, local 3 makes levels 0–5 unlocked locally; store 2, local 3 writes 3.
     /// Then "others_sync_done" picks the direction for the other preferences. The method ends by
     /// stamping last_update and running a plugin sync. No cloud_status check is made here.
     /// </summary>
     public void CloudSet ()
     {
          Debug.Log("CloudSet new ######################################################");
          int v0 = DoubleToInt(NPBinding.CloudServices.GetLong(theme_0));
          int v1 = DoubleToInt(NPBinding.CloudServices.GetLong(theme_1));
          int v2 = DoubleToInt(NPBinding.CloudServices.GetLong(theme_2));
          int v3 = DoubleToInt(NPBinding.CloudServices.GetLong(theme_3));
          int v4 = DoubleToInt(NPBinding.CloudServices.GetLong(theme_4));
          int v5 = DoubleToInt(NPBinding.CloudServices.GetLong(theme_5));
          int v6 = DoubleToInt(NPBinding.CloudServices.GetLong(theme_6));
          int v90 = DoubleToInt(NPBinding.CloudServices.GetLong(theme_90));
          int sr = DoubleToInt(NPBinding.CloudServices.GetLong(sright));

          int s0 = getLastLevel(0);
          int s1 = getLastLevel(1);
          int s2 = getLastLevel(2);
          int s3 = getLastLevel(3);
          int s4 = getLastLevel(4);
          int s5 = getLastLevel(5);
          int s6 = getLastLevel(6);
          int s90 = getLastLevel(90);
          // Local skip rights default to 3 when unset, matching SyncSkipRights.
          int srp = PlayerPrefs.GetInt(sright,3);

          string txt = "";
          Debug.Log("Theme 0 setting op ");
          if(v0 > s0)
          {
              setLevel(0,DoubleToInt(NPBinding.CloudServices.GetLong(theme_0)));
                txt = string.Format("t0 Set Level from cloud {0:d} \n",v0);
                Debug.Log(txt);
          }
          else
          {
              NPBinding.CloudServices.SetLong(theme_0, (long)s0);
              txt = string.Format("t0 Set Level from pref {0:d} \n",s0);
              Debug.Log(txt);
          }

          Debug.Log("Theme 1 setting op ");
          if(v1 > s1)
          {
              setLevel(1,DoubleToInt(NPBinding.CloudServices.GetLong(theme_1)));
              txt = string.Format("t1 Set Level from cloud {0:d} \n",v1);
              Debug.Log(txt);
          }
          else
          {
              NPBinding.CloudServices.SetLong(theme_1, (long)s1);
              txt = string.Format("t1 Set Level from pref {0:d} \n",s1);
          Debug.Log(txt);
          }

          Debug.Log("Theme 2 setting op ");
          if (v2 > s2)
          {
              setLevel(2, DoubleToInt(NPBinding.CloudServices.GetLong(theme_2)));
              txt += string.Format("t2 Set Level from cloud {0:d} \n", v2);
              Debug.Log(txt);
          }
          else
          {
              NPBinding.CloudServices.SetLong(theme_2, (long)s2);
              txt = string.Format("t2 Set Level from pref {0:d} \n", s2);
              Debug.Log(txt);
          }

          Debug.Log("Theme 3 setting op ");
          if (v3 > s3)
          {
              setLevel(3, DoubleToInt(NPBinding.CloudServices.GetLong(theme_3)));
              txt = string.Format("t3 Set Level from cloud {0:d} \n", v3);
              Debug.Log(txt);
          }
          else
          {
              NPBinding.CloudServices.SetLong(theme_3, (long)s3);
              txt = string.Format("t3 Set Level from pref {0:d} \n", s3);
              Debug.Log(txt);
          }

          Debug.Log("Theme 4 setting op ");
          if (v4 > s4)
          {
              setLevel(4, DoubleToInt(NPBinding.CloudServices.GetLong(theme_4)));
              txt = string.Format("t4 Set Level from cloud {0:d} \n", v4);
              Debug.Log(txt);
          }
          else
          {
              NPBinding.CloudServices.SetLong(theme_4, (long)s4);
              txt = string.Format("t4 Set Level from pref {0:d} \n", s4);
              Debug.Log(txt);
          }

          Debug.Log("Theme 5 setting op ");
          if (v5 > s5)
          {
              setLevel(5, DoubleToInt(NPBinding.CloudServices.GetLong(theme_5)));
              txt = string.Format("t5 Set Level from cloud {0:d} \n", v5);
              Debug.Log(txt);
          }
          else
          {
              NPBinding.CloudServices.SetLong(theme_5, (long)s5);
              txt = string.Format("t5 Set Level from pref {0:d} \n", s5);
              Debug.Log(txt);
          }

          Debug.Log("Theme 6 setting op ");
          if (v6 > s6)
          {
              setLevel(6, DoubleToInt(NPBinding.CloudServices.GetLong(theme_6)));
              txt = string.Format("t6 Set Level from cloud {0:d} \n", v6);
              Debug.Log(txt);
          }
          else
          {
              NPBinding.CloudServices.SetLong(theme_6, (long)s6);
              txt = string.Format("t5 Set Level from pref {0:d} \n", s6);
              Debug.Log(txt);
          }

                    Debug.Log("Theme 90 setting op ");
          if (v90 > s90)
          {
              setLevel(90, DoubleToInt(NPBinding.CloudServices.GetLong(theme_90)));
              txt = string.Format("t90 Set Level from cloud {0:d} \n", v90);
              Debug.Log(txt);
          }
          else
          {
              NPBinding.CloudServices.SetLong(theme_90, (long)s90);
              txt = string.Format("t90 Set Level from pref {0:d} \n", s90);
              Debug.Log(txt);
          }
          

          Debug.Log("sright setting op ");
          // Same rule as the themes: the higher count wins, and a tie keeps the local value and
          // writes it to the store.
          if(sr >srp )
          {
              PlayerPrefs.SetInt(sright,sr);
                txt = string.Format("sright from cloud {0:d} \n", sr);
              Debug.Log(txt);
          }
          else
          {
              NPBinding.CloudServices.SetLong(sright, (long)srp);
              txt = string.Format("sright from from pref {0:d} \n", srp);
              Debug.Log(txt);

          }



          // This assignment replaces the per-theme text, so the DebugPut at the end shows the
          // last_update line.
          txt = string.Format("last update {0:s} \n", NPBinding.CloudServices.GetString(last_update) );
          Debug.Log(txt);

          Debug.Log("#######################################################################################");
          Debug.Log("try ##################################################################");
          try
          {
               Debug.Log("try ici ##################################################################");
               bool ok = NPBinding.CloudServices.GetBool("others_sync_done");
               Debug.Log(ok.ToString());
               Debug.Log("try ici ##################################################################");
               NPBinding.CloudServices.GetBool("others_sync_done");

               // Once the flag is set in the store, the store is taken as the source for every
               // table preference and its values are written over the local ones.
               if( NPBinding.CloudServices.GetBool("others_sync_done"))
               {              
                Debug.Log("! others_sync_done");
                foreach (KeyValuePair<string, string> item in predefined_pref_variables)
                {
                    switch (item.Value)
                    {
                         case "string":
                              {
                                   PlayerPrefs.SetString(item.Key, NPBinding.CloudServices.GetString(item.Key));
                              break;  
                              }

                         case "int":
                              {
                                   // Convert.ToInt32(long) throws OverflowException for values
                                   // outside the int range; any exception here sends control to
                                   // the catch block below.
                                   PlayerPrefs.SetInt(item.Key,Convert.ToInt32(NPBinding.CloudServices.GetLong(item.Key)));
                              break;
                              }
                         case "float":
                              {
                                   PlayerPrefs.SetFloat(item.Key, Convert.ToSingle(NPBinding.CloudServices.GetDouble(item.Key)));
                              break;
                              }
                    }
                }
                    Debug.Log("cloud set done");
                Ma03();
          }
               else
               {
               Debug.Log("  others_sync_done");
                    foreach (KeyValuePair<string, string> item in predefined_pref_variables)
                    {
                        switch (item.Value)
                        {
                            case "string":
                                {
                                    NPBinding.CloudServices.SetString(item.Key, PlayerPrefs.GetString(item.Key).ToString());
                                break;  
                                }

                            case "int":
                                {
                                    NPBinding.CloudServices.SetLong(item.Key,(long) PlayerPrefs.GetInt(item.Key,0));
                                break;
                                }
                            case "float":
                                {
                                    NPBinding.CloudServices.SetDouble(item.Key, (double)PlayerPrefs.GetFloat(item.Key, 0));
                                break;
                                }
                        }
                    }
                NPBinding.CloudServices.SetBool("others_sync_done",true);
                Ma03();

               }
               
          }
          catch (Exception)
          {
          Debug.Log("Exception ##################################################################");
                Debug.Log("  others_sync_done");
                foreach (KeyValuePair<string, string> item in predefined_pref_variables)
                {
                    switch (item.Value)
                    {
                         case "string":
                              {
                                   NPBinding.CloudServices.SetString(item.Key, PlayerPrefs.GetString(item.Key).ToString());
                              break;  
                              }

                         case "int":
                              {
                                   NPBinding.CloudServices.SetLong(item.Key,(long) PlayerPrefs.GetInt(item.Key,0));
                              break;
                              }
                         case "float":
                              {
                                   NPBinding.CloudServices.SetDouble(item.Key, (double)PlayerPrefs.GetFloat(item.Key, 0));
                              break;
                              }
                    }
                }
                NPBinding.CloudServices.SetString("others_sync_done","yes");
                Ma03();

          }

          // The timestamp is written before Synchronise so it goes out in the same sync.
          NPBinding.CloudServices.SetString(last_update,getDateTime());

          DebugPut("sync clicked : "+PlayerPrefs.GetInt("cloud_status",0).ToString());
          NPBinding.CloudServices.Synchronise();

          DebugPut(txt);
     }

     /// <summary>
     /// Finds "GameServiceUI" and calls Ma04 on its GameCenterManagerUIHelper. It only logs when
     /// the object is absent.
     /// </summary>
     void Ma03 ()
     {
          Debug.Log("CloudManager:Ma03");

          GameObject g = GameObject.Find("GameServiceUI");
               if (g!=null)
               {
                    Debug.Log("CloudManager:Ma03 GameServiceUI ! null");
                    g.transform.GetComponent<GameCenterManagerUIHelper>().Ma04();
               }
               else
               {
                    Debug.Log("CloudManager:Ma03 GameServiceUI null");
               }

     }
}
