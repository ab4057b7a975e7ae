/*
 * Runs the game's ads and promotions as one persistent MonoBehaviour. It reads a JSON
 * configuration, from the bundled offline_ads resource at start or from a server request with
 * timed retries, and stores the chosen networks, rotation weights, timing gates and promotion
 * settings in its fields and in StaticManager flags, then starts the selected ad SDKs. Game code
 * later calls showIntersitial, showSmartBanner or showExIntersitial. The interstitial path passes
 * a purchase gate, a first-entry skip, a level or play-count gate and a minimum-seconds gap, then
 * picks a network by a static choice, by weighted order, or by weighted order with load checks.
 * Rotation state (ad_order_id and per-name counters) and lastViewInsterstial carry over between
 * calls, and Parse must run first because it fills the lists, weights and AdMob interstitial that
 * the show paths read.
 */
using System.Collections;
using System.Collections.Generic;

using System;
using UnityEngine;
using UnityEngine.UI;
using GoogleMobileAds.Api;
using PygmyMonkey.WebRequest;
using UTNotifications;
using UnityEngine.Purchasing;
using UnityEngine.Advertisements;

/// <summary>
/// Kept alive across scenes and reduced to a single instance in Awake, so its rotation position,
/// counters and last-show time persist for the whole session.
/// </summary>
public class AdNetworkController : MonoBehaviour
{    
    /// <summary>
    /// Created by InitTo("admob"). getLoadStatus and showIntersitial call methods on it directly,
    /// so it has to exist before an "admob" entry is checked or shown.
    /// </summary>
    private InterstitialAd admob_interstitial;
    /// <summary>
    /// Replaced by each RequestAdmobBanner call and destroyed by hideSmartBanner or
    /// displaySmartBanner. Only the most recently created view is referenced here.
    /// </summary>
    public BannerView admob_bannerView;
    //url params 
    public string _market = "gplay";

    /// <summary>
    /// Default store link. Parse replaces it with the server value when that value is longer than
    /// two characters.
    /// </summary>
    public string store_market_url = "http://play.google.com/store/search?q=pub:Peltevan+Car+Parking+Games+%26+Car+simulator+series";

    //int & sdk setts
    public string param_appnext_placement_id = "YOUR_APPNEXT_PLACEMENT_ID";
    public string param_heyzap_id = "YOUR_HEYZAP_PUBLISHER_ID";
    public string param_chartboost_app_id = "YOUR_CHARTBOOST_APP_ID";
    public string param_chartboost_app_sig = "YOUR_CHARTBOOST_APP_SIGNATURE";
    public string param_admob_banner_id = "ca-app-pub-3940256099942544/6300978111";
    public string param_admob_intersitial_id = "YOUR_ADMOB_INTERSTITIAL_ID";
    public string param_admob_rewarded_video_id = "YOUR_ADMOB_REWARDED_VIDEO_ID";
    public string param_unity_ads_app_id = "YOUR_UNITY_ADS_GAME_ID";

    Dictionary<string, bool> network_load_status = new Dictionary<string, bool>()
    {
        { "admob" , false },
        { "chartboost", false },
        { "heyzap" , false },
        { "appnext" , false },
        { "unity_ads" , false },
    };

    //server side data
    public bool status_fail_tutorial = false;
    /// <summary>
    /// Time, in getTime seconds, of the last stamped interstitial. DisplayIntersitialAd adds
    /// intersitial_rate to it to decide whether enough time has passed.
    /// </summary>
    public double lastViewInsterstial = 0.0;
    /// <summary>
    /// Minimum gap in seconds between interstitials. A value of 0 shows every time. Any negative
    /// value, such as the starting -1, lets DisplayIntersitialAd show nothing until a config sets a
    /// rate.
    /// </summary>
    public int intersitial_rate = -1;

    /// <summary>
    /// Timeout in seconds for each config request made by getParams.
    /// </summary>
    static float m_TimeOut = 2.5f;
    /// <summary>
    /// Delay in seconds before the second and later config attempts.
    /// </summary>
    static float m_Delay = 2.0f;
    /// <summary>
    /// Attempt limit shared with try_index. Because both are static, every instance shares one
    /// budget, and nothing in this class resets the counter.
    /// </summary>
    static int max_try = 4;
    static int try_index = 0;

    public static int menu_music = -1;

    /// <summary>
    /// Sent as d and m in every outgoing query. getInfo stores "none" for both, and getParams reads
    /// them back from PlayerPrefs only when the fields are null.
    /// </summary>
    public string deviceId;
    public string mailAddr;
    AndroidJavaClass JavaClassObject;

    /// <summary>
    /// Selects the rotation mode used by show and TrackAd: "order", "balance" or "static". Any
    /// other value makes show display nothing.
    /// </summary>
    private string intersitial_load_type = "";
    /// <summary>
    /// Single network name used in "static" mode. Parse also adds it to its list of initialized
    /// names, so the exit network is not started twice.
    /// </summary>
    private string intersitial_static = "";
    /// <summary>
    /// Master switch read by show and InitNetworks. Parse forces it false when the no_ads purchase
    /// flag is set.
    /// </summary>
    public bool intersitial_ad_status;

    public string other_ad_image_root = "https://play.google.com/store/apps/details?id=";
    public string other_app_store_root = "https://play.google.com/store/apps/details?id=";
    public string url_static = "http://m.ads-config.example/s.php";

    /// <summary>
    /// Bundle, version and version code are appended to every outgoing query as b, v and vc.
    /// </summary>
    public string bundle = "net.obsabex.parkingsimulator.drparker.fast";
    public string version = "1.0";
    public string version_code = "1";
    public double show_ad_time = 0;
    private bool app_next_loaded = true;

    /// <summary>
    /// Index into intersitial_networks of the entry that is due next. show and TrackAd advance it
    /// when that entry's counter reaches its weight, and wrap it to 0 once it passes the end of the
    /// list.
    /// </summary>
    private int ad_order_id = 0;

    bool app_next_init = false;

    static string url;
    public string stat_url = "http://m.ads-config.example/sie.php";


    /// <summary>
    /// Copied from PlayerPrefs in getParams and sent as gpc and gml. showIntersitial reads its own
    /// fresh local copies instead of these fields.
    /// </summary>
    int game_play_count;
    int game_max_level;

    /// <summary>
    /// Parallel arrays from the config for the promotion popup: entry i of the bundles, links and
    /// names describes the same promoted app.
    /// </summary>
    JSONArray other_games_bundles;
    JSONArray other_games_bundles_link;
    JSONArray other_games_names;

    /// <summary>
    /// Parallel arrays for the promotion banner. Widths and heights are read at the same index as
    /// the bundle that gets picked.
    /// </summary>
    JSONArray other_games_banner_bundles;
    JSONArray other_games_banner_bundles_link;
    JSONArray other_games_banner_names;
    JSONArray other_games_banner_widths;
    JSONArray other_games_banner_heights;

    string other_games_banner_bundles_icon_root;

    /// <summary>
    /// Minimum init_count a player needs before the promotion popup or banner is allowed. Parse
    /// turns the feature off when the count is below the limit.
    /// </summary>
    int other_games_popup_init_limit = 0;
    int other_games_banner_init_limit = 0;
    string other_games_bundles_icon_root;
    string other_games_bundles_advertise_root;

    /// <summary>
    /// When true, the other-apps popup receives track_other_apps_track_url for reporting clicks.
    /// Parse sets it only when the config URL is longer than six characters.
    /// </summary>
    public bool track_other_apps_clicks;
    public string track_other_apps_track_url = "";                        

    public bool track_skip_level;
    public string track_skip_level_url = "";

    /// <summary>
    /// Network names and their weights from the config, aligned by index. networks_weight maps each
    /// name to how many shows it gets in a row, and networks_weight_index counts the shows in the
    /// current run.
    /// </summary>
    JSONArray intersitial_networks;
    JSONArray intersitial_networks_weight;
    Dictionary<string, int> networks_weight = new Dictionary<string, int>();
    Dictionary<string, int> networks_weight_index = new Dictionary<string, int>();

    /// <summary>
    /// Gates both showSmartBanner and hideSmartBanner. banner_ad_type then chooses between "admob"
    /// and "heyzap".
    /// </summary>
    public bool bannerAd = true;
    public bool cornerAd = false;

    public string banner_ad_type = "";
    public string corner_ad_type = "";
    public string corner_ad_other_link = "";

    /// <summary>
    /// With ads_sim on, show only reports the rotation's choice to ads_sim_url and displays
    /// nothing. getLoadStatus also reports every network as ready in that mode.
    /// </summary>
    public bool gstat = false;
    public bool ads_sim = false;
    public string ads_sim_url = "";

    public string intersitial_show_type = "";

    /// <summary>
    /// Texts and link for the new-levels alert. I_showAlertBox shows the alert only when all four
    /// are non-empty.
    /// </summary>
    string new_levels_alert_close_button_text;
    string new_levels_alert_update_button_text;
    string new_levels_alert_update_button_link;
    string new_levels_alert_message;

    /// <summary>
    /// First promoted app that checkAppInstall does not report as installed, picked by Parse for
    /// the popup and the banner.
    /// </summary>
    public string otherAppBundle;
    public string otherAppName;

    public string otherAppBannerBundle;
    public string otherAppBannerName;
    public string otherAppIcon;
    public string otherAppBanner;
    public int otherAppBanner_width;
    public int otherAppBanner_height;

