/*
 * Shows rewarded video ads and credits the player once an ad finishes. A single persistent
 * instance initializes Unity Ads and polls its readiness every five seconds. WatchUnityAD and
 * ShowRewardedAd both prefer the AdMob rewarded video in ADS when ADS.advertisementLoad is true,
 * and otherwise show the Unity "rewardedVideo" placement if it is ready. On a finished Unity ad,
 * the chosen result handler adds coins to the stored "Counts", refreshes the gold display and
 * moves ADS.instance.timePass to now, which delays the next interstitial. A stored "WatchTimes"
 * counter raises the reward once it grows past a threshold.
 */
using DG.Tweening;
using GameFrame;
using System;
using UnityEngine;
using UnityEngine.Advertisements;

namespace GameFrame
{
    public class UnityAD : MonoBehaviour
    {

        /// <summary>
        /// Refreshed by CheckIsReady on each poll. It does not name a placement.
        /// </summary>
        public static bool adReady;

        public static UnityAD instance;
        // Use this for initialization
        void Start()
        {

            // A later copy returns without initializing or polling, but it is not destroyed.
            if (instance == null)
            {
                instance = this;
            }
            else
            {
                return;
            }
            DontDestroyOnLoad(this.gameObject);
            // The second argument turns Unity Ads test mode off.
            Advertisement.Initialize("YOUR_UNITY_GAME_ID", false);


            // Polls readiness first after 1 second, then every 5 seconds.
            InvokeRepeating("CheckIsReady", 1, 5);
        }
        void CheckIsReady()
        {
            adReady = Advertisement.IsReady();
        }

       /// <summary>
       /// The action runs only when a Unity ad reports Finished. On the AdMob path, the reward
       /// comes from ADS.HandladReward instead. If neither source is ready, nothing happens.
       /// </summary>
       public static void WatchUnityAD(Action ac)
        {

            if (ADS.advertisementLoad())
            {
                ADS.instance.advertisement.Show();

            }
            else
            {
                if (Advertisement.IsReady("rewardedVideo"))
                {

                    // ** Task5 ** 显示广告结果（给用户奖励）
                    var options = new ShowOptions
                    {

                        resultCallback = result =>
                        {

                            if (result == ShowResult.Finished)
                            {
                                ac();
                            }

                        }

                    };

                    // ** Task4 ** 通过调用Advertisement.Show方法触发广告
                    if (ADS.advertisementLoad())
                    {
                        ADS.instance.advertisement.Show();

                    }
                    else
                    {
                        Advertisement.Show("rewardedVideo", options);
                    }

                }


            }


        }

        /// <summary>
        /// Rewards depend on counts: 2 selects HandleShowResult, and any other value selects
        /// HandleShowResult3, which doubles the payout. "WatchTimes" is updated only when the Unity
        /// placement was ready.
        /// </summary>
        public void ShowRewardedAd(int counts)
        {

            if (ADS.advertisementLoad())
            {
                ADS.instance.advertisement.Show();

            }
            else
            {


                if (Advertisement.IsReady("rewardedVideo"))
                {



                    if (counts == 2)
                    {
                        var options = new ShowOptions
                        {

                            resultCallback = HandleShowResult
                        };
                        if (ADS.advertisementLoad())
                        {
                            ADS.instance.advertisement.Show();

                        }
                        else
                        {
                            Advertisement.Show("rewardedVideo", options);
                        }
                    }
                    else
                    {
                        var options = new ShowOptions
                        {

                            resultCallback = HandleShowResult3
                        };
                        if (ADS.advertisementLoad())
                        {
                            ADS.instance.advertisement.Show();

                        }
                        else
                        {
                            Advertisement.Show("rewardedVideo", options);
                        }

                    }
                    // Adds one, treating a missing key as 0. For example, absent becomes 1 and 2
                    // becomes 3.
                    if (PlayerPrefs.GetInt("WatchTimes") != 0)
                    {
                        PlayerPrefs.SetInt("WatchTimes", PlayerPrefs.GetInt("WatchTimes") + 1);
                    }
                    else
                    {
                        PlayerPrefs.SetInt("WatchTimes", 1);
                    }

                    Debug.Log(PlayerPrefs.GetInt("WatchTimes"));


                }
            }
        }

        /// <summary>
        /// Pays 3 coins while "WatchTimes" is at most 2, and a random 2 to 4 after that.
        /// </summary>
        void HandleShowResult(ShowResult result)
        {

            if (result == ShowResult.Finished)
            {
                Debug.Log("The ad was successfully shown.");

                if (PlayerPrefs.GetInt("WatchTimes") > 2)
                {
                    PlayerPrefs.SetInt("Counts", PlayerPrefs.GetInt("Counts") + GetRandomInt());
                }
                else
                {
                    PlayerPrefs.SetInt("Counts", PlayerPrefs.GetInt("Counts") + 3);
                }

                if (ADS.instance != null)
                {
                    // Restarts ADS's 180-second interstitial timer, so no interstitial follows
                    // right after a rewarded ad.
                    ADS.instance.timePass = (int)Time.time;
                }

                UIManager.UpdateGoldCount();

                // Stores 6 under "WatchAD" and hands the key to SaveBuy for saving.
                PlayerPrefs.SetInt("WatchAD" , 6);
                SaveBuy.instance.Save("WatchAD");

            }
        }
        /// <summary>
        /// Pays double: 6 coins while "WatchTimes" is below 2, and from 2 on a random 2 to 4 times
        /// two, that is 4, 6 or 8.
        /// </summary>
        void HandleShowResult3(ShowResult result)
        {
            if (result == ShowResult.Finished)
            {
                Debug.Log("The ad was successfully shown.");
                if (PlayerPrefs.GetInt("WatchTimes") >= 2)
                {
                    PlayerPrefs.SetInt("Counts", PlayerPrefs.GetInt("Counts") + GetRandomInt() * 2);
                }
                else
                {
                    PlayerPrefs.SetInt("Counts", PlayerPrefs.GetInt("Counts") + 3*2);
                }

                if (ADS.instance != null)
                {
                    ADS.instance.timePass = (int)Time.time;
                }
                UIManager.UpdateGoldCount();
                PlayerPrefs.SetInt("WatchAD" , 6);
            }
        }


        /// <summary>
        /// Next(1, 11) yields 1 to 10. Values 1–5 give 2, values 6–7 give 3, and values 8–10 give
        /// 4, so the odds are 50%, 20% and 30%. For example, 7 gives 3.
        /// </summary>
        int GetRandomInt()
        {
            var rndca = new System.Random();
            int rndc = rndca.Next(1, 11);
            int bl = 2;
            if (rndc <= 5)
            {
                bl = 2;
            }
            else if (rndc > 5 && rndc < 8)
            {
                bl = 3;
            }
            else
            {
                bl = 4;

            }
            return bl;
        }
    }
}
