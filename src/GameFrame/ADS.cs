/*
 * Runs the game's ads from one object that outlives scene loads: AdMob banner, AdMob interstitial
 * and AdMob rewarded video, with Unity Ads as a second source. Start allows one copy, sets up the
 * ad SDKs, hooks scene-change events, loads the rewarded video and requests the first
 * interstitial. Every frame, Update shows the banner only while the active scene is "GameScene"
 * and hides it elsewhere. While in "GameScene" it also shows an interstitial, or a Unity ad if no
 * interstitial is loaded, once more than 180 seconds have passed since timePass. Static fields
 * hold the shared state, and UnityAD reads advertisementLoad and writes timePass.
 */
using GameFrame;
using GoogleMobileAds;
using GoogleMobileAds.Api;
using GoogleService;
using System;
using UnityAdvertisements;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;

namespace GameFrame
{
    public class ADS : MonoBehaviour
    {
        /// <summary>
        /// Assigned only by RequestBanner_iphone and RequestBanner_ipad. HideBanner does nothing
        /// while it is null.
        /// </summary>
        public BannerView bannerView;
     
        public InterstitialAd interstitial;

        /// <summary>
        /// Update compares this flag with the current scene to choose between showing and hiding
        /// the banner. HideBanner clears it, and Start sets it once per process through hasBanner.
        /// </summary>
        public static bool bannerShowing;
        public static bool bannerLoaded;
        public static bool hasRequest;
        /// <summary>
        /// Assigned in Start. UnityAD reaches the rewarded video and timePass through it.
        /// </summary>
        public static ADS instance;
        /// <summary>
        /// Set as the last step of Start. Update returns at once while it is false.
        /// </summary>
        bool IsThis;

        /// <summary>
        /// Written by ChangeX on every active-scene change. It stays null until the first change,
        /// so Update keeps both the banner and the interstitial timer idle until then.
        /// </summary>
        public static string sceneName;
        static bool hasBanner;

        private string bannerID = "YOUR_BANNER_AD_UNIT_ID";
        private string interstitialID = "YOUR_INTERSTITIAL_AD_UNIT_ID";
        public RewardBasedVideoAd advertisement;

        /// <summary>
        /// Whole-second Time.time of the last interstitial attempt or finished Unity rewarded ad.
        /// Start sets it to -160, so the first attempt comes once Time.time passes 20, because 20 -
        /// (-160) = 180 and the test needs more than 180.
        /// </summary>
        [HideInInspector]
        public int timePass = -170;


        void Start()
        {
            
            // A second copy, for example from reloading the scene that holds it, or a stored "ADS"
            // value of 6, removes the object before any event is subscribed. This keeps the
            // handlers from being registered twice.
            if (instance != null || PlayerPrefs.GetInt("ADS") == 6)
            {
                DestroyImmediate(this.gameObject);
                return;
            }
            if (bannerShowing)
            {

                Debug.Log("showingBanner");
            }

            GoogleRequest.ReadyToRequest();

            // AdMob is initialized only when GoogleRequest reports ready. advertisementLoad also
            // requires that flag before it reports a rewarded ad as available.
            if (GoogleRequest.isReady)
            {

                MobileAds.Initialize(GoogleRequest.AppIdRequest("YOUR_ADMOB_APP_ID", GoogleRequest.Platfrom.Android));

            }
            UnityAdvertisements.Advertisements.Load();
            // Both handlers run on every active-scene change. HideBaneerMenu hides the banner on
            // build index 0, and ChangeX refreshes sceneName for Update.
            SceneManager.activeSceneChanged += HideBaneerMenu;
            SceneManager.activeSceneChanged += ChangeX;



            // The reward handler is attached before LoadAd below, so a reward from this load is
            // always credited.
            advertisement = RewardBasedVideoAd.Instance;
            advertisement.OnAdRewarded += HandladReward;
            // Keeps this object alive across scene loads. The check at the top of Start keeps it
            // the only copy.
            DontDestroyOnLoad(gameObject);
            if (this == null)
            {
                instance = this;
            }
            else
            {
                instance = this;
            }
            timePass = -160;
            advertisement.LoadAd(CreateAdRequest(),Advertisements.Generate());
            // hasBanner is static, so bannerShowing is forced to true only the first time any copy
            // reaches this point in the process.
            if (!hasBanner)
            {
                hasBanner = true;
                bannerShowing = true;
            }
            // This must come after advertisement is assigned, because RequestInterstitial also
            // subscribes the rewarded-video handlers.
            RequestInterstitial();
            IsThis = true;

        }



        /// <summary>
        /// Reads the active scene again instead of using the parameters, so sceneName always
        /// matches what Update sees.
        /// </summary>
        public void ChangeX(Scene s, Scene ss)
        {

            sceneName = SceneManager.GetActiveScene().name;
        }

