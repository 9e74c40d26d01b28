/*
 * Routes in-game purchases through a payment panel and applies what each product grants once
 * payment succeeds. Each Buy method shows the DoRotate spinner, checks initFinish and calls
 * InitPurchase on the singleton instance, which spawns the WX_ZFB_payPanel prefab and hands it the
 * product id. Awake registers this object's ProcessPurchase and OnPayFailed by name with
 * WX_ZFB_PayManager, so a success comes back as a product id string. ProcessPurchase maps that id
 * to a Purchase method that writes PlayerPrefs and, for some products, records the key through
 * SaveBuy. Static price and description tables filled in Awake feed the Get...Price methods.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Purchasing;

namespace GameFrame
{
    public class PurchaseManager : MonoBehaviour
    {
        /// <summary>
        /// Gate read by every Get...Price and Buy method; when it is false, prices come back as
        /// empty strings and no pay panel is opened.
        /// </summary>
        public static bool initFinish = true;
        /// <summary>
        /// Set by the first Awake only. The static Buy methods call InitPurchase through it, so a
        /// PurchaseManager must have awakened in a loaded scene before any Buy call.
        /// </summary>
        public static PurchaseManager instance;

        public IStoreController controller;
        public IExtensionProvider extensions;
        /// <summary>
        /// One-shot callback that SkipPuzzle runs after a paid skip. It is cleared after it runs,
        /// on any purchase failure and when BuySkip is refused, so an old callback cannot fire on a
        /// later skip.
        /// </summary>
        public static normalDelegate skipDelegate;
        public static string updata_apkURL = "http://apk.example/updata.apk";
        //ID
        public const string AllTipsID1 = "kesulu_tips1";
        /// <summary>
        /// These ids are the keys of productPrice and productBoby and the cases of ProcessPurchase,
        /// so each id must match the string the pay callback passes back.
        /// </summary>
        public const string AllTipsID2 = "kesulu_tips2";
        public const string AllTipsID3 = "kesulu_tips3";
        public const string AllTipsID4 = "cthulhu_tips4";
        public const string AllTipsID5 = "guo_war_tips5";
        public const string AllTipsID6 = "guo_war_tips6";
        public const string OtherTips = "cthulhu_tipsbranch";
        public const string AllTipsInGame = "kesulu_alltips";
        public const string Skip = "kesulu_skip";
        public const string Level2ID = "mishi18_guo_unlock";
        public const string Level3ID = "room_18_unlock3";
        public const string Level4ID = "room_18_unlock4";
        public const string ADID = "kesulu_ads";
        public const string Golds = "kesulu_golds20";

        /// <summary>
        /// Replaced wholesale in Awake. The Get...Price methods index it directly, so asking for an
        /// id with no entry throws KeyNotFoundException.
        /// </summary>
        public static Dictionary<string, float>  productPrice = new Dictionary<string, float>();
        /// <summary>
        /// Display text per product id, with the same keys as productPrice; nothing in this class
        /// reads it.
        /// </summary>
        public static Dictionary<string, string>  productBoby = new Dictionary<string, string>();
        private void Awake()
        {
            // A second PurchaseManager returns here before registering callbacks, so pay results
            // reach only the first object.
            if (instance != null)
            {
                return;
            }
            instance = this;
            // The two strings must stay equal to the names of the ProcessPurchase and OnPayFailed
            // methods below, because they are passed by name rather than as delegates.
            WX_ZFB_PayManager.GetInstance().UsePayManager(gameObject, "ProcessPurchase", "OnPayFailed");
            initproductPrice_byWX_ZFB();
            initFinish = true;
            // Keeps the manager and the callbacks registered on its GameObject alive across scene
            // loads.
            DontDestroyOnLoad(gameObject);
        }

        /// <summary>
        /// Shared failure path: it hides the spinner and drops any pending skip callback; item and
        /// r are not read.
        /// </summary>
        public void OnPurchaseFailed(Product item, PurchaseFailureReason r)
        {
            DoRotate.HideRotate();
            skipDelegate = null;
        }

        public void OnPayFailed(string info)
        {
            // Reuses the store failure path with a null product, which OnPurchaseFailed never
            // touches.
            OnPurchaseFailed(null, PurchaseFailureReason.Unknown);
        }

        /// <summary>
        /// Entry point for a successful payment. An id that matches no case grants nothing, but the
        /// spinner is still hidden and the success sound still plays after the switch.
        /// </summary>
        public void ProcessPurchase(string id)
        {
            switch (id)
            {
                case AllTipsID1:
                    PurchaseTips(1);
                    break;
                case AllTipsID2:
                    PurchaseTips(2);
                    break;
                case AllTipsID3:
                    PurchaseTips(3);
                    break;
                case AllTipsID4:
                    PurchaseTips(4);
                    break;
                case AllTipsID5:
                    PurchaseTips(5);
                    break;
                case AllTipsID6:
                    PurchaseTips(6);
                    break;
                case AllTipsInGame:
                    PurchaseAllTips();
                    break;

                case Level2ID:
                    PurchaseLevel(2);
                    break;
                case Level3ID:
                    PurchaseLevel(3);
                    break;
                case Level4ID:
                    PurchaseLevel(4);
                    break;
                case ADID:
                    PurchaseAD();
                    break;
                case Golds :
                    PurchaseGold();
                    break;
                case OtherTips:
                    GetOtherTips();
                    break;
                case Skip:
                   SkipPuzzle();
                    break;

            }

            DoRotate.HideRotate();
            SoundsManager.PlaySound_Congratulation();
        }

        /// <summary>
        /// Fixed prices and labels. Level2ID to Level4ID have no entries, so no price can be looked
        /// up for them here.
        /// </summary>
        private void initproductPrice_byWX_ZFB()
        {
            Dictionary<string, float> d = new Dictionary<string, float>()
            {
                {ADID , 1},
                {AllTipsID1 , 3},
                {AllTipsID2 , 6},
                {AllTipsID3 , 10},
                {AllTipsID4 , 6},
                {AllTipsID5, 6},
                {AllTipsID6, 6},
                {AllTipsInGame, 24},
                {Golds, 3},
                {OtherTips, 6},
                  {Skip, 1}

            };
           
            productPrice = d;

            Dictionary<string, string> i = new Dictionary<string, string>()
            {
                {ADID , "去除游戏内广告"},
                {AllTipsID1 , "25个金币"},
                {AllTipsID2 , "40个金币"},
                {AllTipsID3 , "75个金币"},
                {AllTipsID4 , "第4部分提示"},
                {AllTipsID5, "第5部分提示"},
                {AllTipsID6, "第6部分提示"},
                 {Golds, "20个金币"},
                {OtherTips, "支线提示"},
                {AllTipsInGame, "所有提示"},
                 {Skip, "跳过"}
            };
            productBoby = i;
        }

        /// <summary>
        /// Appends a currency suffix to the float price; float.ToString prints whole values without
        /// a decimal point, so 24 becomes "24 元".
        /// </summary>
        public static string GetAllTipsPrice()
        {
            if (initFinish)
            {
                string str = productPrice[AllTipsInGame] + " 元";
                return str;
            }
            else
            {
                return string.Empty;
            }
        }
        public static string GetLevelTipsPrice(int level)
        {
            if (initFinish)
            {
                // Only levels 1 to 4 have a price. Any other level returns an empty string,
                // including 5 and 6, which BuyLevelTips does accept.
                switch (level)
                {
                    case 1:
                        return productPrice[AllTipsID1] + " 元";
                    case 2:
                        return productPrice[AllTipsID2] + " 元";
                    case 3:
                        return productPrice[AllTipsID3] + " 元";
                    case 4:
                        return productPrice[AllTipsID4] + " 元";

                }
                return string.Empty;
            }
            else
            {
                return string.Empty;
            }
        }
        public static string GetADSPrice()
        {
            if (initFinish)
            {
                string str = productPrice[ADID] + " 元";
                return str;
            }
            else
            {
                return string.Empty;
            }
        }
        public static string GetOtherPrice()
        {
            if (initFinish)
            {
                string str = productPrice[OtherTips] + " 元";
                return str;
            }
            else
            {
                return string.Empty;
            }
        }
        public static string GetCoinsPrice()
        {
            if (initFinish)
            {
                string str = productPrice[Golds] + " 元";
                return str;
            }
            else
            {
                return string.Empty;
            }
        }

        public static string GetSkipPrice()
        {
            if (initFinish)
            {
                string str = productPrice[Skip] + " 元";
                return str;
            }
            else
            {
                return string.Empty;
            }
        }
        /// <summary>
        /// BuyAD and BuyOtherTips show the spinner before the gate and hide it again on refusal;
        /// the other Buy methods check initFinish first and show nothing when refused.
        /// </summary>
        public static void BuyAD()
        {
            DoRotate.ShowRotate();
            if (!initFinish)
            {
                DoRotate.HideRotate();
                return;
            }
            instance.InitPurchase(ADID);
        }

        public static void BuyOtherTips()
        {
            DoRotate.ShowRotate();
            if (!initFinish)
            {
                DoRotate.HideRotate();
                return;
            }
            instance.InitPurchase(OtherTips);
        }

        /// <summary>
        /// Levels 1 to 6 map to AllTipsID1 to AllTipsID6; any other value opens no pay panel.
        /// </summary>
        public static void BuyLevelTips(int level)
        {
            if (initFinish)
            {
                DoRotate.ShowRotate();
                switch (level)
                {
                    case 1:
                        instance.InitPurchase(AllTipsID1);
                        break;
                    case 2:
                        instance.InitPurchase(AllTipsID2);
                        break;
                    case 3:
                        instance.InitPurchase(AllTipsID3);
                        break;
                    case 4:
                        instance.InitPurchase(AllTipsID4);
                        break;
                    case 5:
                        instance.InitPurchase(AllTipsID5);
                        break;
                    case 6:
                        instance.InitPurchase(AllTipsID6);
                        break;
                }
            }
        }

        /// <summary>
        /// Only 2, 3 and 4 open a pay panel, and each branch returns, so at most one purchase
        /// starts per call.
        /// </summary>
        public static void BuyLevels(int l)
        {
            if (initFinish)
            {
                DoRotate.ShowRotate();
                if (l == 2)
                {
                    instance.InitPurchase(Level2ID);
                    return;
                }
                if (l == 3)
                {
                    instance.InitPurchase(Level3ID);
                    return;
                }
                if (l == 4)
                {
                    instance.InitPurchase(Level4ID);
                    return;
                }
            }
        }

        public static void BuyAllTips()
        {
            if (initFinish)
            {
                DoRotate.ShowRotate();
                instance.InitPurchase(AllTipsInGame);
            }
        }

        public static void BuyGolds()
        {
            if (initFinish)
            {
                DoRotate.ShowRotate();
                instance.InitPurchase(Golds);
            }
        }

        /// <summary>
        /// If skipDelegate was set beforehand, a refusal clears it here so it cannot run on a later
        /// successful skip.
        /// </summary>
        public static void BuySkip()
        {
            if (initFinish)
            {
                DoRotate.ShowRotate();
                instance.InitPurchase(Skip);
            }
            else
            {
                skipDelegate = null;
            }
        }

        /// <summary>
        /// Levels 1, 2 and 3 add 25, 40 and 75 coins to "Counts"; other levels add nothing but
        /// still refresh the gold display. Level 1 also stores the "FirstCharge" flag and calls
        /// ShopPanelLowVersion.ShouChongM.
        /// </summary>
        public static void PurchaseTips(int level)
        {
            DoRotate.HideRotate();
            if (level == 1)
            {
                PlayerPrefs.SetString("FirstCharge","buy");
                // Read-add-write on the pref: with 10 coins stored, level 1 leaves 35. A key that
                // was never set reads as 0.
                PlayerPrefs.SetInt("Counts",PlayerPrefs.GetInt("Counts")+25);
                ShopPanelLowVersion.ShouChongM();
            }
            else if (level == 2)
            {
                PlayerPrefs.SetInt("Counts", PlayerPrefs.GetInt("Counts") + 40);
            }
            else if (level == 3)
            {
                PlayerPrefs.SetInt("Counts", PlayerPrefs.GetInt("Counts") + 75);
            }
            UIManager.UpdateGoldCount();
        }

        /// <summary>
        /// Writes 6 to TipsG1 through TipsG6 and to AllTipsGet; 6 is the value ShopPanel tests to
        /// treat a pack as owned. Each key is recorded in SaveBuy so RestoreProducts can rewrite it
        /// later.
        /// </summary>
        public static void PurchaseAllTips()
        {
            DoRotate.HideRotate();
            for (int i = 1; i <= 6 ; i++)
            {
                PlayerPrefs.SetInt("TipsG"+i,6);
                SaveBuy.instance.Save("TipsG" + i);
            }

            PlayerPrefs.SetInt("AllTipsGet", 6);
            SaveBuy.instance.Save("AllTipsGet" );
        }

        /// <summary>
        /// Stores 6 under "ADS" and records that key for restore.
        /// </summary>
        public static void PurchaseAD()
        {
            DoRotate.HideRotate();
            PlayerPrefs.SetInt("ADS", 6);
            SaveBuy.instance.Save("ADS");
        }

        /// <summary>
        /// Adds 20 coins to "Counts" without recording anything in SaveBuy, so coins are not part
        /// of RestoreProducts.
        /// </summary>
        public static void PurchaseGold()
        {
            DoRotate.HideRotate();
            PlayerPrefs.SetInt("Counts", PlayerPrefs.GetInt("Counts") + 20);
        }

        /// <summary>
        /// Stores 6 under LevelOpen followed by the level, e.g. "LevelOpen3" for level 3. The
        /// spinner is hidden by ProcessPurchase after its switch, not here.
        /// </summary>
        public static void PurchaseLevel(int level)
        {
            PlayerPrefs.SetInt("LevelOpen" + level, 6);
        }

        /// <summary>
        /// Rewrites each key recorded by SaveBuy with the int value of SaveState.open. A key
        /// recorded twice is simply written twice.
        /// </summary>
        public static void RestoreProducts()
        {
            foreach (string str in SaveBuy.instance.GetBuys())
            {
                PlayerPrefs.SetInt(str, (int)SaveState.open);
            }
        }



        /// <summary>
        /// Grants the side tips by storing 6 under "OtherTips" and recording that key.
        /// </summary>
        public static void GetOtherTips()
        {
            DoRotate.HideRotate();
            PlayerPrefs.SetInt("OtherTips", 6);
            SaveBuy.instance.Save("OtherTips");
        }

        /// <summary>
        /// Counts paid skips in "SkipPuzzleKey", then runs and clears the one-shot callback. With
        /// no callback set, only the counter changes.
        /// </summary>
        public static void SkipPuzzle()
        {
            PlayerPrefs.SetInt("SkipPuzzleKey",PlayerPrefs.GetInt("SkipPuzzleKey")+1);
            if (skipDelegate!=null)
            {
                skipDelegate();
                skipDelegate = null;
            }
        }

        /// <summary>
        /// Parents the pay panel to UIManager's totalPanel when a UIManager exists, and otherwise
        /// to the object at /Canvas/Panel. Passing false keeps the prefab's local layout under that
        /// parent instead of its world position.
        /// </summary>
        public void InitPurchase(string productID)
        {
            GameObject paypanel = Instantiate(Resources.Load<GameObject>("WX_ZFB_payPanel")
                , UIManager.instance ? UIManager.instance.totalPanel : GameObject.Find("/Canvas/Panel").transform, false);
            paypanel.GetComponent<WX_ZFB_payPanel>().SetpayItem(productID);
        }
    }
}
