/*
 * Gives the game one static entry point for every ad action; each method forwards straight to the
 * Android bridge, which does nothing on other platforms, so callers need no platform checks of
 * their own. Readiness queries pass the bridge's answer back unchanged, which is false off
 * Android.
 */
using System;
using UnityEngine;

public class TTAD : MonoBehaviour
{
    //初始化函数
    public static void init(String APP_ID, String BannerCodeID, String CubeCodeID, String InterteristalCodeID, String FullScreenVideoCodeID, String RewardVideoCodeID, String APP_Name)
    {

        // Arguments go through in the same order the native init takes them, matched by position,
        // so swapping two code IDs would send each to the wrong ad type.
        TTAD_Android.initTTArg(APP_ID, BannerCodeID, CubeCodeID, InterteristalCodeID, FullScreenVideoCodeID, RewardVideoCodeID, APP_Name);

    }

    //加载广告
    public static void LoadRewardAd()
    {
        TTAD_Android.LoadRewardAd();
    }

    //展示广告
    public static void ShowRewardAd()
    {
        TTAD_Android.ShowRewardAd();
    }

    //判断是否有激励视频广告
    public static bool IsRewardAdLoadReady()
    {
        return TTAD_Android.IsRewardAdLoadReady();
    }


    //加载横幅广告
    public static void LoadBannerAd()
    {
        TTAD_Android.LoadBannerAd();
    }

    //展示横幅广告
    public static void ShowBannerAd()
    {
        TTAD_Android.ShowBannerAd();
    }


    //隐藏横幅广告
    public static void HideBannerAd()
    {

        TTAD_Android.HideBannerAd();
    }

    //加载插屏广告
    public static void LoadInterteristalAd()
    {
        TTAD_Android.LoadInterteristalAd();
    }

    //展示插屏广告
    public static void ShowIntertertalAd()
    {
        TTAD_Android.ShowIntertertalAd();
    }

    public static void ShowIntertertalAd2()
    {
        TTAD_Android.ShowIntertertalAd2();
    }

    //展示全屏视频广告
    public static void ShowFullScreenVideoAd()
    {
        // Maps onto the bridge's lower-case showFullScreenVideoAd, unlike the other forwards.
        TTAD_Android.showFullScreenVideoAd();
    }

    //加载Cube广告
    public static void LoadCubeAd()
    {
        TTAD_Android.LoadCubeAd();
    }

    //展示Cube广告
    public static void ShowCubeAd()
    {

        TTAD_Android.ShowCubeAd();
    }

    //隐藏Cube广告
    public static void HideCubeAd()
    {

        TTAD_Android.HideCubeAd();
    }


    public static bool IsBannerLoadReady()
    {
        // Like the other readiness checks, this asks the native side at call time and caches
        // nothing here.
        return TTAD_Android.IsBannerLoadReady();
    }

    public static bool IsInterstitialLoadReady()
    {
        return TTAD_Android.IsInterstitialLoadReady();
    }

    public static bool IsInterstitialLoadReady2()
    {
        return TTAD_Android.IsInterstitialLoadReady2();
    }

    public static bool IsCubeAdLoadReady()
    {
        return TTAD_Android.IsCubeAdLoadReady();
    }
}