        /// <summary>
        /// Tells callers whether a rewarded ad can be shown through this class. If
        /// PurchaseManager.instance.Getl() is true it checks Advertisements.isLoaded; otherwise it
        /// checks the AdMob rewarded video. Both cases need GoogleRequest.isReady. The second case
        /// needs instance to be set.
        /// </summary>
        public static bool advertisementLoad()
        {
            if (PurchaseManager.instance.Getl())
            {
                return GoogleRequest.isReady && Advertisements.isLoaded;

            }
            else
            {
                return GoogleRequest.isReady && instance.advertisement.IsLoaded();
            }
        }
        private
        void Update()
        {

            if (!IsThis||PlayerPrefs.GetInt("ADS")==6) return;
            // Case: banner hidden and scene "GameScene" shows it. Case: banner showing and any
            // other scene hides it. A shown banner in "GameScene", or a hidden banner elsewhere,
            // is left alone.
            if (!bannerShowing && PlayerPrefs.GetInt("ADS") != 6)
            {
                if (sceneName == "GameScene")
                {
                    bannerShowing = true;
                    bannerView.Show();
                }
            }
            else
            {
                if (sceneName != "GameScene" && bannerShowing) HideBanner();
            }


            // Example: timePass is 100 at Time.time 281.5. Then 281.5 - 100 = 181.5 > 180, so an
            // ad is attempted in "GameScene".
            if (Time.time - timePass > 180f && sceneName == "GameScene")
            {
                if (PlayerPrefs.GetInt("ADS")==6)
                {
                    Destroy(this.gameObject);
                    return;
                }
                
                // The timer resets before anything is shown. If neither ad source is ready, the
                // next attempt still waits another 180 seconds.
                timePass = (int)Time.time;
                // The flag is set by HandleInterstitialLoaded. Clearing it and requesting again
                // means the next window shows a freshly loaded interstitial.
                if (interstitialLoad)
                {
                    interstitial.Show();
                    Debug.Log("Show Interstitial");
                    interstitialLoad = false;
                    RequestInterstitial();
                }
                 
                else
                    if (UnityEngine.Advertisements.Advertisement.IsReady())
                    UnityEngine.Advertisements.Advertisement.Show();
                          
            }
        }

        /// <summary>
        /// Hides the banner whenever build index 0 becomes active, as long as a live instance
        /// exists.
        /// </summary>
        public void HideBaneerMenu(Scene s1 , Scene s2)
        {

            if (SceneManager.GetActiveScene().buildIndex == 0 && instance != null)
            {
                HideBanner();
            }

            Debug.Log("scene change " + SceneManager.GetActiveScene().buildIndex);
        }

        /// <summary>
        /// With no banner created, it returns without clearing bannerShowing.
        /// </summary>
        public void HideBanner()
        {
            if (bannerView == null)
            {
                return;
            }

            bannerView.Hide();
            bannerShowing = false;
        }

        // Returns an ad request with custom ad targeting.
        private AdRequest CreateAdRequest()
        {
            return new AdRequest.Builder()
                    .AddKeyword("game")
                    .Build();
        }


        /// <summary>
        /// Picks the banner size from the user-visible device name. A name containing "pad", "Pad"
        /// or "PAD" gets SmartBanner; all others get the standard Banner. Both are placed at the
        /// bottom.
        /// </summary>
        private void RequestBanner()
        {
            string deviceModel = SystemInfo.deviceName;

            if (deviceModel.Contains("pad")||deviceModel.Contains("Pad")|| deviceModel.Contains("PAD"))
            {
                RequestBanner_ipad();
            }
            else
            {
                RequestBanner_iphone();
            }

        }

        public void RequestBanner_iphone()
        {
            string adUnitId = bannerID;


            bannerView = new BannerView(adUnitId, AdSize.Banner, AdPosition.Bottom);
            // Called when an ad request has successfully loaded.
            bannerView.OnAdLoaded += HandleAdLoaded;
            // Called when an ad request failed to load.
            bannerView.OnAdFailedToLoad += HandleAdFailedToLoad;
            // Called when an ad is clicked.
            bannerView.OnAdOpening += HandleAdOpened;
            // Called when the user returned from the app after an ad click.
            bannerView.OnAdClosed += HandleAdClosed;
            // Called when the ad click caused the user to leave the application.
            bannerView.OnAdLeavingApplication += HandleAdLeftApplication;
            // Load the banner with the request.
            bannerView.LoadAd(CreateAdRequest());
        }


        public void RequestBanner_ipad()
        {
            string adUnitId = bannerID;


            bannerView = new BannerView(adUnitId, AdSize.SmartBanner, AdPosition.Bottom);
            // Called when an ad request has successfully loaded.
            bannerView.OnAdLoaded += HandleAdLoaded;
            // Called when an ad request failed to load.
            bannerView.OnAdFailedToLoad += HandleAdFailedToLoad;
            // Called when an ad is clicked.
            bannerView.OnAdOpening += HandleAdOpened;
            // Called when the user returned from the app after an ad click.
            bannerView.OnAdClosed += HandleAdClosed;
            // Called when the ad click caused the user to leave the application.
            bannerView.OnAdLeavingApplication += HandleAdLeftApplication;
            // Load the banner with the request.
            bannerView.LoadAd(CreateAdRequest());
        }

        
        