    public string otherAppMarketLink;
    public string otherAppMarketBannerLink;

    public bool otherGamesBannerStatus;
    public bool otherGamesPopup;

    public bool finRecomendedApp = false;

    /// <summary>
    /// Exit interstitial settings. ex_type "int" names a network in ex_data for showExIntersitial,
    /// while "che" stores a link in ex_url plus an optional tracking link.
    /// </summary>
    public bool ex_status;
    public string ex_type = "";
    public string ex_data = "";
    public string ex_url = "";
    public string ex_track = "";

    /// <summary>
    /// Start gate for interstitials. Type "l" compares intersitial_ad_start_min with the highest
    /// level reached, and type "p" compares it with the play count. It applies only when Parse sets
    /// use_ad_start_settings.
    /// </summary>
    public string intersitial_ad_start_type = "";
    public int intersitial_ad_start_min = 3;
    public bool use_ad_start_settings;

    public bool skip_level_promotion_status;
    public bool skip_level_promotion_status_in_level_fail;
    public string skip_level_type;

    /// <summary>
    /// True when Parse runs in the "anamenu" scene. Most UI, promotion and banner settings are
    /// applied only in that case.
    /// </summary>
    bool mainMenuMode;
    public bool smart_banner_received;
    /// <summary>
    /// Set to a fixed 90 by HandleAdLoaded, not measured from the loaded banner.
    /// </summary>
    public float smart_bannner_height = 0;

    private string store_link = "";

    public void Awake()
    {
        // Marks the object to survive scene loads before the duplicate check runs, so the first
        // copy stays alive from then on.
        DontDestroyOnLoad(this);

        // When a later scene brings another copy, that copy counts two instances in its own Awake
        // and removes its GameObject, which keeps the instance that is already running.
        if (FindObjectsOfType(GetType()).Length > 1)
        {
            Destroy(gameObject);
        }
    }
    //base check vline
    public bool getLoadStatus(string network)
    {

        // In sim mode every network counts as ready, so balance mode never falls back to the next
        // entry.
        if (this.ads_sim == true)
        {
            return true;
        }

        // Requires admob_interstitial to have been created by InitTo first.
        if (network.Equals("admob") && admob_interstitial.IsLoaded())
        {
            return true;
        }

        if (network.Equals("heyzap") && HZInterstitialAd.isAvailable("default"))
        {
            return true;
        }

        if (network.Equals("unity_ads"))
        {
            return Advertisement.IsReady();
        }

        // The three appnext variants always report ready. "chartboost" and plain "appnext" reach
        // the final false, so in balance mode those entries always hand their turn to the next
        // network.
        if (network.Equals("appnext_REWARDED"))
        {
            return true;
        }

        if (network.Equals("appnext_INTERSTITIAL"))
        {
            return true;
        }

        if (network.Equals("appnext_FULL_SCREEN"))
        {
            return true;
        }

		return false;
      
    }

    public void cacheIntersitial()
    {
    }

    public void showSmartBanner()
    {
        // Cleared first, so callers can wait for HandleAdLoaded to set it again for this request.
        smart_banner_received = false;

        // A load_level of 0, 1 or 2 gets no banner. From level 3 on, the configured banner type is
        // created.
        if (PlayerPrefs.GetInt("load_level", 0) <= 2)
        {
            Debug.Log("ads never shown level < 3");
            return;
        }

        if (bannerAd)
        {
            Debug.Log("showSmartBanner");
            if (banner_ad_type.Equals("admob"))
            {
                ad_Admob_createSmartBanner();
            }

            if (banner_ad_type.Equals("heyzap"))
            {
                ad_Heyzap_showSmartBanner();
            }
        }
    }

    public void hideSmartBanner()
    {
        if (bannerAd)
        {
            // GameManager puts the level's banner here; below the fourth level there is none.
            if (banner_ad_type.Equals("admob") && admob_bannerView != null)
            {
                // Destroy does not clear the field. The next showSmartBanner builds a fresh view
                // through RequestAdmobBanner.
                admob_bannerView.Destroy();
            }

            if (banner_ad_type.Equals("heyzap"))
            {
                HZBannerAd.hide();
            }
        }
    }

    public void showIntersitial()
    {
        // A purchased ad removal stops the request here, before any other gate is checked.
        int haveNoAds = PlayerPrefs.GetInt("no_ads", 0);
        if (haveNoAds == 1)
        {
            Debug.Log("No ads purchased");
            return;
        }

        Debug.Log("SI");

        // getParams sets this flag, so the first request after a config fetch is skipped and the
        // flag is cleared. The next call proceeds normally.
        if (StaticManager.first_ad_bypass)
        {
            print("ADS ad baypassed game enter first time");
            StaticManager.first_ad_bypass = false;
            return;
        }

        Debug.Log("Intersitial show");

        // These locals shadow the fields of the same names, so the gates use current PlayerPrefs
        // values rather than the ones read in getParams.
        int level = PlayerPrefs.GetInt("load_level", 0);
        int game_max_level = PlayerPrefs.GetInt("game_max_level", 0);
        int game_play_count = PlayerPrefs.GetInt("game_play_count", 0);
        
        int final_level = 0;

        // final_level is the larger of the current level and the highest level reached. For
        // example, load_level 2 with game_max_level 5 gives 5.
        if (level >= game_max_level)
        {
            final_level = level;
        }
        else
        {
            final_level = game_max_level;
        }

        //startup time and intersitial setting
        if (use_ad_start_settings)
        {
            //test by time or level
            Debug.Log("A:true");
            
            // With intersitial_ad_start_min 3, level 2 with max 2 gives final_level 2 and no ad,
            // while level 1 with max 4 gives 4 and the ad is shown.
            if (intersitial_ad_start_type.Equals("l"))
            {
                if (intersitial_ad_start_min <= final_level)
                {
                    Debug.Log("A:l:" + intersitial_ad_start_min + ":" + final_level);
                    DisplayIntersitialAd();
                }
                else
                {
                    Debug.Log("A:! l:" + intersitial_ad_start_min + ":" + final_level);
                }
            }

            // With intersitial_ad_start_min 3, a game_play_count of 3 shows the ad and a count of
            // 2 does not.
            if (intersitial_ad_start_type.Equals("p"))
            {
                if (intersitial_ad_start_min <= game_play_count)
                {
                    Debug.Log("A: p:" + intersitial_ad_start_min + ":" + game_play_count);
                    DisplayIntersitialAd();
                }
                else
                {
                    Debug.Log("A:! p:" + intersitial_ad_start_min + ":" + game_play_count);
                }
            }
        }
        else
        {
            Debug.Log("A:use:!");
            // Without server start settings only the current load_level counts, and it must be 3
            // or more.
            if (level > 2)
            {
                Debug.Log("A:show");
                DisplayIntersitialAd();
            }
            else
            {
                Debug.Log("A:! level < 3");
            }
        }
    }

    private void DisplayIntersitialAd()
    {
        

        // Only differences between getTime values matter here, so the epoch chosen in getTime has
        // no effect on the gap.
        double timeNow = getTime();
        if (intersitial_rate > 0)
        {
            double timelastView = lastViewInsterstial + intersitial_rate;
            Debug.Log("Ads:" + timeNow.ToString() + " " + timelastView.ToString());
            // Example with lastViewInsterstial 1000 and a rate of 40: nothing happens at 1040, and
            // show runs at 1041.
            if (timeNow > lastViewInsterstial + intersitial_rate)
            {
                // The stamp is skipped when the load type is "static" or when intersitial_static
                // is "admob". In the AdMob path, showIntersitial stamps the time itself, and only
                // after a loaded ad is actually shown.
                if (!intersitial_load_type.Equals("static") && !intersitial_static.Equals("admob"))
                {
                    lastViewInsterstial = timeNow;
                }
                show();
            }
        }

        // A rate of 0 bypasses the timing check. A negative rate matches neither branch, so no ad
        // is shown.
        if (intersitial_rate == 0)
        {
            show();
        }
    }

    private void showNextIntersitial()
    {
        // Looks at the entry after ad_order_id and wraps to 0. For example, with [admob,
        // unity_ads] and ad_order_id 1 it picks index 0, admob. It changes neither ad_order_id nor
        // any counter; the caller does that.
        int next_game_id = ad_order_id + 1;

        if (next_game_id >= intersitial_networks.Count)
        {
            next_game_id = 0;
        }

        // Only plain network names have a branch here, so an appnext_ variant at the next index
        // shows nothing. The chosen network is shown without its own readiness check.
        if (intersitial_networks[next_game_id].Value.Equals("unity_ads"))
        {
            showIntersitial("unity_ads");
        }

        if (intersitial_networks[next_game_id].Value.Equals("admob"))
        {
            showIntersitial("admob");
        }

        if (intersitial_networks[next_game_id].Value.Equals("chartboost"))
        {
            showIntersitial("chartboost");
        }

        if (intersitial_networks[next_game_id].Value.Equals("heyzap"))
        {
            showIntersitial("heyzap");
        }

        if (intersitial_networks[next_game_id].Value.Equals("appnext"))
        {
            showIntersitial("appnext");
        }

    }

