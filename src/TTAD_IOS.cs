/*
 * Declares native iOS entry points for the same ad actions as the Android bridge, bound to
 * "__Internal" so the symbols are looked up in code linked into the iOS app itself. Each C# name
 * must match an exported native function exactly, including case, so the mixed capitalisation here
 * must be kept as it is.
 */
using System;
using System.Runtime.InteropServices;

public class TTAD_IOS
{
    [DllImport("__Internal")]
    public static extern void initTTArg(String APP_ID, String BannerCodeID, String CubeCodeID, String InterteristalCodeID, String FullScreenVideoCodeID, String RewardVideoCodeID, String APP_Name);

    [DllImport("__Internal")]
    public static extern void LoadRewardAd();

    [DllImport("__Internal")]
    public static extern void ShowRewardAd();

    [DllImport("__Internal")]
    public static extern void HideCubeAd();

    [DllImport("__Internal")]
    public static extern void ShowCubeAd();

    [DllImport("__Internal")]
    public static extern void LoadCubeAd();

    [DllImport("__Internal")]
    public static extern void showIntertertalAd();

    [DllImport("__Internal")]
    public static extern void showIntertertalAd2();

    [DllImport("__Internal")]
    public static extern void showFullScreenVideoAd();

    [DllImport("__Internal")]
    public static extern void loadInterteristalAd();

    [DllImport("__Internal")]
    public static extern void hideBannerAd();

    [DllImport("__Internal")]
    public static extern void showBannerAd();

    [DllImport("__Internal")]
    public static extern void loadBannerAd();

    /// <summary>
    /// Readiness results come back as a marshalled bool; calling any of these outside an iOS build
    /// fails because the symbols cannot be found.
    /// </summary>
    [DllImport("__Internal")]
    public static extern bool IsRewardAdLoadReady();

    [DllImport("__Internal")]
    public static extern bool IsInterstitialLoadReady();

    [DllImport("__Internal")]
    public static extern bool IsInterstitialLoadReady2();

    [DllImport("__Internal")]
    public static extern bool IsCubeAdLoadReady();

    [DllImport("__Internal")]
    public static extern bool IsBannerLoadReady();
}
