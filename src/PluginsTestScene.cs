/*
 * Tests ad plugins through a column of full-width OnGUI buttons that load and show a Google Mobile
 * Ads interstitial, a Google Mobile Ads rewarded video and a Unity Ads rewarded video. Start
 * initializes the Mobile Ads SDK, takes the rewarded-video singleton, creates and loads the first
 * interstitial, and subscribes the rewarded handlers. Every Google ad handler prints its event and
 * overwrites the shared message field. Both Google ad types reload themselves when closed: the
 * interstitial is rebuilt through RequestInterstitial and the rewarded video through
 * RequestRewardBasedVideo. Because of this, a later Show press can find a fresh ad without
 * pressing Init again.
 */
using UnityEngine;
using UnityEngine.UI;
public class PluginsTestScene : MonoBehaviour
{

    float bWidth      = Screen.width;
    /// <summary>
    /// Screen.height is an int, so this is integer division: 1080 gives 108, and so does 1085.
    /// Field initializers run once, when the component is created, so later changes to the screen
    /// size do not resize the buttons.
    /// </summary>
    float bHeight     = Screen.height/10;
    string adUnitId   = "ca-app-pub-3940256099942544/1033173712";
    /// <summary>
    /// Holds the latest status text. Each handler and both interstitial branches in OnGUI overwrite
    /// it, so only the newest event is kept.
    /// </summary>
    string message    = "";
    /// <summary>
    /// Start sets rewardBasedVideo to the shared singleton. RequestInterstitial replaces
    /// interstitial with a new object on every call.
    /// </summary>
    GoogleMobileAds.Api.RewardBasedVideoAd rewardBasedVideo;
    GoogleMobileAds.Api.InterstitialAd     interstitial;
    #region Admob Rewarded Video
    bool b_admobvideo = false;
    bool b_unityVideo = false;
    bool b_admobIntersitial = false;

    public void HandleRewardBasedVideoLoaded(object sender, System.EventArgs args)
    {
        MonoBehaviour.print("HandleRewardBasedVideoLoaded event received");
		message = "HandleRewardBasedVideoLoaded event received";
    }

    /// <summary>
    /// args.Message carries the SDK's failure reason. No retry is scheduled here, so the ad stays
    /// unloaded until a button or a close handler requests it again.
    /// </summary>
    public void HandleRewardBasedVideoFailedToLoad(object sender, GoogleMobileAds.Api.AdFailedToLoadEventArgs args)
    {
        MonoBehaviour.print(
            "HandleRewardBasedVideoFailedToLoad event received with message: "
                             + args.Message);
		message = "HandleRewardBasedVideoFailedToLoad event received with message: "
                             + args.Message;
    }

    public void HandleRewardBasedVideoOpened(object sender, System.EventArgs args)
    {
        MonoBehaviour.print("HandleRewardBasedVideoOpened event received");
		message = "HandleRewardBasedVideoOpened event received";
    }

    public void HandleRewardBasedVideoStarted(object sender, System.EventArgs args)
    {
        MonoBehaviour.print("HandleRewardBasedVideoStarted event received");
		message = "HandleRewardBasedVideoStarted event received";
    }

    public void HandleRewardBasedVideoClosed(object sender, System.EventArgs args)
    {
        MonoBehaviour.print("HandleRewardBasedVideoClosed event received");
		message = "HandleRewardBasedVideoClosed event received";
        // Loads the next rewarded video as soon as this one closes, so "Show Admob rewarded" can
        // succeed again without pressing "Init Admob Rewarded" first.
        RequestRewardBasedVideo();
    }

    /// <summary>
    /// The reward's Type and Amount are only printed and stored in message. No reward is granted
    /// anywhere in this class.
    /// </summary>
    public void HandleRewardBasedVideoRewarded(object sender, GoogleMobileAds.Api.Reward args)
    {
        string type = args.Type;
        double amount = args.Amount;
        MonoBehaviour.print(
            "HandleRewardBasedVideoRewarded event received for "
                        + amount.ToString() + " " + type);
		message = "HandleRewardBasedVideoRewarded event received for "
                        + amount.ToString() + " " + type;
    }

    public void HandleRewardBasedVideoLeftApplication(object sender, System.EventArgs args)
    {
        MonoBehaviour.print("HandleRewardBasedVideoLeftApplication event received");
		message = "HandleRewardBasedVideoLeftApplication event received";
    }