    private void TrackAdProvider(string ne)
    {
        
            // Reports which network the rotation picked, using the same device, build and progress
            // fields as the config query, joined as given.
            string our_url = this.ads_sim_url + "?d=" + this.deviceId +
                "&language=" + Application.systemLanguage.ToString() +
                "&provider=" + ne +
                "&m=" + this.mailAddr +
                "&b=" + this.bundle +
                "&v=" + this.version +
                "&vc=" + this.version_code +
                "&gpc=" + this.game_play_count.ToString() +
                "&gml=" + this.game_max_level.ToString();

            Debug.Log(our_url);

            // The WWW request starts when it is constructed. The coroutine only waits for it and
            // logs the outcome.
            WWW www = new WWW(our_url);
            StartCoroutine(WaitForRequestAdTrack(www));
    }

    private void TrackAd()
    {
        // Steps the same ad_order_id and per-name counters as show, but reports the name instead
        // of showing an ad. Order mode handles admob, appnext, heyzap and chartboost, and balance
        // mode also handles unity_ads. A name with no branch leaves the position unchanged.
        if (intersitial_load_type.Equals("order"))
        {
            // Wraps first, so an index pushed past the end by the previous advance points back at
            // entry 0.
            if (ad_order_id >= intersitial_networks.Count)
            {
                ad_order_id = 0;
            }

            if (intersitial_networks[ad_order_id].Value.Equals("admob"))
            {
                TrackAdProvider("admob");
                // Example with an admob weight of 2: the first call moves the counter to 1 and
                // admob stays due; the second call reaches 2, resets the counter and moves to the
                // next entry.
                networks_weight_index[intersitial_networks[ad_order_id]]++;

                if (networks_weight_index[intersitial_networks[ad_order_id]] >=  networks_weight[intersitial_networks[ad_order_id]])
                {
                    networks_weight_index[intersitial_networks[ad_order_id]] = 0;
                    ad_order_id++;
                    return;
                }
            }

            if (intersitial_networks[ad_order_id].Value.Equals("appnext"))
            {
                TrackAdProvider("appnext");
                networks_weight_index[intersitial_networks[ad_order_id]]++;

                if (networks_weight_index[intersitial_networks[ad_order_id]] >= networks_weight[intersitial_networks[ad_order_id]])
                {
                    networks_weight_index[intersitial_networks[ad_order_id]] = 0;
                    ad_order_id++;
                    return;
                }
            }

            if (intersitial_networks[ad_order_id].Value.Equals("heyzap"))
            {
                TrackAdProvider("heyzap");
                networks_weight_index[intersitial_networks[ad_order_id]]++;

                if (networks_weight_index[intersitial_networks[ad_order_id]] >= networks_weight[intersitial_networks[ad_order_id]])
                {
                    networks_weight_index[intersitial_networks[ad_order_id]] = 0;
                    ad_order_id++;
                    return;
                }
            }

            if (intersitial_networks[ad_order_id].Value.Equals("chartboost"))
            {
                TrackAdProvider("chartboost");
                networks_weight_index[intersitial_networks[ad_order_id]]++;

                if (networks_weight_index[intersitial_networks[ad_order_id]] >= networks_weight[intersitial_networks[ad_order_id]])
                {
                    networks_weight_index[intersitial_networks[ad_order_id]] = 0;
                    ad_order_id++;
                    return;
                }
            }
        }
        else if (intersitial_load_type.Equals("balance"))
        {
            if (ad_order_id >= intersitial_networks.Count)
            {
                ad_order_id = 0;
            }

            if (intersitial_networks[ad_order_id].Value.Equals("admob"))
            {
                TrackAdProvider("admob");
                networks_weight_index[intersitial_networks[ad_order_id]]++;

                if (networks_weight_index[intersitial_networks[ad_order_id]] >= networks_weight[intersitial_networks[ad_order_id]])
                {
                    networks_weight_index[intersitial_networks[ad_order_id]] = 0;
                    ad_order_id++;
                    return;
                }
            }

            if (intersitial_networks[ad_order_id].Value.Equals("unity_ads"))
            {
                TrackAdProvider("unity_ads");
                networks_weight_index[intersitial_networks[ad_order_id]]++;

                if (networks_weight_index[intersitial_networks[ad_order_id]] >= networks_weight[intersitial_networks[ad_order_id]])
                {
                    networks_weight_index[intersitial_networks[ad_order_id]] = 0;
                    ad_order_id++;
                    return;
                }
            }

            if (intersitial_networks[ad_order_id].Value.Equals("appnext"))
            {
                TrackAdProvider("appnext");
                networks_weight_index[intersitial_networks[ad_order_id]]++;

                if (networks_weight_index[intersitial_networks[ad_order_id]] >= networks_weight[intersitial_networks[ad_order_id]])
                {
                    networks_weight_index[intersitial_networks[ad_order_id]] = 0;
                    ad_order_id++;
                    return;
                }
            }

            if (intersitial_networks[ad_order_id].Value.Equals("heyzap"))
            {
                TrackAdProvider("heyzap");
                networks_weight_index[intersitial_networks[ad_order_id]]++;

                if (networks_weight_index[intersitial_networks[ad_order_id]] >= networks_weight[intersitial_networks[ad_order_id]])
                {
                    networks_weight_index[intersitial_networks[ad_order_id]] = 0;
                    ad_order_id++;
                    return;
                }
            }

            if (intersitial_networks[ad_order_id].Value.Equals("chartboost"))
            {
                TrackAdProvider("chartboost");
                networks_weight_index[intersitial_networks[ad_order_id]]++;

                if (networks_weight_index[intersitial_networks[ad_order_id]] >= networks_weight[intersitial_networks[ad_order_id]])
                {
                    networks_weight_index[intersitial_networks[ad_order_id]] = 0;
                    ad_order_id++;
                    return;
                }
            }
        }
        else if (intersitial_load_type.Equals("static"))
        {
            //single ad
            if (this.intersitial_static.Equals("admob"))
            {
                TrackAdProvider("admob");
            }

            if (this.intersitial_static.Equals("appnext"))
            {
                TrackAdProvider("appnext");
            }

            if (this.intersitial_static.Equals("heyzap"))
            {
                TrackAdProvider("heyzap");
            }

            if (this.intersitial_static.Equals("chartboost"))
            {
                TrackAdProvider("chartboost");
            }
        }
    }

