/*
 * Drives a main-menu button that lets the player watch a rewarded video to earn skip-level tokens,
 * through AdMob or Unity Ads as chosen by StaticManager.skip_level_type. Start greys the button
 * behind a loader and begins loading. AdMob reports back through events on the shared
 * RewardBasedVideoAd, while Unity Ads readiness is polled in Update; both paths end in
 * videoLoaded, which re-enables the button. A finished video grants tokens through StaticManager
 * and refreshes the label from PlayerPrefs. For AdMob, the reward event sets admob_video_rewarded
 * and the closed event reads it to open the skip-level screen.
 */
using System;
using UnityEngine;
using GoogleMobileAds;
using GoogleMobileAds.Api;
using UnityEngine.Advertisements;
using Holoville.HOTween;
using Holoville.HOTween.Core;

public class SkipLevelPromotionButton : MonoBehaviour
{
    public UITexture text;
    /// <summary>
    /// Assigned only on the AdMob path in Start and left null otherwise, so OnEnable and OnDisable
    /// do nothing for Unity Ads.
    /// </summary>
    public RewardBasedVideoAd rewarded_admob_video;
    public UILabel label, skip_label, add_text;
    public GameObject loaderSprite;
    AdNetworkController ads;

    public MainMenuController ma;
    /// <summary>
    /// Set in Start only when Unity Ads is supported, and Update polls readiness only while it is
    /// true.
    /// </summary>
    private bool watch_unity_fill;
    ShowOptions options;
    int anim_index;
    int max_anim_index = 4;
    /// <summary>
    /// Set by the rewarded event and cleared by the closed handler, which acts only when the reward
    /// event came first.
    /// </summary>
    public bool admob_video_rewarded;
    /// <summary>
    /// Makes the readiness branch in Update run once, so the click handler is not added again every
    /// frame.
    /// </summary>
    private bool checked_unity;

    public enum E_menuState
    {
        main_screen,
        custom_ride,
        game_settings,
        level_select,
        exit_view,
        empty,
        alertView,
        rateusView,
    }

    void Start()
    {
        // Needs an object tagged admanager that carries an AdNetworkController, or this lookup
        // throws before any ad loads.
        ads = GameObject.FindGameObjectWithTag("admanager").transform.GetComponent<AdNetworkController>();

        Debug.Log("ads.skip_level_type:" + StaticManager.skip_level_type);

        enableLoader();

        // The value picks the network; any other value leaves the button greyed with the loader
        // showing.
        if (StaticManager.skip_level_type.Equals("admob"))
        {
            Debug.Log("admob loading");
            rewarded_admob_video = RewardBasedVideoAd.Instance;
            if (!rewarded_admob_video.IsLoaded())
            {
                rewarded_admob_video.LoadAd(ads.CreateAdRequest(), ads.param_admob_rewarded_video_id);
            }
            // RewardBasedVideoAd.Instance is shared, so OnEnable subscribes the handlers (here, and
            // after each OnDisable removed them).
            OnEnable();
            
            // An ad already cached by an earlier load enables the button at once; otherwise
            // HandleRewardBasedVideoLoaded enables it when loading ends.
            if (rewarded_admob_video.IsLoaded())
            {
                videoLoaded();
            }
            else {
                rewarded_admob_video.LoadAd(ads.CreateAdRequest(), ads.param_admob_rewarded_video_id);
                enableLoader();
            }
        }

        if (StaticManager.skip_level_type.Equals("unity_ads"))
        {
            if (Advertisement.isSupported)
            {
                // Test mode is off here, and readiness is checked later in Update rather than at
                // this point.
                Advertisement.Initialize (ads.param_unity_ads_app_id, false);
                enableLoader();
                watch_unity_fill = true;
            }
        }
    }

    public void showUnityAds()
    {
        // Shows the rewardedVideo placement, and HandleShowResult receives the outcome.
        options = new ShowOptions();
        options.resultCallback = HandleShowResult;
        Advertisement.Show("rewardedVideo",options);
        Debug.Log("show calisti");
    }