    /// <summary>
    /// Builds a brand-new interstitial on every call. The handlers are attached to the new object
    /// each time, because subscriptions on the previous instance do not carry over to it. The ad is
    /// then loaded with the targeted request from CreateAdRequest.
    /// </summary>
    private void RequestInterstitial()
    {
        Debug.Log("Requesr Intersitial");
        string adUnitId = "ca-app-pub-3940256099942544/1033173712";

        // Clean up interstitial ad before creating a new one.
        if (interstitial != null)
        {
            // Releases the previous ad object before the field is overwritten, so repeated Init
            // presses or close-triggered reloads do not leave old ads alive.
            interstitial.Destroy();
        }

        // Create an interstitial.
        interstitial = new GoogleMobileAds.Api.InterstitialAd(adUnitId);

        // Register for ad events.
        interstitial.OnAdLoaded += this.HandleInterstitialLoaded;
        interstitial.OnAdFailedToLoad += this.HandleInterstitialFailedToLoad;
        interstitial.OnAdOpening += this.HandleInterstitialOpened;
        interstitial.OnAdClosed += this.HandleInterstitialClosed;
        interstitial.OnAdLeavingApplication += this.HandleInterstitialLeftApplication;

        // Load an interstitial ad.
        interstitial.LoadAd(CreateAdRequest());
    }

    /// <summary>
    /// Used only for interstitials; rewarded videos are loaded with an empty request instead. The
    /// builder registers the simulator and one device ID as test devices, and adds a keyword, a
    /// gender, a birthday, a not-child-directed tag and one extra key-value pair.
    /// </summary>
    private GoogleMobileAds.Api.AdRequest CreateAdRequest()
    {
        return new GoogleMobileAds.Api.AdRequest.Builder()
                .AddTestDevice(GoogleMobileAds.Api.AdRequest.TestDeviceSimulator)
                .AddTestDevice("0123456789ABCDEF0123456789ABCDEF")        // My test device.
                .AddKeyword("game")
                .SetGender(GoogleMobileAds.Api.Gender.Male)
                .SetBirthday(new System.DateTime(1985, 1, 1))
                .TagForChildDirectedTreatment(false)
                .AddExtra("color_bg", "9B30FF")
                .Build();
    }
    /// <summary>
    /// The SDK is initialized with the app ID before any ad object is touched. The first
    /// interstitial is requested here, but no rewarded video is, so the first rewarded show needs a
    /// prior "Init Admob Rewarded" press.
    /// </summary>
    void Start(){
        // Get singleton reward based video ad reference.
        GoogleMobileAds.Api.MobileAds.Initialize("ca-app-pub-3940256099942544~3347511713");
        // Instance is a single shared object, so the handlers subscribed below receive the events
        // of every rewarded load made through RequestRewardBasedVideo.
        rewardBasedVideo =  GoogleMobileAds.Api.RewardBasedVideoAd.Instance;
        RequestInterstitial();
        // Called when an ad request has successfully loaded.
        rewardBasedVideo.OnAdLoaded += HandleRewardBasedVideoLoaded;
        // Called when an ad request failed to load.
        rewardBasedVideo.OnAdFailedToLoad += HandleRewardBasedVideoFailedToLoad;
        // Called when an ad is shown.
        rewardBasedVideo.OnAdOpening += HandleRewardBasedVideoOpened;
        // Called when the ad starts to play.
        rewardBasedVideo.OnAdStarted += HandleRewardBasedVideoStarted;
        // Called when the user should be rewarded for watching a video.
        rewardBasedVideo.OnAdRewarded += HandleRewardBasedVideoRewarded;
        // Called when the ad is closed.
        rewardBasedVideo.OnAdClosed += HandleRewardBasedVideoClosed;
        // Called when the ad click caused the user to leave the application.
        rewardBasedVideo.OnAdLeavingApplication += HandleRewardBasedVideoLeftApplication;

    }

    public void HandleInterstitialLoaded(object sender, System.EventArgs args)
    {
        MonoBehaviour.print("HandleInterstitialLoaded event received");
		message = "HandleInterstitialLoaded event received";
    }

    public void HandleInterstitialFailedToLoad(object sender, GoogleMobileAds.Api.AdFailedToLoadEventArgs args)
    {
        MonoBehaviour.print(
            "HandleInterstitialFailedToLoad event received with message: "
                             + args.Message);
		message = "HandleInterstitialFailedToLoad event received with message: "
                             + args.Message;
    }

    public void HandleInterstitialOpened(object sender, System.EventArgs args)
    {
        MonoBehaviour.print("HandleInterstitialOpened event received");
		message = "HandleInterstitialOpened event received";
    }

    public void HandleInterstitialClosed(object sender, System.EventArgs args)
    {
        MonoBehaviour.print("HandleInterstitialClosed event received");
		message = "HandleInterstitialClosed event received";
        // Reloading here replaces the closed interstitial with a newly loaded one, following the
        // same destroy-and-recreate path as the Init button.
        RequestInterstitial();
    }