    void show()
    {
        // Sim mode ends here after reporting, even when intersitial_ad_status is false.
        if (ads_sim)
        {
            Debug.Log("Ad tracked");
            TrackAd();
            return;
        }

        if (!intersitial_ad_status)
        {
            Debug.Log("intersitial false");
            return;
        }

        Debug.Log("intersitial TRUE");

        Debug.Log("Ad Launched :" + intersitial_load_type);

        // Order mode shows the due entry without checking readiness, counts the attempt, and moves
        // on after weight attempts. An entry whose ad is not loaded still uses up its turn.
        if (intersitial_load_type.Equals("order"))
        {
            // Wrapping before the lookup keeps the index valid after the previous call advanced
            // past the last entry.
            if (ad_order_id >= intersitial_networks.Count)
            {
                ad_order_id = 0;
            }

            // The appnext_ variants go through showAppNextVideo and plain names go through
            // showIntersitial. The per-name counter is bumped either way.
            if (intersitial_networks[ad_order_id].Value.Equals("appnext_INTERSTITIAL"))
            {
                showAppNextVideo("appnext_INTERSTITIAL");
                networks_weight_index[intersitial_networks[ad_order_id]]++;
                if (networks_weight_index[intersitial_networks[ad_order_id]] >= networks_weight[intersitial_networks[ad_order_id]])
                {
                    networks_weight_index[intersitial_networks[ad_order_id]] = 0;
                    ad_order_id++;
                    return;
                }
            }

            if (intersitial_networks[ad_order_id].Value.Equals("appnext_FULL_SCREEN"))
            {
                showAppNextVideo("appnext_FULL_SCREEN");
                networks_weight_index[intersitial_networks[ad_order_id]]++;
                if (networks_weight_index[intersitial_networks[ad_order_id]] >= networks_weight[intersitial_networks[ad_order_id]])
                {
                    networks_weight_index[intersitial_networks[ad_order_id]] = 0;
                    ad_order_id++;
                    return;
                }
            }

            if (intersitial_networks[ad_order_id].Value.Equals("appnext_REWARDED"))
            {
                showAppNextVideo("appnext_REWARDED");
                networks_weight_index[intersitial_networks[ad_order_id]]++;
                if (networks_weight_index[intersitial_networks[ad_order_id]] >= networks_weight[intersitial_networks[ad_order_id]])
                {
                    networks_weight_index[intersitial_networks[ad_order_id]] = 0;
                    ad_order_id++;
                    return;
                }
            }

            if (intersitial_networks[ad_order_id].Value.Equals("unity_ads"))
            {
                showIntersitial("unity_ads");
                networks_weight_index[intersitial_networks[ad_order_id]]++;
                if (networks_weight_index[intersitial_networks[ad_order_id]] >= networks_weight[intersitial_networks[ad_order_id]])
                {
                    networks_weight_index[intersitial_networks[ad_order_id]] = 0;
                    ad_order_id++;
                    return;
                }
            }

            // Example with [admob, heyzap] and weights [2, 1]: successive calls give admob, admob,
            // heyzap, then wrap to admob again.
            if (intersitial_networks[ad_order_id].Value.Equals("admob"))
            {
                showIntersitial("admob");
                networks_weight_index[intersitial_networks[ad_order_id]]++;
                if (networks_weight_index[intersitial_networks[ad_order_id]] >= networks_weight[intersitial_networks[ad_order_id]])
                {
                    networks_weight_index[intersitial_networks[ad_order_id]] = 0;
                    ad_order_id++;
                    return;
                }
            }

            if (intersitial_networks[ad_order_id].Value.Equals("appnext"))
            {
                showIntersitial("appnext");
                networks_weight_index[intersitial_networks[ad_order_id]]++;
                if (networks_weight_index[intersitial_networks[ad_order_id]] >= networks_weight[intersitial_networks[ad_order_id]])
                {
                    networks_weight_index[intersitial_networks[ad_order_id]] = 0;
                    ad_order_id++;
                    return;
                }
            }

            if (intersitial_networks[ad_order_id].Value.Equals("heyzap"))
            {
                showIntersitial("heyzap");
                networks_weight_index[intersitial_networks[ad_order_id]]++;
                if (networks_weight_index[intersitial_networks[ad_order_id]] >= networks_weight[intersitial_networks[ad_order_id]])
                {
                    networks_weight_index[intersitial_networks[ad_order_id]] = 0;
                    ad_order_id++;
                    return;
                }
            }

            if (intersitial_networks[ad_order_id].Value.Equals("chartboost"))
            {
                showIntersitial("chartboost");
                networks_weight_index[intersitial_networks[ad_order_id]]++;
                if (networks_weight_index[intersitial_networks[ad_order_id]] >= networks_weight[intersitial_networks[ad_order_id]])
                {
                    networks_weight_index[intersitial_networks[ad_order_id]] = 0;
                    ad_order_id++;
                    return;
                }
            }
        }
        else if (intersitial_load_type.Equals("balance"))
        {
            // Balance mode checks readiness first. A ready entry is shown and counted as in order
            // mode. An unready entry hands this turn to the following entry through
            // showNextIntersitial, resets its own counter and advances, so its next turn starts a
            // fresh run.
            if (ad_order_id >= intersitial_networks.Count)
            {
                ad_order_id = 0;
            }

            if (intersitial_networks[ad_order_id].Value.Equals("appnext_INTERSTITIAL"))
            {
                // Example with [admob w2, unity_ads w1] and AdMob not loaded at index 0: unity_ads
                // is shown through the fallback, the admob counter is set to 0 and ad_order_id
                // becomes 1, so the next call starts at unity_ads.
                if (!getLoadStatus("appnext_INTERSTITIAL"))
                {
                    showNextIntersitial();
                    networks_weight_index[intersitial_networks[ad_order_id]] = 0;
                    ad_order_id++;
                    return;
                }
                else
                {
                    showAppNextVideo("appnext_INTERSTITIAL");
                    networks_weight_index[intersitial_networks[ad_order_id]]++;
                 
                    if (networks_weight_index[intersitial_networks[ad_order_id]] >= networks_weight[intersitial_networks[ad_order_id]])
                    {
                        networks_weight_index[intersitial_networks[ad_order_id]] = 0;
                        ad_order_id++;
                        return;
                        
                    }
                }
            }

            if (intersitial_networks[ad_order_id].Value.Equals("appnext_FULL_SCREEN"))
            {
                if (!getLoadStatus("appnext_FULL_SCREEN"))
                {
                    showNextIntersitial();
                    networks_weight_index[intersitial_networks[ad_order_id]] = 0;
                    ad_order_id++;
                    return;
                }
                else
                {
                    showAppNextVideo("appnext_FULL_SCREEN");
                    networks_weight_index[intersitial_networks[ad_order_id]]++;
                    if (networks_weight_index[intersitial_networks[ad_order_id]] >= networks_weight[intersitial_networks[ad_order_id]])
                    {
                        networks_weight_index[intersitial_networks[ad_order_id]] = 0;
                        ad_order_id++;
                        return;
                    }
                }
            }

            if (intersitial_networks[ad_order_id].Value.Equals("unity_ads"))
            {
                if (!getLoadStatus("unity_ads"))
                {
                    showNextIntersitial();
                    networks_weight_index[intersitial_networks[ad_order_id]] = 0;
                    ad_order_id++;
                    return;
                }
                else
                {
                    showIntersitial("unity_ads");
                    networks_weight_index[intersitial_networks[ad_order_id]]++;
                    if (networks_weight_index[intersitial_networks[ad_order_id]] >= networks_weight[intersitial_networks[ad_order_id]])
                    {
                        networks_weight_index[intersitial_networks[ad_order_id]] = 0;
                        ad_order_id++;
                        return;
                    }
                }
            }

            if (intersitial_networks[ad_order_id].Value.Equals("appnext_REWARDED"))
            {
                if (!getLoadStatus("appnext_REWARDED"))
                {
                    showNextIntersitial();
                    networks_weight_index[intersitial_networks[ad_order_id]] = 0;
                    ad_order_id++;
                    return;
                }
                else
                {
                    showAppNextVideo("appnext_REWARDED");
                    networks_weight_index[intersitial_networks[ad_order_id]]++;
                    if (networks_weight_index[intersitial_networks[ad_order_id]] >= networks_weight[intersitial_networks[ad_order_id]])
                    {
                        networks_weight_index[intersitial_networks[ad_order_id]] = 0;
                        ad_order_id++;
                        return;
                    }
                }
            }

            if (intersitial_networks[ad_order_id].Value.Equals("admob"))
            {
                if (!getLoadStatus("admob"))
                {
                    showNextIntersitial();
                    networks_weight_index[intersitial_networks[ad_order_id]] = 0;
                    ad_order_id++;
                    return;
                }
                else
                {
                    showIntersitial("admob");
                    networks_weight_index[intersitial_networks[ad_order_id]]++;
                    if (networks_weight_index[intersitial_networks[ad_order_id]] >= networks_weight[intersitial_networks[ad_order_id]])
                    {
                        networks_weight_index[intersitial_networks[ad_order_id]] = 0;
                        ad_order_id++;
                        return;
                    }
                }
            }

            if (intersitial_networks[ad_order_id].Value.Equals("appnext"))
            {
                if (!getLoadStatus("appnext"))
                {
                    showNextIntersitial();
                    networks_weight_index[intersitial_networks[ad_order_id]] = 0;
                    ad_order_id++;
                    return;
                }
                else
                {
                    showIntersitial("appnext");
                    networks_weight_index[intersitial_networks[ad_order_id]]++;
                    if (networks_weight_index[intersitial_networks[ad_order_id]] >= networks_weight[intersitial_networks[ad_order_id]])
                    {
                        networks_weight_index[intersitial_networks[ad_order_id]] = 0;
                        ad_order_id++;
                        return;
                    }
                }
            }

            if (intersitial_networks[ad_order_id].Value.Equals("heyzap"))
            {
                if (!getLoadStatus("heyzap"))
                {
                    showNextIntersitial();
                    networks_weight_index[intersitial_networks[ad_order_id]] = 0;
                    ad_order_id++;
                    return;
                }
                else
                {
                    showIntersitial("heyzap");
                    networks_weight_index[intersitial_networks[ad_order_id]]++;
                    if (networks_weight_index[intersitial_networks[ad_order_id]] >= networks_weight[intersitial_networks[ad_order_id]])
                    {
                        networks_weight_index[intersitial_networks[ad_order_id]] = 0;
                        ad_order_id++;
                        return;
                    }
                }
            }

            if (intersitial_networks[ad_order_id].Value.Equals("chartboost"))
            {
                if (!getLoadStatus("chartboost"))
                {
                    showNextIntersitial();
                    networks_weight_index[intersitial_networks[ad_order_id]] = 0;
                    ad_order_id++;
                    return;
                }
                else
                {
                    showIntersitial("chartboost");
                    networks_weight_index[intersitial_networks[ad_order_id]]++;
                    if (networks_weight_index[intersitial_networks[ad_order_id]] >= networks_weight[intersitial_networks[ad_order_id]])
                    {
                        networks_weight_index[intersitial_networks[ad_order_id]] = 0;
                        ad_order_id++;
                        return;
                    }
                }
            }
        }
        else if (intersitial_load_type.Equals("static"))
        {
            if (this.intersitial_static.Equals("unity_ads"))
            {
                showIntersitial("unity_ads");
            }

            if (this.intersitial_static.Equals("admob"))
            {
                showIntersitial("admob");
            }

            if (this.intersitial_static.Equals("appnext"))
            {
                showIntersitial("appnext");
            }

            if (this.intersitial_static.Equals("heyzap"))
            {
                showIntersitial("heyzap");
            }

            if (this.intersitial_static.Equals("chartboost"))
            {
                showIntersitial("chartboost");
            }

            // The appnext_ variants are routed to showAppNextVideo rather than showIntersitial.
            if (this.intersitial_static.Equals("appnext_FULL_SCREEN"))
            {
                showAppNextVideo("appnext_FULL_SCREEN");
            }

            if (this.intersitial_static.Equals("appnext_INTERSTITIAL"))
            {
                showAppNextVideo("appnext_INTERSTITIAL");
            }

            if (this.intersitial_static.Equals("appnext_REWARDED"))
            {
                showAppNextVideo("appnext_REWARDED");
            }
        }

    }

    public void showExIntersitial()
    {
        // Shows the exit interstitial named by ex_data. The appnext variants return early. Other
        // names set StaticManager.exit_close_button first and then go through the per-network
        // show, which still honours the no_ads purchase.
        Debug.Log("showExIntersitial:" + ex_data);

        if (ex_data.Equals("appnext_FULL_SCREEN"))
        {
            showAppNextVideo("appnext_FULL_SCREEN");
            return;
        }

        if (ex_data.Equals("appnext_INTERSTITIAL"))
        {
            showAppNextVideo("appnext_INTERSTITIAL");
            return;
        }

        if (ex_data.Equals("appnext_REWARDED"))
        {
            showAppNextVideo("appnext_REWARDED");
            return;
        }

        // Set before the show call, and therefore set even when showIntersitial then returns
        // because of a no_ads purchase or an unready network.
        StaticManager.exit_close_button = true;
        showIntersitial(ex_data);
    }

