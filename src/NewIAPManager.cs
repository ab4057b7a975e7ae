/*
 * Registers nine products with Unity Purchasing, starts purchases by product ID, and applies each
 * delivered purchase by writing PlayerPrefs flags and counters, refreshing scene objects and
 * reporting achievements. The first instance becomes the static Instance and survives scene loads,
 * while later copies destroy themselves. InitializePurchasing returns early once OnInitialized has
 * stored the controller and extension provider. BuyProductID sets the "purchase_indicators_enabed"
 * flag just before starting a purchase. ProcessPurchase shows alerts and reports theme
 * achievements only while that flag is 1, and ShowText clears the flag. A purchase delivered while
 * the flag is 0 still grants its items but shows no alert.
 */
using System;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;
using VoxelBusters.Utility;
using VoxelBusters.NativePlugins;

public class NewIAPManager : MonoBehaviour, IStoreListener
{

	/// <summary>
	/// Static and set only in OnInitialized; while it is null, IsInitialized is false and every buy
	/// or restore request ends in the "Not initialized" alert.
	/// </summary>
	private static IStoreController m_StoreController;          // The Unity Purchasing system.
    private static IExtensionProvider m_StoreExtensionProvider; // The store-specific Purchasing subsystems.

    public static string kProductIDConsumable =    "consumable";
    public static string kProductIDNonConsumable = "nonconsumable";
    public static string kProductIDSubscription =  "subscription";

    /// <summary>
    /// Set by the first Awake; NewIAPPRoxy reaches the manager only through this field.
    /// </summary>
    public static NewIAPManager Instance;

    /// <summary>
    /// True only while the uber pack branch of ProcessPurchase runs, so its six UnlockTheme calls
    /// skip starting the scene's theme buttons.
    /// </summary>
    bool uber_mode=false;

    public TopAlertController alerter;
    public TopAlertController alerter2;

    /// <summary>
    /// Only the first instance initializes and calls DontDestroyOnLoad; a copy that finds Instance
    /// already taken destroys its own GameObject and returns.
    /// </summary>
    void Awake ()
	{
        Debug.LogWarning("IAP Manager awake instance ready");
        if (Instance == null)
        {
            Instance = this;
            Instance.InitializePurchasing();
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            if (Instance != this)
            {
                Destroy(gameObject);
                return;
            }
        }
    }

    /// <summary>
    /// Initialization is asynchronous, so if OnInitialized has not yet run when Start is called,
    /// the controller is still null and InitializePurchasing is entered again.
    /// </summary>
    void Start()
    {
        // If we haven't set up the Unity Purchasing reference
        if (m_StoreController == null)
        {
            // Begin to configure our connection to Purchasing
            InitializePurchasing();
        }
    }

    /// <summary>
    /// Builds one configuration in which each product uses the same ID on Google Play and the Apple
    /// App Store, then starts Unity Purchasing. The result arrives later through OnInitialized or
    /// OnInitializeFailed.
    /// </summary>
    public void InitializePurchasing()
    {
        Debug.Log("InitializePurchasing");
        // If we have already connected to Purchasing ...
        if (IsInitialized())
        {
            // ... we are done here.
            return;
        }

        //--------------------PRODUCT CONFIGURATION
        var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());

        // Add a product to sell / restore by way of its identifier, associating the general identifier
        // with its store-specific identifiers.
        
        builder.AddProduct("parker_theme_2", ProductType.NonConsumable, new IDs(){
            {"parker_theme_2", GooglePlay.Name},
            {"parker_theme_2", AppleAppStore.Name},
        }); 
        // Themes 2 to 7 are registered, and BuyTheme builds these IDs by appending its argument.
        // For example, BuyTheme(5) resolves to "parker_theme_5".
        builder.AddProduct("parker_theme_3", ProductType.NonConsumable, new IDs(){
            {"parker_theme_3", GooglePlay.Name},
            {"parker_theme_3", AppleAppStore.Name},
        }); 
        builder.AddProduct("parker_theme_4", ProductType.NonConsumable, new IDs(){
            {"parker_theme_4", GooglePlay.Name},
            {"parker_theme_4", AppleAppStore.Name},
        }); 
        builder.AddProduct("parker_theme_5", ProductType.NonConsumable, new IDs(){
            {"parker_theme_5", GooglePlay.Name},
            {"parker_theme_5", AppleAppStore.Name},
        }); 
        builder.AddProduct("parker_theme_6", ProductType.NonConsumable, new IDs(){
            {"parker_theme_6", GooglePlay.Name},
            {"parker_theme_6", AppleAppStore.Name},
        }); 
        builder.AddProduct("parker_theme_7", ProductType.NonConsumable, new IDs(){
            {"parker_theme_7", GooglePlay.Name},
            {"parker_theme_7", AppleAppStore.Name},
        }); 
        