    public void HandleInterstitialLeftApplication(object sender, System.EventArgs args)
    {
        MonoBehaviour.print("HandleInterstitialLeftApplication event received");
		message = "HandleInterstitialLeftApplication event received";
    }
    /// <summary>
    /// Passes the unit ID on each LoadAd call, because the rewarded singleton is not bound to one
    /// unit. The request is empty, without the test devices and targeting that CreateAdRequest
    /// adds.
    /// </summary>
    void RequestRewardBasedVideo()
    {
        string adUnitId = "ca-app-pub-3940256099942544/5224354917";

        // Create an empty ad request.
        GoogleMobileAds.Api.AdRequest request = new GoogleMobileAds.Api.AdRequest.Builder().Build();

        // Load the rewarded video ad with the request.
        rewardBasedVideo.LoadAd(request, adUnitId);
    }  
    #endregion

    /// <summary>
    /// Unity calls OnGUI for several events per frame, but GUILayout.Button returns true only on
    /// the click, so each action runs once per press. Seven buttons of bHeight each stack from the
    /// top. The trailing area is empty: it starts at 8 × bHeight and is 2 × bHeight tall, which
    /// spans 864 to 1080 on a 1080-pixel screen.
    /// </summary>
    void OnGUI(){
        GUILayout.BeginVertical();
        if(GUILayout.Button("Init Admob Intersitial",GUILayout.Width (bWidth),GUILayout.Height (bHeight))){
             RequestInterstitial(); 
        }
      
        if(GUILayout.Button("Show Admob Intersitial",GUILayout.Width (bWidth),GUILayout.Height (bHeight))){
            // When the ad is not loaded, a new request is started so that a later press can show
            // it. The status goes to message.
            if (interstitial.IsLoaded())
            {
                interstitial.Show();
                Debug.Log("shown intersitial");
		        message = "shown intersitial";
            } 
            else{
                RequestInterstitial();
                MonoBehaviour.print("Interstitial is not ready yet");
		        message = "Interstitial is not ready yet";
            }
        }
         if(GUILayout.Button("Init Admob Rewarded",GUILayout.Width (bWidth),GUILayout.Height (bHeight))){
            // Request a rewarded video ad
            RequestRewardBasedVideo();
        }
        // Unlike the interstitial button, the not-ready case here only logs. It does not start a
        // new load.
        if(GUILayout.Button("Show Admob rewarded",GUILayout.Width (bWidth),GUILayout.Height (bHeight))){
            // Show the rewarded video ad
             if (rewardBasedVideo.IsLoaded()) {
                rewardBasedVideo.Show();
                Debug.Log("show rewarded admob");
            } else{
                Debug.Log("rewarded admob not ready !");
            }
        }
        // Starts the Unity Ads service with a game ID. The Show button below re-runs the same call
        // when no ad is ready.
        if(GUILayout.Button("Init Unity Rewarded",GUILayout.Width (bWidth),GUILayout.Height (bHeight))){
            // Initialize the Ads service
            UnityEngine.Advertisements.Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");
        }
        if(GUILayout.Button("Show Unity Rewarded",GUILayout.Width (bWidth),GUILayout.Height (bHeight))){
            // Show an ad
            UnityEngine.Advertisements.ShowOptions options = new UnityEngine.Advertisements.ShowOptions();
            // HandleShowResult receives the outcome after the ad finishes, is skipped, or fails to
            // show.
            options.resultCallback = HandleShowResult;
            // The readiness check passes no placement, while Show names the "rewardedVideo"
            // placement.
            if(UnityEngine.Advertisements.Advertisement.IsReady())
            {
                Debug.Log("Unityads show");
                UnityEngine.Advertisements.Advertisement.Show("rewardedVideo", options);
            }
            else
            {
                Debug.Log("Unityads not ready");
                UnityEngine.Advertisements.Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");
            }
        }
        if(GUILayout.Button("Init Market",GUILayout.Width (bWidth),GUILayout.Height (bHeight))){

        }  
 
        GUILayout.BeginArea(new Rect (0,bHeight*8,bWidth,bHeight*2));
        GUILayout.BeginVertical();
        GUILayout.EndVertical();
        GUILayout.EndArea();
        GUILayout.EndVertical();
    }
    /// <summary>
    /// Only logs the three outcomes. Finished is the only one described as earning a reward, yet no
    /// reward is granted here.
    /// </summary>
    void HandleShowResult(UnityEngine.Advertisements.ShowResult result)
    {
        if (result == UnityEngine.Advertisements.ShowResult.Finished) {
        Debug.Log("Video completed - Offer a reward to the player");
        } else if (result == UnityEngine.Advertisements.ShowResult.Skipped) {
        Debug.LogWarning("Video was skipped - Do NOT reward the player");

        } else if (result == UnityEngine.Advertisements.ShowResult.Failed) {
        Debug.LogError("Video failed to show");
        }
        
    }
}