        /// <summary>
        /// Destroys the previous interstitial before replacing it. Its handlers are attached before
        /// LoadAd so the loaded event is not missed.
        /// </summary>
        public void RequestInterstitial()
        {
            string adUnitId = interstitialID;

            if (interstitial != null)
            {
                interstitial.Destroy();
            }

            // Create an interstitial.
            interstitial = new InterstitialAd(adUnitId);
            // Register for ad events.
           
            interstitial.OnAdLoaded += HandleInterstitialLoaded;
            interstitial.OnAdFailedToLoad += HandleInterstitialFailedToLoad;
            interstitial.OnAdOpening += HandleInterstitialOpened;
            interstitial.OnAdClosed += HandleInterstitialClosed;
            interstitial.OnAdLeavingApplication += HandleInterstitialLeftApplication;


            advertisement.OnAdLoaded += HandleadLoaded;
            advertisement.OnAdFailedToLoad += HandleadFailedToLoad;
            advertisement.OnAdOpening += HandleadOpened;
            advertisement.OnAdStarted += HandleadStarted;
            advertisement.OnAdClosed += HandleadClosed;
          
            advertisement.OnAdLeavingApplication += HandleadLeftApplication;
            // Load the interstitial with the request.
            interstitial.LoadAd(CreateAdRequest());
        }
        /// <summary>
        /// Static flag raised by HandleInterstitialLoaded and lowered by Update after it shows the
        /// interstitial.
        /// </summary>
        public static bool interstitialLoad=false;
        /// <summary>
        /// Checks the ad's own IsLoaded instead of interstitialLoad. It neither clears that flag
        /// nor requests a new interstitial.
        /// </summary>
        public void ShowInterstitial()
        {
            if (interstitial.IsLoaded())
            {
                interstitial.Show();
            }
            else
            {
                print("Interstitial is not ready yet");
            }
        }

        #region Banner callback handlers

        

        /// <summary>
        /// A banner that finishes loading while build index 0 is active is hidden right away.
        /// bannerLoaded is set either way.
        /// </summary>
        public void HandleAdLoaded(object sender, EventArgs args)
        {
            if (SceneManager.GetActiveScene().buildIndex == 0)
            {

                HideBanner();
                Debug.Log("Hide");
            }
            bannerLoaded = true;
            Debug.Log("bannerLoaded");
        }

        public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
        {
            print("HandleFailedToReceiveAd event received with message: " + args.Message);
            // Handle the ad failed to load event.
            Debug.Log("load failed");
        }

        public void HandleAdOpened(object sender, EventArgs args)
        {
            print("HandleAdOpened event received");
        }

        public void HandleAdClosed(object sender, EventArgs args)
        {
            print("HandleAdClosed event received");
        }

        public void HandleadStarted(object sender, EventArgs args)
        {
            print("HandleAdClosed event started");
        }

        /// <summary>
        /// Adds 3 to the stored "Counts", which PlayerPrefs reads as 0 when absent; for example 10
        /// becomes 13. It then refreshes the gold display.
        /// </summary>
        public void HandladReward(object sender,Reward args)
        {
            print("HandleRewardBasedVideoRewarded event received");
            PlayerPrefs.SetInt("Counts", PlayerPrefs.GetInt("Counts") + 3);
            UIManager.UpdateGoldCount();
        }



        public void HandleAdLeftApplication(object sender, EventArgs args)
        {
            print("HandleAdLeftApplication event received");
        }

        #endregion
        #region RewardedVideo callback handlers

        public void HandleadLoaded(object sender, EventArgs args)
        {
            Debug.Log("bannerLoaded");
        }

        public void HandleadFailedToLoad(object sender, AdFailedToLoadEventArgs args)
        {
            print("HandleFailedToReceiveAd event received with message: " + args.Message);
            // Handle the ad failed to load event.
            Debug.Log("load failed");
        }

        public void HandleadOpened(object sender, EventArgs args)
        {
            print("HandleAdOpened event received");
        }

        public void HandleadClosed(object sender, EventArgs args)
        {
            print("HandleAdClosed event received");
        }


        public void HandleadLeftApplication(object sender, EventArgs args)
        {
            print("HandleAdLeftApplication event received");
        }

        #endregion

        #region Interstitial callback handlers

        /// <summary>
        /// Only raises the flag. Update does the showing.
        /// </summary>
        public void HandleInterstitialLoaded(object sender, EventArgs args)
        {
            interstitialLoad = true;
        }

        public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
        {
            print("HandleInterstitialFailedToLoad event received with message: " + args.Message);
        }

        public void HandleInterstitialOpened(object sender, EventArgs args)
        {
            print("HandleInterstitialOpened event received");
        }

        public void HandleInterstitialClosed(object sender, EventArgs args)
        {
            print("HandleInterstitialClosed event received");
        }

        public void HandleInterstitialLeftApplication(object sender, EventArgs args)
        {
            print("HandleInterstitialLeftApplication event received");
        }

        #endregion
    }
}
