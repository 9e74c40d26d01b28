/*
 * Lazily creates one shared wrapper that binds the Unity player Java class on first access and
 * caches its current activity for the ad bridge's native calls.
 */
using UnityEngine;
 
public class AndroidJavaClassMgr 
{
    private static AndroidJavaClassMgr m_Instance;
 
    private AndroidJavaClass unityPlayer;
    private AndroidJavaObject currentActivity;
    public static AndroidJavaClassMgr Instance
    {
        get
        {
            if (m_Instance == null)
            {
                m_Instance = new AndroidJavaClassMgr();
                // Init runs only here, so the activity is fetched once and every later Instance
                // read reuses it.
                m_Instance.InitAndroidClass();
            }
            return m_Instance;
        }
    }
 
    //初始化获取相关的安卓类
    void InitAndroidClass()
    {
        //初始化Activity
        this.unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        this.currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
    }
 
    //获取Activity窗口
    public AndroidJavaObject GetCurrentActivity()
    {
        return currentActivity;
    }
 
}
