// Stand-in for Unity's bridge to Android's Java side (AndroidJavaClass, AndroidJavaObject), and for
// the two Java classes that the scripts reach through it: the Unity player, whose current activity
// takes the game's payments (a billing service: it answers unpaid), and the ad kit's class (an ad
// service: its ads are ready and shown). As on Android, the Java side answers the game by
// UnitySendMessage, which Unity delivers at the end of the frame; the host's switch and record of
// the ads, and the tests' payer, are below.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        internal readonly JavaObject java;

        internal AndroidJavaObject(JavaObject java)
        {
            this.java = java;
        }

        public void Call(string methodName, params object[] args)
        {
            Call<object>(methodName, args);
        }

        public T Call<T>(string methodName, params object[] args)
        {
            object result = java == null ? null : java.Call(methodName, args);
            return result is T t ? t : default(T);
        }

        public T GetStatic<T>(string fieldName)
        {
            object result = java == null ? null : java.GetStatic(fieldName);
            return result is T t ? t : default(T);
        }

        public void CallStatic(string methodName, params object[] args)
        {
            Call<object>(methodName, args);
        }

        public T CallStatic<T>(string methodName, params object[] args)
        {
            return Call<T>(methodName, args);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(JavaObject.ForClass(className))
        {
        }
    }

    // A Java class or object as the bridge reaches it: its methods and static fields by name.
    internal abstract class JavaObject
    {
        internal static JavaObject ForClass(string className)
        {
            switch (className)
            {
                case "com.unity3d.player.UnityPlayer":
                    return new UnityPlayer();
                case "com.norvario.toutiaoad.TT_AD":
                    return new AdKit();
            }
            Debug.LogError("AndroidJavaException: java.lang.ClassNotFoundException: " + className);
            return null;
        }

        internal virtual object GetStatic(string fieldName)
        {
            Debug.LogError("AndroidJavaException: java.lang.NoSuchFieldError: " + fieldName);
            return null;
        }

        internal virtual object Call(string methodName, object[] args)
        {
            Debug.LogError("AndroidJavaException: java.lang.NoSuchMethodError: " + methodName);
            return null;
        }

        // The Java side's answer: SendMessage(method, text) on the object of that name, at the end of
        // the frame.
        protected static void UnitySendMessage(string objectName, string methodName, string message)
        {
            Engine.endOfFrame.Add(() =>
            {
                GameObject go = GameObject.Find(objectName);
                if (go == null)
                {
                    Debug.LogError("UnitySendMessage: no object named " + objectName);
                    return;
                }
                go.SendMessage(methodName, message);
            });
        }
    }

    // com.unity3d.player.UnityPlayer: its currentActivity.
    internal class UnityPlayer : JavaObject
    {
        internal override object GetStatic(string fieldName)
        {
            return fieldName == "currentActivity" ? new AndroidJavaObject(new PayActivity()) : base.GetStatic(fieldName);
        }
    }

    // The game's activity, which takes its payments by the two pay services and answers the game's
    // WX_ZFB_PayManager. A billing service: no order is paid, unless a test hands in a payer.
    internal class PayActivity : JavaObject
    {
        // Whether an order (product text, price as sent) is paid: null, as it is after every Reset,
        // pays none; internal, so that only the tests (InternalsVisibleTo) can set it.
        internal static Func<string, string, bool> payer;

        static PayActivity()
        {
            Engine.Resetting += () => payer = null;
        }

        private static bool Paid(object product, object price)
        {
            return payer != null && payer((string)product, (string)price);
        }

        internal override object Call(string methodName, object[] args)
        {
            switch (methodName)
            {
                case "getPayWeiXin":
                    // product text, price in cents
                    UnitySendMessage("WX_ZFB_PayManager", "PayResult_WX", Paid(args[0], args[1]) ? "SUCCESS" : "NOTPAY");
                    return null;
                case "Alipay":
                    // product text, product id, price; only a paid order is answered
                    if (!Paid(args[0], args[2]))
                    {
                        return "NOTPAY";
                    }
                    UnitySendMessage("WX_ZFB_PayManager", "PayResult_ZFB", (string)args[1]);
                    return "SUCCESS";
                case "reqOrderQuery":
                    // Every order is answered when it is made: none is left to query.
                    return null;
            }
            return base.Call(methodName, args);
        }
    }

    // The ad kit's class: every ad is ready (the rewarded video unless the host says not), and it
    // answers the game's TTAdsMgr.
    internal class AdKit : JavaObject
    {
        internal static bool rewardVideoReady = true;
        internal static readonly List<string> calls = new List<string>();

        static AdKit()
        {
            Engine.Resetting += () =>
            {
                rewardVideoReady = true;
                calls.Clear();
            };
        }

        internal override object Call(string methodName, object[] args)
        {
            switch (methodName)
            {
                case "init":
                    UnitySendMessage("TTAdsMgr", "InitCallBack", string.Empty);
                    return null;
                case "IsRewardAdReady":
                    return rewardVideoReady;
                case "IsBannerLoadReady":
                case "IsInterstitialLoadReady":
                case "IsInterstitialLoadReady2":
                case "IsCubeAdLoadReady":
                    return true;
                case "showRewardAd":
                    if (rewardVideoReady)
                    {
                        // The video is watched to its end: the reward is earned.
                        calls.Add(methodName);
                        UnitySendMessage("TTAdsMgr", "RewardCallBack", "true");
                    }
                    return null;
                case "showInterteristalAd":
                case "showInterteristalAd2":
                    calls.Add(methodName);
                    UnitySendMessage("TTAdsMgr", "InterstitialClose", string.Empty);
                    return null;
                case "showBannerAd":
                case "hideBannerAd":
                case "showFullScreenVideoAd":
                case "showCubeAd":
                case "hideCubeAd":
                    calls.Add(methodName);
                    return null;
            }
            return base.Call(methodName, args);
        }
    }

    public static partial class Engine
    {
        // Host switch: whether the ad kit has a rewarded video ready (it has, again after Reset).
        public static bool RewardVideoReady
        {
            get { return AdKit.rewardVideoReady; }
            set { AdKit.rewardVideoReady = value; }
        }

        // The ad kit's calls that showed or hid an ad, by method name (showRewardAd, showBannerAd,
        // showInterteristalAd, ...), for the host to see.
        public static IList<string> AdCalls
        {
            get { return AdKit.calls; }
        }
    }
}