    void showIntersitial(string ne)
    {
        // The purchase check is repeated here because show, showNextIntersitial and
        // showExIntersitial reach this method without passing the public showIntersitial gates.
        int haveNoAds = PlayerPrefs.GetInt("no_ads", 0);
        if (haveNoAds == 1)
        {
            Debug.Log("No ads purchased");
            return;
        }

        Debug.Log("show showIntersitial:" + ne);

        if (ne.Equals("heyzap"))
        {
            // The "default" Heyzap tag is shown without a readiness check in this method. Balance
            // mode checks isAvailable first through getLoadStatus.
            HZInterstitialAd.show("default");
        }

        if (ne.Equals("admob"))
        {
            // A shown ad is stamped with getTime, and a new load starts at once so the next turn
            // has an ad ready. When nothing is loaded, only a load starts and this turn shows
            // nothing.
            if (admob_interstitial.IsLoaded())
            {
                admob_interstitial.Show();
                lastViewInsterstial = getTime();
                Debug.Log("admob launched lastViewInsterstial changed:"+lastViewInsterstial);
                admob_interstitial.LoadAd(this.CreateAdRequest());
            }
            else
            {
                admob_interstitial.LoadAd(this.CreateAdRequest());
                Debug.Log("show showIntersitial: admob not loaded");
            }
        }

        // Unity Ads is shown only when ready; otherwise the turn passes with no ad. "chartboost"
        // and "appnext" have no branch in this method and show nothing.
        if (ne.Equals("unity_ads"))
        {            
            if (Advertisement.IsReady())
            {
                Advertisement.Show();
            }
            else
            {
                print("unity ads not ready");
            }
        }
    }

    public double getTime()
    {
        // Seconds since 1970-01-01 08:00 UTC. The fixed offset cancels out, because the result is
        // only compared with other getTime values plus intersitial_rate.
        System.DateTime doomsDay = new DateTime(1970, 1, 1, 8, 0, 0, DateTimeKind.Utc);
        double secondsSinceDooms = (DateTime.UtcNow - doomsDay).TotalSeconds;
        return secondsSinceDooms;
    }

    // Use this for initialization
    void Start()
    {
        _Start();
    }

    public void _Start()
    {

        Debug.Log("Admanager started !");

        Debug.Log("Admanager Startted offline do");
        // Applies the bundled offline_ads text through the same Parse used for server replies, so
        // ad setup at start needs no network request.
        TextAsset txt = Resources.Load("offline_ads") as TextAsset;
        Parse(txt.text.ToString());
        Debug.Log(txt.text.ToString());
        Debug.Log("Admanager Startted offline done");
        Debug.Break();
    }

    private void loadlevel()
    {
        // Loads the scene named "Ex2" through the older scene API.
        Application.LoadLevel("Ex2");
    }

    public void RequestAdmobBanner()
    {
        // Each call builds a new smart-size banner at the top and overwrites admob_bannerView, so
        // hideSmartBanner only destroys the most recent one.
        this.admob_bannerView = new BannerView(param_admob_banner_id, AdSize.SmartBanner, AdPosition.Top);
        // Called when an ad request has successfully loaded.
        this.admob_bannerView.OnAdLoaded += this.HandleAdLoaded;
        // Called when an ad request failed to load.
        this.admob_bannerView.OnAdFailedToLoad += this.HandleAdFailedToLoad;
        // Called when an ad is clicked.
        this.admob_bannerView.OnAdOpening += this.HandleAdOpened;
        // Called when the user returned from the app after an ad click.
        this.admob_bannerView.OnAdClosed += this.HandleAdClosed;
        // Called when the ad click caused the user to leave the application.
        this.admob_bannerView.OnAdLeavingApplication += this.HandleAdLeftApplication;
       
        // Loading starts now. HandleAdLoaded later sets smart_banner_received and the height; a
        // failed load only logs.
        this.admob_bannerView.LoadAd(this.CreateAdRequest());
    }

    public AdRequest CreateAdRequest()
    {
        // One shared request shape for banner and interstitial loads. It registers the simulator
        // and one listed device as test devices and adds a single keyword.
        return new AdRequest.Builder()
            .AddTestDevice(AdRequest.TestDeviceSimulator)
            .AddTestDevice("0123456789ABCDEF0123456789ABCDEF")
            .AddKeyword("game")
            .Build();
    }

    public void InitTo(string cNet)
    {
        {
            // Matches one network name per call. Names with no branch, including "chartboost",
            // "appnext" and "corner_appnext", do nothing.
            if (cNet.Equals("unity_ads"))
            {
                if (Advertisement.isSupported)
                {
                    // The second argument is the test-mode flag, passed as false. Initialization
                    // is skipped on platforms Unity Ads does not support.
                    Advertisement.Initialize(this.param_unity_ads_app_id, false);
                }
            }

            if (cNet.Equals("admob"))
            {
                // Each call replaces the interstitial with a new object and starts its first load,
                // so calling it again discards any ad already loaded.
                this.admob_interstitial = new InterstitialAd(this.param_admob_intersitial_id);
                this.admob_interstitial.LoadAd(this.CreateAdRequest());
                
            }

            if (cNet.Equals("heyzap"))
            {
                // Starts Heyzap once with the configured publisher id and the no-options flag.
                global::HeyzapAds.start(this.param_heyzap_id, HeyzapAds.FLAG_NO_OPTIONS);
            }

            if (cNet.Equals("appnext_INTERSTITIAL"))
            {
                print("appnext_INTERSTITIAL init");
            }

            if (cNet.Equals("appnext_FULL_SCREEN"))
            {
                print("appnext_FULL_SCREEN init");
            }

            if (cNet.Equals("appnext_REWARDED"))
            {
                print("appnext_REWARDED init");
            }
        }
    }

    public void InitNetworks(JSONArray intersitial_networks)
    {
        // Nothing is initialized while interstitials are off, and that includes the corner ad.
        if (!intersitial_ad_status)
        {
            return;
        }

        // Static mode initializes only intersitial_static and ignores the list passed in.
        if (this.intersitial_load_type.Equals("static"))
        {
            if (this.intersitial_static.Equals("appnext"))
            {
                this.app_next_init = true;
            }

            InitTo(this.intersitial_static);
        }
        else
        {
            for (int i = 0; i < intersitial_networks.Count; i++)
            {
                // A name listed twice is initialized twice. For admob, that replaces the
                // interstitial object with a new one.
                string network = (string)intersitial_networks[i];
                InitTo(network);
                if (network.Equals("appnext"))
                {
                    this.app_next_init = true;
                }
            }
        }

        if (corner_ad_type.Equals("appnext"))
        {
            // Marks appnext as started for the corner ad; InitTo has no branch for this name.
            InitTo("corner_appnext");
            this.app_next_init = true;
        }

        if (this.cornerAd)
        {
            // The corner ad starts one second later through corner_adInit, which checks cornerAd
            // again at that time.
            Invoke("corner_adInit", 1);
        }
	}

    public void corner_adInit()
    {
        if (this.cornerAd)
        {
            showCornerAd();

        }
    }
    public void getInfo()
    {
        // Stores fixed "none" placeholders for the identifiers sent in every query, and persists
        // them so getParams can read them back.
        deviceId = "none";
        mailAddr = "none";

        PlayerPrefs.SetString("deviceId", deviceId);
        PlayerPrefs.SetString("mailAddr", mailAddr);
    }

    void getParams()
    {
        // Arms the one-time skip, so the first interstitial request after this fetch is not shown.
        StaticManager.first_ad_bypass = true;

        game_play_count = PlayerPrefs.GetInt("game_play_count", 0);
        game_max_level = PlayerPrefs.GetInt("game_max_level", 0);

        // Identifiers are taken from PlayerPrefs only when the fields are null.
        if (this.deviceId == null)
        {
            this.deviceId = PlayerPrefs.GetString("deviceId");
        }

        if (this.mailAddr == null)
        {
            this.mailAddr = PlayerPrefs.GetString("mailAddr");
        }

        int sright = PlayerPrefs.GetInt("sright", 0);

        Debug.Log("getParams");

        // The query carries device, start count, language, build, progress and market values. Each
        // value is appended as given.
        string our_url = this.url_static +
            "?d=" + this.deviceId +
            "&sc=" + sright.ToString() +
            "&language=" + Application.systemLanguage.ToString() +
            "&m=" + this.mailAddr +
            "&b=" + this.bundle +
            "&v=" + this.version +
            "&vc=" + this.version_code +
            "&gpc=" + this.game_play_count.ToString() +
            "&gml=" + this.game_max_level.ToString() +
            "&market=" + this._market;

        Debug.Log(our_url);
        // try_index counts attempts. Attempt 1 is sent at once, and attempts 2 and later wait
        // m_Delay seconds first; each attempt has an m_TimeOut limit.
        try_index++;
        if (try_index == 1)
        {
            Debug.Log("ADNETWORK WebRequest " + try_index + " m_TimeOut:" + m_TimeOut);
            WebRequest.Request(our_url, m_TimeOut, this, request => { OnRequestDone(request); });
        }
        else
        {
            Debug.Log("ADNETWORK WebRequest " + try_index + " with delay " + m_Delay + " m_TimeOut:" + m_TimeOut);
            WebRequest.Request(our_url,m_TimeOut, m_Delay, this, request => { OnRequestDone(request); });
        }

    }