        // Delivery sets the "crash_3" key to 1 in ProcessPurchase.
        builder.AddProduct("parker_3_crash", ProductType.NonConsumable, new IDs(){
            {"parker_3_crash", GooglePlay.Name},
            {"parker_3_crash", AppleAppStore.Name},
        });  

        // Delivery sets the "no_ads" key to 1.
        builder.AddProduct("parker_no_ads", ProductType.NonConsumable, new IDs(){
            {"parker_no_ads", GooglePlay.Name},
            {"parker_no_ads", AppleAppStore.Name},
        });  
        // Delivery grants the contents of several other products at once (see the uber pack branch
        // of ProcessPurchase).
        builder.AddProduct("parker_uber_pack", ProductType.NonConsumable, new IDs(){
            {"parker_uber_pack", GooglePlay.Name},
            {"parker_uber_pack", AppleAppStore.Name},
        });    
        

        // This is the only consumable product, so it can be bought again; each delivery adds 50 to
        // the "sright" counter.
        builder.AddProduct("parker_skip_token_50", ProductType.Consumable, new IDs(){
            {"parker_skip_token_50", GooglePlay.Name},
            {"parker_skip_token_50", AppleAppStore.Name},
        });
      
        // Passes this object as the store listener, so all store callbacks come back to the
        // methods below.
        UnityPurchasing.Initialize(this, builder);
    }


    /// <summary>
    /// Both references must be set, and they are assigned together in OnInitialized.
    /// </summary>
    bool IsInitialized()
    {
        return m_StoreController != null && m_StoreExtensionProvider != null;
    }

     /// <summary>
     /// The store number is one higher than the local theme index. BuyTheme(3) requests
     /// "parker_theme_3", whose delivery calls UnlockTheme(2).
     /// </summary>
     public void BuyTheme(int a)
    {
         Debug.Log("Item Requested theme "+a);
         BuyProductID("parker_theme_"+a);
    }

    /// <summary>
    /// These parameterless wrappers each fix one theme number and forward it to BuyTheme.
    /// </summary>
    public void BuyTheme2()
    {
        BuyTheme(2);
    }

    public void BuyTheme3()
    {
        BuyTheme(3);
    }

    public void BuyTheme4()
    {
        BuyTheme(4);
    }

    public void BuyTheme5()
    {
        BuyTheme(5);
    }
    public void BuyTheme6()
    {
        BuyTheme(6);
    }
    public void BuyTheme7()
    {
        BuyTheme(7);
    }

    /// <summary>
    /// Each delivery of this product adds 50 to "sright".
    /// </summary>
    public void BuySkipRights()
    {
        Debug.Log("Skip rights requested");
        BuyProductID("parker_skip_token_50");
    }
    public void BuyThreeRights()
    {
        Debug.Log("3 rights requested");
        BuyProductID("parker_3_crash");
    }
    public void BuyNoAds()
    {
        Debug.Log("No Ads requested");
        BuyProductID("parker_no_ads");
    }
    public void BuyUberPack()
    {
        Debug.Log("Uber pack requested");
        BuyProductID("parker_uber_pack");
    }

    public void BuyConsumable()
    {
        BuyProductID(kProductIDConsumable);
    }


    public void BuyNonConsumable()
    {
        BuyProductID(kProductIDNonConsumable);
    }
   


    /// <summary>
    /// The purchase only starts here; the outcome comes later through ProcessPurchase or
    /// OnPurchaseFailed. An unknown ID or an unavailable product gets an alert and starts nothing.
    /// </summary>
    public void BuyProductID(string productId)
    {
        // If Purchasing has been initialized ...
        if (IsInitialized())
        {
            // WithID returns null for an ID that was not added in InitializePurchasing, and the
            // null check below handles that case.
            Product product = m_StoreController.products.WithID(productId);
            if (product != null && product.availableToPurchase)
            {
                Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));
                // The flag is set before InitiatePurchase so that ProcessPurchase shows its alerts
                // for this purchase. ShowText resets it whether the purchase succeeds or fails.
                PlayerPrefs.SetInt("purchase_indicators_enabed", 1);
                m_StoreController.InitiatePurchase(product);
            }
            else
            {
               ShowText(Localization.Get("key_operation_not_accepted")+" [Not purchasing product, either is not found or is not available for purchase !]");
            }
        }
        else
        {
            ShowText(Localization.Get("key_operation_not_accepted")+" [Not initialized !]");
        }
    }

  
    /// <summary>
    /// If purchasing is not initialized, shows an alert. Otherwise it only logs whether the
    /// platform is iOS or macOS.
    /// </summary>
    public void RestorePurchases()
    {
        if (!IsInitialized())
        {
            Debug.Log("RestorePurchases FAIL. Not initialized.");
            ShowText(Localization.Get("key_operation_not_accepted")+" [Not initialized !]");
            
            return;
        }

        if (Application.platform == RuntimePlatform.IPhonePlayer ||
            Application.platform == RuntimePlatform.OSXPlayer)
        {
            Debug.Log("RestorePurchases started IOS...");
        }
        else
        {
            Debug.Log("RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform);
        }
    }


    /// <summary>
    /// After these two assignments IsInitialized returns true, and later InitializePurchasing calls
    /// return at once.
    /// </summary>
    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        Debug.Log("OnInitialized: PASS");

        m_StoreController = controller;
        m_StoreExtensionProvider = extensions;
    }


    /// <summary>
    /// Only logs the failure. The store references stay null, so later buy requests get the "Not
    /// initialized" alert.
    /// </summary>
    public void OnInitializeFailed(InitializationFailureReason error)
    {
        Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
    }


    /// <summary>
    /// Compares the delivered ID against each known product with separate ordinal checks, so a
    /// match runs exactly one branch and an unknown ID runs none. It always returns Complete, which
    /// tells Unity Purchasing that the purchase has been handled.
    /// </summary>
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {

        Debug.Log("PurchaseProcessingResult");

        if (String.Equals(args.purchasedProduct.definition.id, "parker_theme_2", StringComparison.Ordinal))
        {
            // Store theme n unlocks local theme n-1, so "parker_theme_2" unlocks index 1.
            UnlockTheme(1);
            Debug.Log("PurchaseProcessingResult : parker_theme_2");
            // ShowText clears this flag, but the achievement call below still runs because it is
            // inside the same block.
            if(PlayerPrefs.GetInt("purchase_indicators_enabed",0)==1){
                // Only this theme branch appends its number to the alert text.
                ShowText(Localization.Get("key_theme_unlocked")+" (2) ");
                UnlockAchievement("theme_2_unlocked");
            }
        }

        if (String.Equals(args.purchasedProduct.definition.id, "parker_theme_3", StringComparison.Ordinal))
        {
             UnlockTheme(2);
            Debug.Log("PurchaseProcessingResult : parker_theme_3");
            if(PlayerPrefs.GetInt("purchase_indicators_enabed",0)==1){
                ShowText(Localization.Get("key_theme_unlocked"));
                UnlockAchievement("theme_3_unlocked");
            }
        }

        if (String.Equals(args.purchasedProduct.definition.id, "parker_theme_4", StringComparison.Ordinal))
        {
             UnlockTheme(3);
            Debug.Log("PurchaseProcessingResult : parker_theme_4");
            if(PlayerPrefs.GetInt("purchase_indicators_enabed",0)==1){
                ShowText(Localization.Get("key_theme_unlocked"));
                UnlockAchievement("theme_4_unlocked");
            }
        }

        if (String.Equals(args.purchasedProduct.definition.id, "parker_theme_5", StringComparison.Ordinal))
        {
             UnlockTheme(4);
            Debug.Log("PurchaseProcessingResult : parker_theme_5");
            if(PlayerPrefs.GetInt("purchase_indicators_enabed",0)==1){
                ShowText(Localization.Get("key_theme_unlocked"));
                UnlockAchievement("theme_5_unlocked");
            }
        }
        if (String.Equals(args.purchasedProduct.definition.id, "parker_theme_6", StringComparison.Ordinal))
        {
            UnlockTheme(5);
            Debug.Log("PurchaseProcessingResult : parker_theme_6");
            if(PlayerPrefs.GetInt("purchase_indicators_enabed",0)==1){
                ShowText(Localization.Get("key_theme_unlocked"));
                UnlockAchievement("theme_6_unlocked");
            }
        }
        if (String.Equals(args.purchasedProduct.definition.id, "parker_theme_7", StringComparison.Ordinal))
        {
            UnlockTheme(6);
            Debug.Log("PurchaseProcessingResult : parker_theme_7");
            if(PlayerPrefs.GetInt("purchase_indicators_enabed",0)==1){
                ShowText(Localization.Get("key_theme_unlocked"));
                UnlockAchievement("theme_7_unlocked");
            }
        }

        if (String.Equals(args.purchasedProduct.definition.id, "parker_skip_token_50", StringComparison.Ordinal))
        {
             Debug.Log("Billing : parker_skip_token_50 Consume Do");

             // "sright" is a running count kept in PlayerPrefs. For example, a stored 12 becomes
             // 62 after one delivery.
             int a=PlayerPrefs.GetInt("sright",0);
             Debug.Log("Billing : parker_skip_token_50 current:"+a);
             a+=50;
             PlayerPrefs.SetInt("sright",a);
            Debug.Log("Billing : parker_skip_token_50 updated:"+PlayerPrefs.GetInt("sright",0));

            if (PlayerPrefs.GetInt("purchase_indicators_enabed",0) == 1)
            {
                ShowText(Localization.Get("key_skip_token_purchased"));
            }

            // Passes the updated count to the cloud sync when a CloudManager exists in the scene.
            if(CloudManager.Instance!=null){
                 CloudManager.Instance.SyncSkipRights(false);
            }
            
            // Outside scenes whose names start with "anamenu", updates the in-game skip button
            // with the new count.
            if(!Application.loadedLevelName.StartsWith("anamenu")){
                GameObject buttonRetry = GameObject.Find("button_main_skip");
                if (buttonRetry != null)
                {
                    // When the button has a first child, its UILabel shows the new "sright" value.
                    // Otherwise, if GameUI exists, the code calls SkipSq on its GameUIManager.
                    Transform t = buttonRetry.transform.GetChild(0);
                    if (t != null)
                    {
                        int a2 = PlayerPrefs.GetInt("sright", 0);
                        t.transform.GetComponent<UILabel>().text = a2.ToString();
                    }else{
                        GameObject go=GameObject.Find("GameUI");
                        if(go!=null){
                            go.transform.GetComponent<GameUIManager>().SkipSq();
                        }
                    }
                }
            }
            
        }

        if (String.Equals(args.purchasedProduct.definition.id, "parker_no_ads", StringComparison.Ordinal))
        {
             // Other code reads the "no_ads" key. RefreshButtons below redraws the menu's purchase
             // buttons.
             PlayerPrefs.SetInt("no_ads",1);
             Debug.Log("Billing : no_ads");


             if (PlayerPrefs.GetInt("purchase_indicators_enabed",0) == 1)
            {
                ShowText(Localization.Get("key_no_ads_purchased"));
            }

            RefreshButtons();
        }

        if (String.Equals(args.purchasedProduct.definition.id, "parker_3_crash", StringComparison.Ordinal))
        {
             // Stored as a 1 flag, so repeated deliveries leave the same state.
             PlayerPrefs.SetInt("crash_3",1);
             Debug.Log("Billing : crash_3 purchased");


             if (PlayerPrefs.GetInt("purchase_indicators_enabed",0) == 1)
            {
                ShowText(Localization.Get("key_item_activated"));
            }

          

           

            RefreshButtons();
        }

        if (String.Equals(args.purchasedProduct.definition.id, "parker_uber_pack", StringComparison.Ordinal))
        {

            // Raised so that the UnlockTheme calls below only write PlayerPrefs keys and do not
            // start any theme, then lowered again further down.
            uber_mode=true;
            // Indices 1 to 6 match store themes 2 to 7, so this unlocks every theme product.
            UnlockTheme(1);
            UnlockTheme(2);
            UnlockTheme(3);
            UnlockTheme(4);
            UnlockTheme(5);
            UnlockTheme(6);
            PlayerPrefs.SetInt("no_ads",1);
            PlayerPrefs.SetInt("uber_pack",1);

            PlayerPrefs.SetInt("crash_3",1);

            Debug.Log("PurchaseProcessingResult : parker_uber_pack");
            // Adds 200 to the skip counter, so a stored 12 becomes 212. Unlike the skip token
            // branch, this branch does not update the skip button label.
            int a=PlayerPrefs.GetInt("sright",0);

            a+=200;
            
            PlayerPrefs.SetInt("sright",a);


            if (PlayerPrefs.GetInt("purchase_indicators_enabed",0) == 1)
            {
                ShowText(Localization.Get("key_uber_pack_purchased"));
            }

            if(CloudManager.Instance!=null){
                 CloudManager.Instance.SyncSkipRights(false);
            }

            // Reset before RefreshButtons so that later single-theme deliveries start their theme
            // button again.
            uber_mode=false;

            RefreshButtons();


        }
         
        return PurchaseProcessingResult.Complete;
    }


    /// <summary>
    /// Shows the failure reason in brackets after the localized message. Because this goes through
    /// ShowText, the indicator flag is also cleared.
    /// </summary>
    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));

        ShowText(Localization.Get("key_operation_not_accepted")+"["+failureReason.ToString()+"]");
    }

    /// <summary>
    /// Every purchase alert passes through here, so clearing the indicator flag here ends alert
    /// display for the current request. The native dialog has one OK button, and its callback only
    /// logs.
    /// </summary>
    public void ShowText(string s)
    {
        // GetInt without a default returns 0 for a missing key, so a missing flag is left unset.
        if(PlayerPrefs.GetInt("purchase_indicators_enabed")==1){
            PlayerPrefs.SetInt("purchase_indicators_enabed",0);
        }

        Debug.Log("Billing alert "+s.ToString());

          string yourTextStr = s.ToString(); //your text here..

         NPBinding.UI.ShowAlertDialogWithSingleButton(
                            title: "Dr.Parker",
                            message: yourTextStr,
                            buttonTitle: Localization.Get("key_ok"),
                            // _buttonPressed --> Button title which is clicked.
                            completion: (string _buttonPressed)
                            => {
                                Debug.Log("Alert dialog closed");
                                Debug.Log("ButtonPressed=" + _buttonPressed);
                            }
                        );
        
    }

   /// <summary>
   /// Acts only in scenes whose names start with "anamenu", and only if a "Theme_Selection" object
   /// exists there.
   /// </summary>
   public void RefreshButtons(){
        if (Application.loadedLevelName.StartsWith("anamenu"))
                {
                    GameObject go = GameObject.Find("Theme_Selection");

                    if (go != null)
                    {
                        go.transform.GetComponent<PurchaseButtonHelper>().Refresh();
                    }
                }
   }



     /// <summary>
     /// Theme indexing from 1 to N; the theme's tile is numbered from 1, so theme i starts
     /// "button_theme_(i+1)_start".
     /// </summary>
     /// <param name="i">The index.</param>
     private void UnlockTheme(int i)
    {
        // The unlock key is the index followed by "_0". For example, i = 3 writes "3_0" = 1.
        PlayerPrefs.SetInt(i.ToString() + "_0", 1);
        Debug.Log("Billing : Unlock Theme "+i+"_0");
        // Skipped during the uber pack so that granting six themes at once starts none of them.
        if(!uber_mode){
            // The button name is one above the index, so i = 3 looks for "button_theme_4_start".
            GameObject start = GameObject.Find("button_theme_" + (i + 1).ToString() + "_start"); 

            if (start != null)
            {
                start.transform.GetComponent<MenuThemeButtonDetail>().StartTheme();
            }
        }
    }

    /// <summary>
    /// Reports the achievement as fully complete through ReportProgressWithGlobalID.
    /// </summary>
    static void UnlockAchievement(String a)
    {
       

        ReportProgressWithGlobalID(a);
    }


     /// <summary>
     /// Always reports 100 percent. The callback runs later; on success it stores a PlayerPrefs key
     /// named after the achievement ID with value 1, and on failure it only logs the error.
     /// </summary>
     static void ReportProgressWithGlobalID (string _achievementGID)
    {
        var percentageCompleted = 100d;
        NPBinding.GameServices.ReportProgressWithGlobalID(_achievementGID, percentageCompleted, (bool _status, string _error) => 
        {
            if (_status)
            {
                Debug.Log(string.Format("Request to report progress of achievement with GID= {0} finished successfully.", _achievementGID));
                Debug.Log(string.Format("Percentage completed= {0}.", percentageCompleted));
                PlayerPrefs.SetInt(_achievementGID,1);
            }
            else
            {
                Debug.Log(string.Format("Request to report progress of achievement with GID= {0} failed.", _achievementGID));
                Debug.Log(string.Format("Error= {0}.", _error.GetPrintableString()));
            }
        });
    }

}
