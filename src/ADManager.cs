/*
 * The game's one door to its ads. Made on first use, it makes the TTAdsMgr that starts the native ad
 * kit and forwards banners, interstitials and rewarded videos to it; the action given with a
 * rewarded video runs when TTAdsMgr reports the video finished. Once the ads are bought off
 * (PurchaseAD stores "ADS" as 6) it shows no banner and no interstitial; rewarded videos stay.
 */
using System;
using UnityEngine;

public class ADManager
{
    private static ADManager instance;
    private TTAdsMgr ads;
    private Action rewardAction;

    public static ADManager Instance
    {
        get
        {
            // TTAdsMgr lives on a kept scene object; a new one is made if that object is gone.
            if (instance == null || instance.ads == null)
            {
                instance = new ADManager();
                instance.ads = TTAdsMgr.Create();
            }
            return instance;
        }
    }

    public bool IsBannerReady
    {
        get { return ads.IsBannerLoadReady(); }
    }

    public bool IsRewardVideoReady
    {
        get { return ads.IsRewardAdLoadReady(); }
    }

    public void ShowBanner()
    {
        if (PlayerPrefs.GetInt("ADS") != 6)
        {
            ads.ShowBannerAd();
        }
    }

    public void HideBanner()
    {
        ads.HideBannerAd();
    }

    public void ShowIntersect()
    {
        if (PlayerPrefs.GetInt("ADS") != 6)
        {
            ads.ShowIntertertalAd();
        }
    }

    public void ShowRewardVideo(Action onFinish)
    {
        rewardAction = onFinish;
        ads.ShowRewardAd();
    }

    public void OnRewardVideoFinish()
    {
        Action action = rewardAction;
        rewardAction = null;
        if (action != null)
        {
            action();
        }
    }

    public void OnInterstitialClose()
    {
    }
}