    private void OnRequestDone(WebRequest request)
    {
        Debug.Log("ADNETWORK State: " + request.GetState());
        switch (request.GetState())
        {
            case WebRequest.State.DONE:
                Debug.Log("ADNETWORK Request done !");
                // A successful reply goes straight to Parse and ends the retry chain.
                Parse(request.www.text);
                break;

            case WebRequest.State.ERROR:
                Debug.Log("ADNETWORK An error occured (elapsedDuration: " + request.elapsedDuration + "): " + request.www.error);
                // The error path first applies fallback settings: static AdMob with a 40 second
                // gap, with AdMob initialized. This keeps interstitials working even if every
                // retry fails.
                StaticManager.adnetwork_last_transaction_have_error = true;
                RateUsControl();
                //default settings
                Debug.Log("ADNETWORK default ad properties applied");
                this.intersitial_show_type = "after";
                this.intersitial_rate = 40;
                this.intersitial_ad_status = true;
                this.intersitial_static = "admob";
                this.intersitial_load_type = "static";

                InitTo(this.intersitial_static);

                // Retry example with max_try 4: after failed attempt 3, 4 > 3 and another request
                // is sent. After attempt 4 the check fails and adnetwork_controller_checked is
                // set, so at most four requests are made.
                if (max_try > try_index)
                {
                    Debug.Log("ADNETWORK The request  error occured ! (elapsedDuration: " + request.elapsedDuration + ") re trying "+try_index+"/"+max_try);
                    getParams();
                }
                else
                {
                    StaticManager.adnetwork_controller_checked = true;
                }
                break;

            // NO_RESULT changes nothing and does not retry.
            case WebRequest.State.NO_RESULT:
                break;

            // Timeouts retry like errors but apply no fallback settings, so a final timeout keeps
            // whatever config was parsed before.
            case WebRequest.State.TIMEOUT:
                if (max_try > try_index)
                {
                    Debug.Log("ADNETWORK The request timed out! (elapsedDuration: " + request.elapsedDuration + ") re trying " + try_index + "/" + max_try);
                    getParams();
                }
                else
                {
                    StaticManager.adnetwork_controller_checked = true;
                }
                    break;
        }
    }

    bool checkAppInstall(string bundleID)
    {
        // Reports every bundle as not installed, so the promotion loops in Parse pick the first
        // bundle of each list.
        return false;
    }

    public bool appnextVideoStatus()
    {
        // Always reports false.
        return false;
    }