    void HandleShowResult(ShowResult result)
    {
        if (result == ShowResult.Finished)
        {
            string message = "";
            Debug.Log("Video completed - Offer a reward to the player");

            ShowPopup();

            // Tokens are granted only when a promotion flag is set. With a positive promotion
            // value such as 5, the report name ends in _5 and the message shows 5; otherwise the
            // default increaseSkipLevelCount overload runs and the report and message use 3.
            if (StaticManager.skip_level_promotion_click || StaticManager.skip_level_promotion_watch)
            {

                if (StaticManager.skip_level_promotion_value > 0)
                {
                    StaticManager.ReportPromotion("add_video_rewarded_admob_main_menu_" + StaticManager.skip_level_promotion_value);
                    StaticManager.increaseSkipLevelCount(StaticManager.skip_level_promotion_value,true);
                    message = Localization.Format("key_skip_token_increased", new string[] { StaticManager.skip_level_promotion_value.ToString() });
                }
                else
                {
                    StaticManager.increaseSkipLevelCount();
                    StaticManager.ReportPromotion("add_video_rewarded_admob_main_menu_3");
                    message = Localization.Format("key_skip_token_increased", new string[] { "3" });
                 }
            }
            // The label is refreshed before the message box opens.
            refreshCount();

            // Needs an object tagged MessageBox; when neither promotion flag is set, the message
            // stays empty.
            GameObject.FindGameObjectWithTag("MessageBox").GetComponent<MainMessageController>().show(message);
        }
        else if (result == ShowResult.Skipped)
        {
            Debug.LogWarning("Video was skipped - Do NOT reward the player");

        }
        else if (result == ShowResult.Failed)
        {
            Debug.LogError("Video failed to show");
        }
    }

    void OnEnable()
    {
        // Before Start there is no video ad yet; Start calls this once it has one.
        if (rewarded_admob_video != null)
        {
            rewarded_admob_video.OnAdLoaded += HandleRewardBasedVideoLoaded;
            rewarded_admob_video.OnAdFailedToLoad += HandleRewardBasedVideoFailedToLoad;
            rewarded_admob_video.OnAdOpening += HandleRewardBasedVideoOpened;
            rewarded_admob_video.OnAdStarted += HandleRewardBasedVideoStarted;
            rewarded_admob_video.OnAdRewarded += HandleRewardBasedVideoRewarded;
            rewarded_admob_video.OnAdClosed += HandleRewardBasedVideoClosed;
			rewarded_admob_video.OnAdLeavingApplication += HandleRewardBasedVideoLeftApplication;
        }
    }

    void OnDisable()
    {
        // Remove event handler
        if (rewarded_admob_video != null)
        {
            rewarded_admob_video.OnAdLoaded -= HandleRewardBasedVideoLoaded;
            rewarded_admob_video.OnAdFailedToLoad -= HandleRewardBasedVideoFailedToLoad;
            rewarded_admob_video.OnAdOpening -= HandleRewardBasedVideoOpened;
            rewarded_admob_video.OnAdStarted -= HandleRewardBasedVideoStarted;
            rewarded_admob_video.OnAdRewarded -= HandleRewardBasedVideoRewarded;
            rewarded_admob_video.OnAdClosed -= HandleRewardBasedVideoClosed;
			rewarded_admob_video.OnAdLeavingApplication -= HandleRewardBasedVideoLeftApplication;
        }
    }

    private void refreshCount()
    {
        // Shows the PlayerPrefs integer stored under sright, or 0 when nothing is stored.
        skip_label.text = PlayerPrefs.GetInt("sright", 0).ToString();
		Debug.Log ("new sright :"+PlayerPrefs.GetInt("sright",0).ToString());
    }

    private void enableLoader()
    {
        loaderSprite.SetActive(true);
        // Turning off the collider is what blocks taps while loading, and the UIButton state only
        // changes how the button looks.
        transform.GetComponent<Collider>().enabled = false;
        transform.gameObject.GetComponent<UIButton>().SetState(UIButtonColor.State.Disabled, true);
        skip_label.color = Color.gray;
        label.color = Color.gray;

        refreshCount();
    }

    public void disableLoader()
    {
        loaderSprite.SetActive(false);
    }

    public void videoLoaded()
    {
        // Undoes each step of enableLoader once a video is available.
        transform.GetComponent<Collider>().enabled = true;
        transform.gameObject.GetComponent<UIButton>().SetState(UIButtonColor.State.Normal, true);
        // Yellow, with RGB (255, 214, 0).
        skip_label.color = new Color(1.0f, 214.0f/255.0f, 0);
        label.color = Color.white;
        disableLoader();
        refreshCount();


        // The pulse plays only while the shared StaticManager flag is false, and this block sets
        // it, so later buttons skip the animation.
        if (!StaticManager.promotion_animation_done)
        {
            enableScaleAnimation();
            HOTween.Init(false, false, true);
            TweenParms tween_p = new TweenParms();
            // The tween scales to 1.815891 over 0.5 s after a 1 s delay and runs three loops. When
            // the tween finishes, onComplete pins that scale and plays a sound.
            tween_p.Prop("localScale", new Vector3(1.815891f, 1.815891f, 1.815891f));
            tween_p.Ease(EaseType.Linear);
            tween_p.Delay(1);
            tween_p.OnComplete(new Holoville.HOTween.Core.TweenDelegate.TweenCallback(onComplete));
    
            tween_p.Loops(3);
            HOTween.To(transform, 0.5f, tween_p);

            StaticManager.promotion_animation_done = true;
        }
    }

