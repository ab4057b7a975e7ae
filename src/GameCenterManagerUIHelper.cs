/*
 * Drives a Game Center sign-in panel and a cloud-save dialog, keeping login details, cloud flags
 * and counters in PlayerPrefs and the avatar in a PNG under persistentDataPath. Sign-in state
 * picks between the online and offline containers, and show() fills the name label and loads the
 * avatar either from the cached file or from the platform image once Social.localUser.image is
 * set. Cloud buttons switch the ask and current pages and call CloudManager. A sync starts a
 * countdown that Update runs each frame; when it ends, the locked buttons come back and the page
 * closes. Several steps are scheduled with Invoke by method name, so renaming those methods stops
 * them running.
 */
using System.Collections;
using UnityEngine;
using VoxelBusters.NativePlugins;
using VoxelBusters.NativePlugins.GameServices;
using VoxelBusters.Utility;
using System;
using System.IO;
using UnityEngine.UI;
public class GameCenterManagerUIHelper: MonoBehaviour {
    public GameObject online_container;
    public GameObject offline_container;
    public GameObject page_cloud_ask;
    public GameObject page_cloud_current;
    public GameObject firstTime_enabled;
    public GameObject firstTime_disabled;
    public GameObject current_enabled;
    public GameObject current_disabled;
    public UILabel update_server;
    public UILabel update_device;
    public UILabel label;
    public CarsStyleManager csstm;
    public SkipLevelLabelUpdater sklup;
    public TweenScale avatarAnimation;
    public UITexture AvatarImage;
    public TweenScale cloud_button_animation;
    public GameObject cloudTipContainer;
    public UIButton cloud_details_button;
    public BoxCollider cloud_details_button_collider;
    public UIButton close_page_button;
    public BoxCollider close_page_button_collider;
    public UILabel countdown;
    /// <summary>
    /// Countdown length in seconds; StartCountDown and endCountDown both reset it to 3.
    /// </summary>
    public float timeLeft = 3.0F;
    /// <summary>
    /// While true, Update counts timeLeft down and rewrites the countdown label.
    /// </summary>
    private bool countdownStatus = false;
    public GameObject countdownContainer;
    /// <summary>
    /// Localized prefix for the countdown label, read when each countdown starts.
    /// </summary>
    private String countDownString;
    private void Awake() {
        try {
            // Only an already authenticated user fills the panel here; only UnityException is
            // caught, and it is logged.
            if (NPBinding.GameServices.isActiveAndEnabled) {
                if ((NPBinding.GameServices.LocalUser.IsAuthenticated)) {
                    this.show();
                }
            }
        } catch (UnityException e) {
            UnityEngine.Debug.Log("exception :" + e.Message);
        }
    }
    public void hide() {
        this.online_container.SetActive(false);
        this.offline_container.SetActive(true);
    }
    /// <summary>
    /// Calls ApplyStyle on csstm and then Refresh on sklup, logging before and after.
    /// </summary>
    public void Ma04() {
        UnityEngine.Debug.Log("GameCenterManagerUIHelper:Ma04 do");
        csstm.ApplyStyle();
        sklup.Refresh();
        UnityEngine.Debug.Log("GameCenterManagerUIHelper:Ma04 done");
    }
    public void show() {
        UnityEngine.Debug.Log("GameCenter manager ui helper show ");
        // Only the presence of the key is checked, not its value.
        if (PlayerPrefs.HasKey("Gamecenter_Logged")) {
            UnityEngine.Debug.Log("Gamecenter_Logged ok");
            var knownname= PlayerPrefs.GetString("Gamecenter_Name");
            // A stored name wins over the live one in this branch.
            if (!string.IsNullOrEmpty(knownname))
            {
                label.text = knownname;
            }
            else
            {
                label.text = NPBinding.GameServices.LocalUser.Name;
            }
            this.online_container.SetActive(true);
            this.offline_container.SetActive(false);
            // A cached avatar file skips the platform image request.
            if (File.Exists(this.avatarFile())) {
                UnityEngine.Debug.Log("GameCenterManagerUIHelper:avatar from local :" + this.avatarFile());
                this.LoadAvatarFromLocal(this.avatarFile());
            } else {
                this.StartCoroutine(LoadImage());
            }
        } else {
            UnityEngine.Debug.Log("Gamecenter_Logged !" + PlayerPrefs.GetString("Gamecenter_Name").ToString());
            label.text = NPBinding.GameServices.LocalUser.Name;
            // In this branch the live name wins unless it is shorter than 2 characters; e.g. an
            // empty name falls back to the stored one. The avatar is always fetched again here.
            if (label.text.Length<2)
            {
                label.text = PlayerPrefs.GetString("Gamecenter_Name");
            }
            this.online_container.SetActive(true);
            this.offline_container.SetActive(false);
            this.StartCoroutine(LoadImage());
        }
    }
    /// <summary>
    /// Loads the cached avatar file without first checking that it exists.
    /// </summary>
    public void LoadImageForce() {
        UnityEngine.Debug.Log("GameCenterManagerUIHelper:LoadImageForce: ");
        this.LoadAvatarFromLocal(this.avatarFile());
    }
    IEnumerator LoadImageFromLocalWithWWW(string _textureURL) {
        UnityEngine.Debug.Log("LoadImageFromLocalWithWWW:" + _textureURL);
        WWW _www = new WWW(_textureURL);
        // Suspends the coroutine until the file read finishes.
        yield return _www;
        // The 512x512 size is only a starting size: LoadImageIntoTexture resizes the texture to
        // the image's own dimensions.
        Texture2D Avatar = new Texture2D(512, 512);
        // WWW ile yüklenen resmi texture'e ata
        _www.LoadImageIntoTexture(Avatar);
        UnityEngine.Debug.Log("LoadImageFromLocalWithWWW:Dimesions:width:" + Avatar.width.ToString());
        UnityEngine.Debug.Log("LoadImageFromLocalWithWWW:Dimesions:height:" + Avatar.height.ToString());
        UITexture AvatarUITexture = this.AvatarImage.transform.GetComponent<UITexture>();
        // Turning the component off and on again runs its disable and enable handlers, so it picks
        // up the new texture.
        AvatarUITexture.enabled = false;
        AvatarUITexture.enabled = true;
        AvatarImage.material.SetTexture("_MainTex", Avatar);
        AvatarImage.material.mainTexture = Avatar;
        // Needs a scene object named GameServiceUI with a UIPanel, or this line throws.
        GameObject.Find("GameServiceUI").GetComponent<UIPanel>().Refresh();
        this.avatarAnimation.enabled = true;
    }
    void LoadAvatarFromLocal(string filename) {
        this.StartCoroutine(LoadImageFromLocalWithWWW("file://" + filename)); // Yüklenecek resmin olduğu URL
    }
    string avatarFile() {
        return Application.persistentDataPath + "/avatar.png";
    }
    /// <summary>
    /// Callback for GetImageAsync; _error is not read. If the cached file exists it is shown
    /// instead of the texture passed in.
    /// </summary>
    private void displayAvatar(Texture2D _texture, string _error) {
        UnityEngine.Debug.Log("GameCenterManagerUIHelper:displayAvatar");
        if (File.Exists(this.avatarFile())) {
            UnityEngine.Debug.Log("GameCenterManagerUIHelper:avatar from local");
            this.LoadAvatarFromLocal(this.avatarFile());
        } else {
            UnityEngine.Debug.Log("GameCenterManagerUIHelper:avatar from url");
            UITexture AvatarUITexture = this.AvatarImage.transform.GetComponent<UITexture>();
            AvatarUITexture.enabled = false;
            AvatarUITexture.enabled = true;
            AvatarImage.material.mainTexture = _texture;
            this.avatarAnimation.enabled = true;
            GameObject.Find("GameServiceUI").GetComponent<UIPanel>().Refresh();
        }
    }
    /// <summary>
    /// Polls once per frame until the social user has an image, then schedules resimcek.
    /// </summary>
    IEnumerator LoadImage() {
        UnityEngine.Debug.Log("GameCenterManagerUIHelper:LoadImage");
        while (Social.localUser.image == null)
            yield return null;
        // After a sign-out the flag is 1, so the next request waits 1.5 s instead of 0.5 s; the
        // flag is cleared once used.
        if (PlayerPrefs.GetInt("avatar_download_delay", 0) == 1) {
            UnityEngine.Debug.Log("GameCenterManagerUIHelper:LoadImageDelay");
            PlayerPrefs.SetInt("avatar_download_delay", 0);
            // Invoke looks the method up by name.
            this.Invoke("resimcek", 1.5f);
        } else {
            this.Invoke("resimcek", 0.5f);
        }
    }
    private void resimcek() {
        UnityEngine.Debug.Log("GameCenterManagerUIHelper:resimcek");
        NPBinding.GameServices.LocalUser.GetImageAsync(displayAvatar); // To get local user profile image. Texture would be square.
    }
    // To open achievements view.
    public void ShowAchievements() {
        NPBinding.GameServices.ShowAchievementsUI((string _error)=> {
            Debug.Log("Achievements view dismissed.");
            Debug.Log(string.Format("Error= {0}.", _error.GetPrintableString()));
        });
    }
    // To signin local user through Game Center.
    public void SignIn() {
        NPBinding.GameServices.LocalUser.Authenticate((bool _success, string _error) => {
            Debug.Log("Local user authentication finished.");
            Debug.Log(string.Format("Error= {0}.", _error.GetPrintableString()));
            if (_success) {
                Debug.Log("Local user :username :" + Social.localUser.userName);
                Debug.Log("Local user :user Id L:" + Social.localUser.id);
                Debug.Log("Local user :user image :" + (Social.localUser.image != null ? Social.localUser.image.name : "not loaded"));
                Debug.Log(string.Format("Local user details= {0}.", NPBinding.GameServices.LocalUser)); // Prints user instance description
                // show() may start LoadImage itself, and LoadImage is started again here, so two
                // image requests can end up calling displayAvatar.
                this.show();
                this.StartCoroutine(LoadImage());
            }
            else {
                Debug.Log("Game Center Auth fail");
            }
        });
    }
    // To signout local user. Please note that you can sign out the user programmatically,some features like matchmaking might not be available then.
    public void SignOut() {
        NPBinding.GameServices.LocalUser.SignOut((bool _success, string _error) => {
            if (_success) {
                Debug.Log("Local user is signed out successfully!");
                // Clears every stored login value and the cached avatar, so the next show() falls
                // back to live user data and a fresh download.
                PlayerPrefs.DeleteKey("Gamecenter_Name");
                PlayerPrefs.DeleteKey("Gamecenter_Identifier");
                if (File.Exists(this.avatarFile())) {
                    File.Delete(this.avatarFile());
                    Debug.Log("Avatar temp image deleted !");
                }
                PlayerPrefs.DeleteKey("Gamecenter_Avatar");
                PlayerPrefs.DeleteKey("Gamecenter_Logged");
                // Signing out also turns cloud saving off.
                PlayerPrefs.SetInt("cloud_status", 0);
                PlayerPrefs.SetInt("avatar_download_delay", 1);
                this.hide();
            } else {
                Debug.Log("Request to signout local user failed.");
                Debug.Log(string.Format("Error= {0}.", _error.GetPrintableString()));
            }
        });
    }
    public void InitCloud() {
        CloudManager.Instance.init();
    }
    public void SyncCloud() {
        // Order matters: ShowCurrentPage activates the page before its status buttons and the
        // last-update labels are filled.
        this.DisableAnimation();
        this.ShowCurrentPage();
        this.UpdateDateUpdate();
    }
    public void DisableAnimation() {
        this.cloud_button_animation.enabled = false;
        this.cloudTipContainer.SetActive(false);
    }
    public void CloudAttention() {
        // Counts how many times the tip was shown; e.g. a stored 2 becomes 3.
        int viewcountwaitings = PlayerPrefs.GetInt("cloud_tip_view", 0);
        viewcountwaitings=viewcountwaitings+1;
        PlayerPrefs.SetInt("cloud_tip_view", viewcountwaitings);
        this.cloud_button_animation.enabled = true;
        this.cloudTipContainer.SetActive(true);
        // Hides the tip and stops the animation after 6 seconds.
        this.Invoke("DisableAnimation", 6.0f);
    }
    public void ShowAskPage() {
        this.page_cloud_ask.SetActive(true);
    }
    public void ShowCurrentPage() {
        this.page_cloud_current.SetActive(true);
        this.UpdateStatuses();
    }
    /// <summary>
    /// Sets cloud_status before CloudSet and UpdateLocalUpdate run. Unlike FirstAnswerNo it leaves
    /// the ask page open.
    /// </summary>
    public void FirstAnswerYes() {
        PlayerPrefs.SetInt("cloud_status", 1);
        CloudManager.Instance.CloudSet();
        CloudManager.Instance.UpdateLocalUpdate();
        // Both answers mark the question as asked.
        PlayerPrefs.SetInt("cloud_asked", 1);
    }
    public void FirstAnswerNo() {
        this.page_cloud_ask.SetActive(false);
        PlayerPrefs.SetInt("cloud_asked", 1);
    }
    public void SyncClicked() {
        // With cloud off, a click turns it on and sets it up instead of synchronising; either way
        // the countdown starts.
        if (PlayerPrefs.GetInt("cloud_status", 0) == 0) {
            PlayerPrefs.SetInt("cloud_status", 1);
            CloudManager.Instance.CloudSet();
        } else {
            CloudManager.DebugPut("sync clicked : " + PlayerPrefs.GetInt("cloud_status", 0).ToString());
            CloudManager.Instance.Synchronise();
        }
        this.StartCountDown();
    }
    void Update() {
        if (this.countdownStatus == true) {
            // With the "0" format the label shows whole seconds, rounded: 2.6 displays as 3 and
            // 0.4 as 0. The page closes on the first frame timeLeft drops below zero.
            timeLeft -= Time.deltaTime;
            countdown.text = this.countDownString + " ( " + timeLeft.ToString("0") + " )";
            if (timeLeft < 0) {
                this.endCountDown();
            }
        }
    }
    /// <summary>
    /// Start runs after Awake, so the countdown is hidden and idle until StartCountDown.
    /// </summary>
    void Start() {
        this.countdownContainer.SetActive(false);
        this.countdownStatus = false;
    }
    void StartCountDown() {
        this.countDownString = Localization.Get("key_closing");
        this.timeLeft = 3.0F;
        this.countdownContainer.SetActive(true);
        // Both buttons and their colliders are disabled so the page cannot be closed or the
        // details opened while the countdown runs.
        this.cloud_details_button.enabled = false;
        this.cloud_details_button_collider.enabled = false;
        this.close_page_button.enabled = false;
        this.close_page_button_collider.enabled = false;
        this.countdownStatus = true;
    }
    void endCountDown() {
        this.timeLeft = 3.0F;
        this.countdownStatus = false;
        this.countdownContainer.SetActive(false);
        // Gives back the controls that StartCountDown disabled, then closes the page.
        this.cloud_details_button.enabled = true;
        this.cloud_details_button_collider.enabled = true;
        this.close_page_button.enabled = true;
        this.close_page_button_collider.enabled = true;
        this.CloseClicked();
    }
    public void CloseClicked() {
        this.page_cloud_current.SetActive(false);
    }
    public void StatusFirstTimeButtonUpdate() {
        // A value of 0 shows the disabled state; any other value shows the enabled state.
        if (PlayerPrefs.GetInt("cloud_status", 0) == 0) {
            this.firstTime_disabled.SetActive(true);
            this.firstTime_enabled.SetActive(false);
        } else {
            this.firstTime_enabled.SetActive(true);
            this.firstTime_disabled.SetActive(false);
        }
    }
    public void StatusCurrentTimeButtonUpdate() {
        // Same rule as the first-time buttons, applied to the buttons on the current page.
        if (PlayerPrefs.GetInt("cloud_status", 0) == 0) {
            this.current_disabled.SetActive(true);
            this.current_enabled.SetActive(false);
        } else {
            this.current_enabled.SetActive(true);
            this.current_disabled.SetActive(false);
        }
    }
    public void UpdateStatuses() {
        // Which button set is updated depends on whether the ask page is currently shown.
        if (this.page_cloud_ask.active)
        {
            this.StatusFirstTimeButtonUpdate();
        } else {
            this.StatusCurrentTimeButtonUpdate();
        }
    }
    public void DelayedClosePage() {
        // After 3 seconds, closes whichever cloud pages are still open.
        this.Invoke("_DelayedClosePage", 3);
    }
    void _DelayedClosePage() {
        if (this.page_cloud_ask.active)
        {
            this.page_cloud_ask.SetActive(false);
        }
        if (this.page_cloud_current.active)
        {
            this.page_cloud_current.SetActive(false);
        }
    }
    public void UpdateDateUpdate() {
        // Server time comes from CloudManager's cloud store and device time from PlayerPrefs, so
        // the two labels can differ.
        this.update_server.text = CloudManager.Instance.cloud.GetString("last_update");
        this.update_device.text = PlayerPrefs.GetString("cloud_last_update");
    }
}
