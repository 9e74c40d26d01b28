/*
 * The Toutiao ad kit's app id, code ids and app name that TTAdsMgr.Init sends to the native side.
 */
public class ADInfo
{
    public static readonly ADInfo Instance = new ADInfo();

    public string TT_AdId = "YOUR_TT_APP_ID";
    public string TT_BannerCodeID = "YOUR_TT_BANNER_CODE_ID";
    public string TT_CubeCodeID = "YOUR_TT_CUBE_CODE_ID";
    public string TT_InterteristalCodeID = "YOUR_TT_INTERSTITIAL_CODE_ID";
    public string TT_FullScreenVideoCodeID = "YOUR_TT_FULLSCREEN_VIDEO_CODE_ID";
    public string TT_RewardVideoCodeID = "YOUR_TT_REWARD_VIDEO_CODE_ID";
    public string TT_AppName = "YOUR_TT_APP_NAME";
}