    void onComplete()
    {
        transform.localScale = new Vector3(1.815891f,1.815891f,1.815891f);
        // Needs an AudioSource on the main camera, played at the sfx volume.
        Camera.main.transform.GetComponent<AudioSource>().volume = SoundManager.getSfxVolume();
        Camera.main.transform.GetComponent<AudioSource>().Play();
    }

    public void videoDontLoaded()
    {
        disableLoader();
        loaderSprite.SetActive(true);
    }

    public void enableScaleAnimation()
    {
  
    }

    public void tickAnimation()
    {
    }

    #region rewarded video events

    /// <summary>
    /// Raised by the shared ad instance once the handlers are subscribed through OnEnable.
    /// </summary>
    public void HandleRewardBasedVideoLoaded(object sender, EventArgs args)
    {
        videoLoaded();
        print("HandleRewardBasedVideoLoaded event received");
    }

    public void HandleRewardBasedVideoFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        videoDontLoaded();
        print( "HandleRewardBasedVideoFailedToLoad event received with message: " + args.Message);
    }

    public void HandleRewardBasedVideoOpened(object sender, EventArgs args)
    {
        print("HandleRewardBasedVideoOpened event received");
    }

    public void HandleRewardBasedVideoStarted(object sender, EventArgs args)
    {
        print("HandleRewardBasedVideoStarted event received");
    }

    public void HandleRewardBasedVideoClosed(object sender, EventArgs args)
    {
		// The closed handler opens the skip-level screen only after OnAdRewarded has fired for
		// this video. refreshCount is invoked by name, so renaming it breaks this delayed refresh silently.
		if (admob_video_rewarded && GameObject.Find("MainMenuUI").transform != null)
		{
			admob_video_rewarded = false;
			GameObject.Find("MainMenuUI").GetComponent<MainMenuController>().ShowSkipLevelScreen();
			Invoke ("refreshCount", 2.0f);
		}
        print("HandleRewardBasedVideoClosed event received");
    }

    /// <summary>
    /// Only records the reward and grants tokens, and the screen change waits for the closed event.
    /// The grant follows the same rule as HandleShowResult, but no message is shown.
    /// </summary>
    public void HandleRewardBasedVideoRewarded(object sender, Reward args)
    {
        print("HandleRewardBasedVideoRewarded event received " + transform.name);

        admob_video_rewarded = true;

		if (StaticManager.skip_level_promotion_click || StaticManager.skip_level_promotion_watch)
		{
			if (StaticManager.skip_level_promotion_value>0)
			{
				StaticManager.ReportPromotion ("add_video_rewarded_admob_main_menu_"+StaticManager.skip_level_promotion_value);
				StaticManager.increaseSkipLevelCount (StaticManager.skip_level_promotion_value,true);
			}
			else
			{
				StaticManager.increaseSkipLevelCount ();
				StaticManager.ReportPromotion ("add_video_rewarded_admob_main_menu_3");
			}
		}
		refreshCount();
    }

	public void HandleRewardBasedVideoLeftApplication(object sender, EventArgs args)
	{
		// Uses the MainMenuController set on ma to close the offer window.
		ma.closeSkipLevelPromotionOfferWindow();
		print("HandleRewardBasedVideoLeftApplication event received");
	}
    #endregion

    void Update()
    {
        if (watch_unity_fill)
        {
            // IsReady is checked every frame until it first returns true. The button's existing
            // click handlers are then replaced by a single one that shows the Unity video.
            if (!checked_unity && Advertisement.IsReady())
            {
                checked_unity = true;
                transform.GetComponent<UIButton>().onClick.Clear();
                EventDelegate.Add(transform.GetComponent<UIButton>().onClick, delegate { showUnityAds(); });
                videoLoaded();
            }
        }
    }

    public void ShowPopup()
    {
    }
}
