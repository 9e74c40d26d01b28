/*
 * Keeps one persistent scene object that starts the native ad kit with IDs read from ADInfo and
 * offers instance methods that forward to TTAD. Create names the object, keeps it across scene
 * loads and runs Init, which adding the component by hand would skip. The private one-string
 * handlers relay ad-closed and reward-finished events to ADManager and record that initialisation
 * completed.
 */
using UnityEngine;
using DG.Tweening;

public class TTAdsMgr : MonoBehaviour
{
    public static bool IsInitOk;
    public static TTAdsMgr Create()
    {
        GameObject obj = new GameObject("TTAdsMgr");
        TTAdsMgr comp = obj.AddComponent<TTAdsMgr>();
        // Surviving scene loads keeps this object and its handlers alive after the first scene is
        // unloaded.
        GameObject.DontDestroyOnLoad(obj);
        comp.Init();
        return comp;
    }


    public void Init()
    {
        // IsInitOk is set only by InitCallBack, so until that runs every Init call sends init
        // again.
        if (!IsInitOk)
        {
            string APP_ID = ADInfo.Instance.TT_AdId;
            string BannerCodeID = ADInfo.Instance.TT_BannerCodeID;
            string CubeCodeID = ADInfo.Instance.TT_CubeCodeID;
            string InterteristalCodeID = ADInfo.Instance.TT_InterteristalCodeID;
            string FullScreenVideoCodeID = ADInfo.Instance.TT_FullScreenVideoCodeID;
            string RewardVideoCodeID = ADInfo.Instance.TT_RewardVideoCodeID;
            string APP_Name = ADInfo.Instance.TT_AppName;
            TTAD.init(APP_ID, BannerCodeID, CubeCodeID, InterteristalCodeID, FullScreenVideoCodeID, RewardVideoCodeID, APP_Name);
        }
    }



    public void ShowRewardAd()
    {
        TTAD.ShowRewardAd();
    }


    //判断是否有激励视频广告
    public bool IsRewardAdLoadReady()
    {
        return TTAD.IsRewardAdLoadReady();
    }
    //展示横幅广告
    public void ShowBannerAd()
    {
        TTAD.ShowBannerAd();
    }

    public void HideBannerAd()
    {
        TTAD.HideBannerAd();
    }

    //展示插屏广告
    public void ShowIntertertalAd()
    {

        TTAD.ShowIntertertalAd();
    }
    //展示插屏广告
    public void ShowIntertertalAd2()
    {

        TTAD.ShowIntertertalAd2();
    }

    //展示全屏视频广告
    public void ShowFullScreenVideoAd()
    {

        TTAD.ShowFullScreenVideoAd();
    }

    //展示Cube广告
    public void ShowCubeAd()
    {

        TTAD.ShowCubeAd();
    }

    public void HideCubeAd()
    {

        TTAD.HideCubeAd();
    }

    public bool IsBannerLoadReady()
    {
        return TTAD.IsBannerLoadReady();
    }

    public bool IsInterstitialLoadReady()
    {
        return TTAD.IsInterstitialLoadReady();
    }

    public bool IsInterstitialLoadReady2()
    {
        return TTAD.IsInterstitialLoadReady2();
    }

    public bool IsCubeAdLoadReady()
    {
        return TTAD.IsCubeAdLoadReady();
    }

    /// <summary>
    /// The object name given in Create is what a by-name message lookup finds, so renaming it cuts
    /// these handlers off from any such sender.
    /// </summary>
    private void InterstitialClose(string str)
    {


        ADManager.Instance.OnInterstitialClose();



    }

    private void RewardCallBack(string flag)
    {
        ADManager.Instance.OnRewardVideoFinish();
    }
    private void InitCallBack(string str)
    {
        IsInitOk = true;
    }
}
