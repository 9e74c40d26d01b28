/*
 * Bridges ad requests to a native Android Java class through static calls. The static constructor
 * binds that class once, on first use of any member, and only on Android. Every method checks the
 * platform again before touching it, so in the editor or on iOS shows and hides do nothing and
 * readiness checks report false. Initialisation passes the activity cached by AndroidJavaClassMgr
 * along with the app name and code IDs. Every call names a native static method by string, so the
 * names must match the Java side exactly.
 */
using UnityEngine;

public class TTAD_Android : MonoBehaviour
{
    /// <summary>
    /// Stays null off Android, which is why each method returns before using it there.
    /// </summary>
    private static AndroidJavaClass androidCall;

    static TTAD_Android()
    {
        if (Application.platform != RuntimePlatform.Android)
        {
            return;
        }

        // Reading Instance here creates the activity wrapper, so the activity is cached before any
        // ad call needs it.
        AndroidJavaClassMgr.Instance.GetCurrentActivity();
        androidCall = new AndroidJavaClass("com.norvario.toutiaoad.TT_AD");
    }


    public static void initTTArg(string APP_ID, string BannerCodeID, string CubeCodeID, string InterteristalCodeID, string FullScreenVideoCodeID, string RewardVideoCodeID, string APP_Name)
    {
        if (Application.platform != RuntimePlatform.Android)
        {
            return;
        }

        AndroidJavaObject currentActivity = AndroidJavaClassMgr.Instance.GetCurrentActivity();
        // The activity goes first, then seven strings in a fixed order; the native init matches
        // them by position.
        androidCall.CallStatic("init", currentActivity, APP_ID, BannerCodeID, CubeCodeID, InterteristalCodeID, FullScreenVideoCodeID, RewardVideoCodeID, APP_Name);
    }


    public static void LoadRewardAd()
    {
    }

    public static void ShowRewardAd()
    {
        if (Application.platform != RuntimePlatform.Android)
        {
            return;
        }

        androidCall.CallStatic("showRewardAd");
    }


    //判断是否有激励视频广告
    public static bool IsRewardAdLoadReady()
    {
        if (Application.platform != RuntimePlatform.Android)
        {
            return false;
        }

        // Asked afresh on every call; nothing is cached on this side.
        return androidCall.CallStatic<bool>("IsRewardAdReady");
    }

    public static void LoadBannerAd()
    {
    }

    public static void ShowBannerAd()
    {
        if (Application.platform != RuntimePlatform.Android)
        {
            return;
        }

        androidCall.CallStatic("showBannerAd");
    }

    public static void HideBannerAd()
    {

        if (Application.platform != RuntimePlatform.Android)
        {
            return;
        }

        androidCall.CallStatic("hideBannerAd");
    }


    public static void LoadInterteristalAd()
    {
    }

    public static void ShowIntertertalAd()
    {

        if (Application.platform != RuntimePlatform.Android)
        {
            return;
        }

        // Native method names are looked up from these strings when the call runs, so a
        // misspelling only fails at that moment.
        androidCall.CallStatic("showInterteristalAd");
    }

    public static void ShowIntertertalAd2()
    {

        if (Application.platform != RuntimePlatform.Android)
        {
            return;
        }

        // A separate native entry from showInterteristalAd, paired with its own readiness check
        // IsInterstitialLoadReady2.
        androidCall.CallStatic("showInterteristalAd2");
    }
    //展示全屏视频广告
    public static void showFullScreenVideoAd()
    {

        if (Application.platform != RuntimePlatform.Android)
        {
            return;
        }

        androidCall.CallStatic("showFullScreenVideoAd");
    }

    public static void LoadCubeAd()
    {
    }

    public static void ShowCubeAd()
    {
        if (Application.platform != RuntimePlatform.Android)
        {
            return;
        }

        androidCall.CallStatic("showCubeAd");
    }

    public static void HideCubeAd()
    {

        if (Application.platform != RuntimePlatform.Android)
        {
            return;
        }

        // Hides the cube ad through its own native call, separate from the banner's hideBannerAd.
        androidCall.CallStatic("hideCubeAd");
    }

    public static bool IsBannerLoadReady()
    {
        if (Application.platform != RuntimePlatform.Android)
        {
            return false;
        }
        return androidCall.CallStatic<bool>("IsBannerLoadReady");
    }

    public static bool IsInterstitialLoadReady()
    {
        if (Application.platform != RuntimePlatform.Android)
        {
            return false;
        }
        return androidCall.CallStatic<bool>("IsInterstitialLoadReady");
    }

    public static bool IsInterstitialLoadReady2()
    {
        if (Application.platform != RuntimePlatform.Android)
        {
            return false;
        }
        return androidCall.CallStatic<bool>("IsInterstitialLoadReady2");
    }

    public static bool IsCubeAdLoadReady()
    {
        if (Application.platform != RuntimePlatform.Android)
        {
            return false;
        }
        return androidCall.CallStatic<bool>("IsCubeAdLoadReady");
    }
}