    private void Parse(string js)
    {
        // mainMenuMode decides whether the UI, promotion and banner section runs. The interstitial
        // section after that block runs in any scene.
        if (Application.loadedLevelName == "anamenu")
        {
            mainMenuMode = true;
        }
        else
        {
            mainMenuMode = false;
        }

        JSONNode data = JSON.Parse(js);
        // The whole parse sits in one try block. Any exception, such as a missing MainMenuUI
        // object, ends it at that point, keeps settings already assigned, and skips everything
        // after, including interstitial setup.
        try
        {
            bool _banner_ad_status = data["banner_ad_status"].AsBool;
            bool _corner_ad_status = data["corner_ad_status"].AsBool;

            //bonus page 90 controller open
            bool bonus_def_open = data["bonus_def_open"].AsBool;

            // bonus_def_open unlocks the 90_0 bonus pref once. In the main menu it also hides the
            // locked_90 object when that object exists.
            if (bonus_def_open == true)
            {
                if (PlayerPrefs.GetInt("90_0", 0) == 0)
                {
                    PlayerPrefs.SetInt("90_0", 1);

                }
                if (Application.loadedLevelName.ToString().Equals("anamenu"))
                {
                    GameObject localLock = GameObject.Find("locked_90");
                    if (localLock != null)
                    {
                        localLock.transform.gameObject.SetActive(false);
                    }
                }
            }

            bool bonus_already_tip = data["bonus_already_tip"].AsBool;
            if (bonus_already_tip == true)
            {
                StaticManager.bonus_already_tip = true;
            }


            if (mainMenuMode)
            {
                bool update_note = data["update_note"].AsBool;
                if (update_note == true)
                {
                    // update_date keeps the node's ToString text as it is, with no quote removal.
                    string update_date = data["update_date"].ToString();
                    StaticManager.update_note = true;
                    StaticManager.update_date = update_date;
                }

                bool c_bon_theme_status = data["c_bon_theme_status"].AsBool;
                if (c_bon_theme_status == true)
                {
                    StaticManager.use_custom_bonus_theme_message = true;
                    StaticManager.custom_bonus_theme_message = data["c_bon_theme_mes_type"].AsInt;
                }

                //promotion skip data
                bool slp_status = data["slp_status"].AsBool;
                // The level-fail flag is read even when slp_status is off.
                skip_level_promotion_status_in_level_fail = data["slp_status_in_level_fail"].AsBool;

                if (slp_status == true)
                {
                    // The type has its quotes removed. The button text and message below have
                    // quotes replaced by spaces, so a quoted Skip arrives as Skip with one space
                    // on each side.
                    StaticManager.skip_level_type = data["slp_type"].ToString().Replace("\"", "");
                    skip_level_promotion_status = true;
                    string slp_text = data["slp_text"].ToString();
                    string slp_button_text = data["slp_button_text"].ToString();
                    int slp_value = data["slp_value"].AsInt;
                    bool slp_track = data["slp_track"].AsBool;
                    bool slp_click = data["slp_click"].AsBool;
                    bool slp_bypass_prompt = data["slp_bypass_prompt"].AsBool;
                    bool slp_watch = data["slp_watch"].AsBool;

                    StaticManager.skip_level_promotion_click = slp_click;
                    StaticManager.skip_level_promotion_watch = slp_watch;

                    StaticManager.skip_level_promotion_track = slp_track;
                    StaticManager.skip_level_promotion_button_text = slp_button_text.Replace('"', ' ');
                    StaticManager.skip_level_promotion_text = slp_text.Replace('"', ' ');
                    StaticManager.skip_level_promotion_value = slp_value;
                    StaticManager.skip_level_promotion_bypass_prompt = slp_bypass_prompt;

                    // The promotion button is switched on through MainMenuController. If
                    // MainMenuUI is absent, the resulting exception ends the parse here.
                    GameObject lo = GameObject.Find("MainMenuUI");
                    Transform lt = lo.transform;
                    MainMenuController lmmc = lt.GetComponent<MainMenuController>();
                    lmmc.skip_level_promotion_button.SetActive(true);
                }
                //promotion skip data end

                //interstitial extra configs
                bool ex = data["ex"].AsBool;
                // Only ex types "int" and "che" are kept, and any other type clears ex. An ex_data
                // of one character or less is ignored, but ex_status stays true with the previous
                // ex_data.
                if (ex)
                {
                    String ex_type = data["ex_type"].ToString().Replace("\"", "");
                    if (ex_type.Equals("int") || ex_type.Equals("che"))
                    {
                        this.ex_type = ex_type;
                        string ex_data = data["ex_data"].ToString().Replace("\"", "");
                        if (ex_data.Length > 1)
                        {
                            this.ex_data = ex_data;
                            // For "che", ex_data is a link copied to ex_url. ex_track is kept only
                            // when it is longer than three characters.
                            if (ex_type.Equals("che"))
                            {
                                //chartboost simple url download on exit
                                this.ex_url = ex_data;
                                string ex_track = data["ex_track"].ToString().Replace("\"", "");
                                if (ex_track.Length > 3)
                                {
                                    this.ex_track = ex_track;
                                }
                            }
                        }
                    }
                    else
                    {
                        ex = false;
                    }
                }
                this.ex_status = ex;
                //extra end

                //market update setting & ads versioning
                string store_market_url = data["store_market_url"].ToString().Replace("\"", "");
                // A store URL of two characters or less keeps the current value.
                if (store_market_url.Length > 2)
                {
                    this.store_market_url = store_market_url;
                }

                // Sim mode turns on only when ads_sim is true and ads_sim_url is longer than three
                // characters, measured before quotes are stripped. Nothing in this method turns
                // sim mode off again.
                bool ads_sim = data["ads_sim"].AsBool;
                if (ads_sim)
                {
                    //check ads url length
                    string ads_sim_url = data["ads_sim_url"].ToString();
                    if (ads_sim_url.Length > 3)
                    {
                        this.ads_sim = true;
                        this.ads_sim_url = ads_sim_url.Replace("\"", "");
                    }
                }

                //permit fail tutorial
                if (data["ft"].AsBool == true)
                {
                    status_fail_tutorial = true;
                }
                else
                {
                    status_fail_tutorial = false;
                }

                //skip level track
                bool s_l_c_t = data["s_l_c_t"].AsBool;
                if (s_l_c_t)
                {
                    // Skip-level tracking needs a URL longer than six characters after quote
                    // removal.
                    string s_l_c_t_url = data["s_l_c_t_url"].ToString().Replace("\"", "");
                    if (s_l_c_t_url.Length > 6)
                    {
                        this.track_skip_level_url = s_l_c_t_url;
                        this.track_skip_level = true;
                    }
                }

                //popup & other game promotion ads
                bool other_games_popup_status = data["other_games_popup_status"].AsBool;
                if (other_games_popup_status)
                {                               
                    // Click tracking needs both t_o_r and a URL longer than six characters.
                    // Otherwise the previous tracking settings stay as they were.
                    bool t_o_r = data["t_o_r"].AsBool;
                    string t_o_r_url = data["t_o_r_url"].ToString().Replace("\"", "");
                    if (t_o_r && t_o_r_url.Length > 6)
                    {
                        this.track_other_apps_clicks = true;
                        this.track_other_apps_track_url = t_o_r_url;
                    }

                    this.other_games_popup_init_limit = data["other_games_popup_init_limit"].AsInt;

                    this.otherGamesPopup = true;
                    this.other_games_bundles = data["other_games_bundles"].AsArray;
                    this.other_games_bundles_link = data["other_games_bundles_link"].AsArray;
                    this.other_games_bundles_icon_root = data["other_games_bundles_icon_root"].ToString();
                    this.other_games_names = data["other_games_names"].AsArray;

                    {
                        // Picks the first bundle that checkAppInstall does not report. Its name
                        // and store link come from the same index of the parallel arrays, and the
                        // icon is the icon root plus the bundle plus .png.
                        for (int i = 0; i < other_games_bundles.Count; i++)
                        {
                            String appBundle = (string)other_games_bundles[i];

                            if (!checkAppInstall(appBundle))
                            {
                                this.otherAppBundle = appBundle;
                                this.otherAppName = other_games_names[i].ToString().Replace("\"", "");
                                this.otherAppIcon = other_games_bundles_icon_root.ToString().Replace("\"", "") + appBundle + ".png";
                                this.otherAppMarketLink = other_games_bundles_link[i].ToString().Replace("\"", "");
                                break;
                            }
                        }

                        // Example: a limit of 5 with init_count 3 turns the popup off, while an
                        // init_count of 5 or more keeps it on.
                        int init_count = PlayerPrefs.GetInt("init_count", 0);
                        if (other_games_popup_init_limit > init_count)
                        {
                            Debug.Log("limit ! "+this.other_games_popup_init_limit+"  :  "+PlayerPrefs.GetInt("init_count", 0));
                            this.otherGamesPopup = false;
                        }
                    }
                }

                // Reset on every parse, so a previous banner limit does not carry over when the
                // banner is off.
                other_games_banner_init_limit = 0;
                bool other_games_banner_status = data["other_games_banner_status"].AsBool;
                if (other_games_banner_status)
                {
                    other_games_banner_init_limit = data["other_games_banner_init_limit"].AsInt;

                    this.other_games_banner_bundles = data["other_games_banner_bundles"].AsArray;
                    this.other_games_banner_bundles_link = data["other_games_banner_bundles_link"].AsArray;
                    other_games_banner_bundles_icon_root = data["other_games_banner_bundles_icon_root"].ToString();

                    this.other_games_banner_widths = data["other_games_banner_widths"].AsArray;
                    this.other_games_banner_heights = data["other_games_banner_heights"].AsArray;

                    {
                        for (int i = 0; i < other_games_banner_bundles.Count; i++)
                        {
                            String bannerBundle = (string)other_games_banner_bundles[i];

                            if (!checkAppInstall(bannerBundle))
                            {
                                this.otherAppBannerBundle = bannerBundle;
                                // The banner image is the root plus the bundle plus _banner.png,
                                // with width and height read at the same index.
                                this.otherAppBanner = other_games_banner_bundles_icon_root.ToString().Replace("\"", "") + bannerBundle + "_banner.png";
                                this.otherAppBanner_width = other_games_banner_widths[i].AsInt;
                                this.otherAppBanner_height = other_games_banner_heights[i].AsInt;
                                this.otherAppMarketBannerLink = other_games_banner_bundles_link[i].ToString().Replace("\"", "");
                                break;
                            }
                        }

                        int init_count = PlayerPrefs.GetInt("init_count", 0);
                        if (other_games_banner_init_limit > init_count)
                        {
                            other_games_banner_status = false;
                        }
                    }
                }

                // Shown 0.1 seconds later through Invoke, so it runs after this parse has
                // finished.
                if (other_games_banner_status)
                {
                    Invoke("I_showOtherAppsBanner", 0.1f);
                }

                //show new levels source code
                bool new_levels_alert_status = data["new_levels_alert_status"].AsBool;
                // The popup and the new-levels alert exclude each other. With the popup on, only
                // I_showOtherAppsBox is scheduled. Without it, the alert is scheduled when
                // enabled; otherwise the rate-us check runs.
                if (!otherGamesPopup)
                {
                    if (new_levels_alert_status)
                    {
                        this.new_levels_alert_close_button_text = data["new_levels_alert_close_button_text"].ToString().Replace("\"", "");
                        this.new_levels_alert_update_button_text = data["new_levels_alert_update_button_text"].ToString().Replace("\"", "");
                        this.new_levels_alert_update_button_link = data["new_levels_alert_update_button_link"].ToString().Replace("\"", "");
                        this.new_levels_alert_message = data["new_levels_alert_message"].ToString();
                        // Literal backslash-n pairs from the config become real line breaks before
                        // the quotes are stripped.
                        this.new_levels_alert_message = this.new_levels_alert_message.Replace("\\n", "\n");
                        this.new_levels_alert_message = this.new_levels_alert_message.Replace("\"", "");

                        Invoke("I_showAlertBox", 0.1f);
                    }
                    else
                    {
                        RateUsControl();
                    }
                }
                else
                {
                    Invoke("I_showOtherAppsBox", 0.1f);
                }

                //just exit
                bool just_exit = data["just_exit"].AsBool;
                if (just_exit)
                {
                    // A true just_exit quits the application as directed by the config.
                    Application.Quit();
                }

                //global statistics
                bool gstat = data["gstat"].AsBool;
                // gstat_uri replaces stat_url only with a non-empty gstat_url. gstat can only turn
                // its flag on.
                if (data["gstat_uri"].AsBool)
                {
                    string url = data["gstat_url"].ToString().Replace("\"", "");
                    if (url.Length > 0)
                    {
                        this.stat_url = url;
                    }
                }

                if (gstat)
                {
                    this.gstat = true;
                }

                //banner status and type   
                if (_banner_ad_status)
                {
                    // The banner type is stored without quotes. showSmartBanner and
                    // hideSmartBanner match it against "admob" and "heyzap".
                    this.banner_ad_type = data["banner_ad_type"].ToString().Replace("\"", "");
                    this.bannerAd = true;

                }

                //corner ad settings
                if (_corner_ad_status)
                {
                    this.cornerAd = true;
                    // corner_ad_type is read with .Value rather than ToString and is used without
                    // quote removal. Only the "store" type reads a link.
                    this.corner_ad_type = data["corner_ad_type"].Value.ToString();
                    if (this.corner_ad_type.Equals("store"))
                    {
                        this.corner_ad_other_link = data["corner_ad_other_link"].ToString().Replace("\"", "");
                    }
                }
            }
            //interstitial ad start and stop play week setting
            bool _intersitial_ad_status = data["intersitial_ad_status"].AsBool;
            // A no_ads purchase overrides the server's interstitial status.
            int haveNoAds = PlayerPrefs.GetInt("no_ads", 0);
            if (haveNoAds == 1)
            {
                _intersitial_ad_status = false;
                Debug.Log("No ads purchased");
            }

            this.intersitial_ad_status = _intersitial_ad_status;

            String intersitial_ad_start_type = data["intersitial_ad_start_type"].ToString().Replace("\"", "");
            int intersitial_ad_start_min = data["intersitial_ad_start_min"].AsInt;
            Debug.Log("A:" + intersitial_ad_start_type + ":" + intersitial_ad_start_min);
            // Only "p" or "l" enable the start gate. Any other value leaves use_ad_start_settings
            // and the earlier values unchanged.
            if (intersitial_ad_start_type.Length > 0)
            {
                if (intersitial_ad_start_type.Equals("p") || intersitial_ad_start_type.Equals("l"))
                {
                    this.use_ad_start_settings = true;
                    this.intersitial_ad_start_type = intersitial_ad_start_type;
                    this.intersitial_ad_start_min = intersitial_ad_start_min;

                    Debug.Log("#A:" + this.intersitial_ad_start_type + ":" + this.intersitial_ad_start_min);
                }
            }

            //intersitial setting           
            String intersitial_show_type = data["intersitial_show_type"].ToString().Replace("\"", "");
            if (intersitial_show_type.Length > 0)
            {
                this.intersitial_show_type = intersitial_show_type;
            }

            // Rate, load type and static network are read in every scene and feed
            // DisplayIntersitialAd and show.
            this.intersitial_rate = data["intersitial_rate"].AsInt;
            this.intersitial_load_type = data["intersitial_load_type"].Value.ToString();
            // networks gathers every name that gets initialized, so the exit network below is
            // initialized only when it is not already among them.
            ArrayList networks = new ArrayList();

            this.intersitial_static = data["intersitial_static"].Value.ToString();

            if (this.intersitial_static.Length > 1)
            {
                networks.Add(this.intersitial_static);
            }

            this.intersitial_networks = data["intersitial_networks"].AsArray;

            if (this.intersitial_ad_status)
            {
                if (intersitial_load_type.Equals("order") || this.intersitial_load_type.Equals("balance"))
                {
                    // Weights are taken only when the weight list has the same length as the
                    // network list. Otherwise networks_weight gets no entries, yet show and
                    // TrackAd look names up in it.
                    this.intersitial_networks_weight = data["intersitial_networks_weight"].AsArray;

                    if (this.intersitial_networks_weight.Count == this.intersitial_networks.Count)
                    {
                        for (int r = 0; r < this.intersitial_networks.Count; r++)
                        {
                            string ne = (string)this.intersitial_networks[r];
                            networks.Add(ne);
                            // A weight of zero or less becomes 1. For example, weights [3, 0] for
                            // [admob, heyzap] give admob three shows in a row, then heyzap one.
                            int weight = this.intersitial_networks_weight[r].AsInt;
                            // A network listed twice keeps its last weight.
                            if (weight > 0)
                            {
                                this.networks_weight[ne] = weight;
                                this.networks_weight_index[ne] = 0;
                            }
                            else
                            {
                                this.networks_weight[ne] = 1;
                                this.networks_weight_index[ne] = 0;
                            }
                        }
                    }
                }
            }
            
            if (this.intersitial_ad_status)
            {
                Debug.Log("No ads purchased");
                InitNetworks(this.intersitial_networks);

                // The exit network is initialized only for type "int" with a known name that is
                // not already in the list. For example, ex_data heyzap with networks [admob]
                // starts Heyzap here.
                if (this.ex_status && this.ex_type.Equals("int"))
                {
                    if (this.ex_data.Equals("admob") ||
                        this.ex_data.Equals("appnext") ||
                        this.ex_data.Equals("unity_ads") ||
                        this.ex_data.Equals("chartboost") ||
                        this.ex_data.Equals("heyzap") ||
                        this.ex_data.Equals("appnext_INTERSTITIAL") ||
                        this.ex_data.Equals("appnext_REWARDED") ||
                        this.ex_data.Equals("appnext_FULL_SCREEN"))
                    {
                        if (!networks.Contains(this.ex_data))
                        {
                            InitTo(this.ex_data.ToString());
                        }
                    }
                }
            }
        }
        catch (Exception e)
        {
            print("Server null responsed " + e.ToString());
        }
    }

    void I_showAlertBox()
    {
        // All four alert texts must be non-empty before MainMenuController is asked to open the
        // window.
        if (this.new_levels_alert_close_button_text.Length > 0 && this.new_levels_alert_update_button_text.Length > 0 && this.new_levels_alert_update_button_link.Length > 0 && this.new_levels_alert_message.Length > 0)
        {
            GameObject lo = GameObject.Find("MainMenuUI");
            Transform lt = lo.transform;

            MainMenuController lmmc = lt.GetComponent<MainMenuController>();
            lmmc.showAlertWindow(this.new_levels_alert_update_button_text, this.new_levels_alert_close_button_text, this.new_levels_alert_update_button_link, this.new_levels_alert_message);
        }
    }

    void I_showOtherAppsBox()
    {
        // Runs only in the main menu and only when StaticManager.other_apps_popup_show allows it.
        if (Application.loadedLevelName != "anamenu")
        {
            return;
        }

        if (StaticManager.other_apps_popup_show == false)
        {
            return;
        }

        GameObject lo = GameObject.Find("MainMenuUI");
        Transform lt = lo.transform;

        MainMenuController lmmc = lt.GetComponent<MainMenuController>();

        // The query is appended to the field itself, so each call adds another query after the
        // previous one; a second call yields base?task=...?task=...
        this.track_other_apps_track_url = this.track_other_apps_track_url +
            "?task=trackMoreApps&clicked=" + this.otherAppBundle +
            "&d=" + this.deviceId +
            "&language=" + Application.systemLanguage.ToString() +
             "&provider=" + this._market +
            "&b=" + this.bundle +
            "&v=" + this.version +
            "&vc=" + this.version_code +
            "&gpc=" + this.game_play_count.ToString() +
            "&gml=" + this.game_max_level.ToString()
            ;

        // The popup receives the name, icon and store link picked in Parse, plus the tracking flag
        // and URL.
        lmmc.showOtherApps(this.otherAppName, this.otherAppIcon, this.otherAppMarketLink, this.track_other_apps_clicks, this.track_other_apps_track_url);
    }
    IEnumerator WaitForRequestAdTrack(WWW www)
    {

        // Waits for the request to complete. Only the result is logged; nothing is parsed.
        yield return www;

        // check for errors
        if (www.error == null)
        {
            Debug.Log("WWW:done");
        }
        else
        {
            Debug.Log("WWW Error: " + www.error);
        }
    }

    IEnumerator WaitForRequest(WWW www)
    {
        yield return www;

        // check for errors
        if (www.error == null)
        {
            Debug.Log("WWW Ok!: " + www.text);
            // A successful reply is applied through the same Parse as the other config sources.
            Parse(www.text);
        }
        else
        {
            // Unlike the error path in OnRequestDone, this fallback uses an 80 second gap, marks
            // the check done at once, and does not retry.
            StaticManager.adnetwork_last_transaction_have_error = true;
            RateUsControl();
            //default settings
            print("default ad properties applied");
            this.intersitial_show_type = "after";
            this.intersitial_rate = 80;
            this.intersitial_ad_status = true;
            this.intersitial_static = "admob";
            this.intersitial_load_type = "static";
            StaticManager.adnetwork_controller_checked = true;

            InitTo(this.intersitial_static);

            Debug.Log("WWW Error: " + www.error);
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    private void RateUsControl()
    {
        int init_count = PlayerPrefs.GetInt("init_count", 0);
        int is_rated = PlayerPrefs.GetInt("rated", 0);
        // The prompt appears when init_count is above 3, the game is not rated, and the count is a
        // multiple of 3: counts 6, 9 and 12 qualify, while 3, 4 and 5 do not.
        if (init_count > 3 && is_rated != 1)
        {
            //3rd time you will see me
            if (init_count % 3 == 0)
            {
                GameObject lo = GameObject.Find("MainMenuUI");
                Transform lt = lo.transform;
                MainMenuController lmmc = lt.GetComponent<MainMenuController>();
                lmmc.showRateUs();
            }
        }

    }

    /* ADMOB BANNER */

    public void displaySmartBanner()
    {
        // Destroys the current AdMob banner view. Unlike hideSmartBanner, it checks neither the
        // banner type nor whether a view exists.
        this.admob_bannerView.Destroy();
    }
    public void ad_Admob_createSmartBanner()
    {
        Debug.Log("ad_Admob_createSmartBanner do");
        this.RequestAdmobBanner();
        Debug.Log("ad_Admob_createSmartBanner done");
    }

    #region Banner callback handlers

    public void HandleAdLoaded(object sender, EventArgs args)
    {
        // Marks the banner as received for the request started by showSmartBanner and records the
        // fixed height.
        smart_banner_received = true;
        smart_bannner_height = 90;
    }

    public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        // A failed load only logs, and smart_banner_received stays false as showSmartBanner left
        // it.
        print("HandleFailedToReceiveAd event received with message: " + args.Message);
    }

    public void HandleAdOpened(object sender, EventArgs args)
    {
        print("HandleAdOpened event received");
    }

    public void HandleAdClosed(object sender, EventArgs args)
    {
        print("HandleAdClosed event received");
    }

    public void HandleAdLeftApplication(object sender, EventArgs args)
    {
        print("HandleAdLeftApplication event received");
    }
    #endregion


    /* ADMOB BANNER */

    /* HEYZAP */

    public void ad_Heyzap_showSmartBanner()
    {
        Debug.Log("ad_Heyzap_showSmartBanner do");
        // Shows the Heyzap banner at the top, where the AdMob banner is also placed.
        HZBannerAd.show(HZBannerAd.POSITION_TOP);
        Debug.Log("ad_Heyzap_showSmartBanner done");
    }

    public void ad_Heyzap_fetchVideoAds()
    {

    }

    public void ad_Heyzap_showVideoAds()
    {

    }

    /* HEYZAP */

    /* APP NEXT */

    private void ad_loadAppNext()
    {
    }

    public void showCornerAd()
    {
        // Only the "store" corner type does anything, and only in the main menu, where it enables
        // the menu's other-ad button with corner_ad_other_link.
        if (corner_ad_type.Equals("store") && Application.loadedLevelName.Equals("anamenu"))
        {
            print("bura");
            GameObject lo = GameObject.Find("MainMenuUI");
            Transform lt = lo.transform;

            MainMenuController lmmc = lt.GetComponent<MainMenuController>();
            lmmc.enableOtherAdButton(this.corner_ad_other_link);
        }
    }

    public void hideCornerAd()
    {

    }

    public void showAppNextVideo(string s)
    {
    }

    private void didAdLoadedEvent()
    {
        // Sets app_next_loaded back to true when the event fires.
        app_next_loaded = true;
    }

    /* APP NEXT */


    void I_showOtherAppsBanner()
    {
        // Main menu only. The banner image and store link picked in Parse, a true flag, and the
        // config's width and height go to MainMenuController.showAppBanner.
        if (Application.loadedLevelName != "anamenu")
        {
            return;
        }
        GameObject lo = GameObject.Find("MainMenuUI");
        Transform lt = lo.transform;

        MainMenuController lmmc = lt.GetComponent<MainMenuController>();
        lmmc.showAppBanner(this.otherAppBanner, this.otherAppMarketBannerLink, true, this.otherAppBanner_width, this.otherAppBanner_height);
    }
}
