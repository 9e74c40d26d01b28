/*
 * Runs the in-game interface through one instance that Awake stores in a static field; every
 * static helper reaches the scene's panels, buttons and roots through it. Start wires the option
 * bar, the tips button and the background, then starts an auto-hide coroutine and a one-second
 * timer that allows an interstitial ad at the next scene change. Popups go through ScaleToBig,
 * which shrinks and destroys the previous panel and keeps isFree false while its tween runs. Gold
 * lives in PlayerPrefs under "Counts", and CheckPermission spends it to unlock hints.
 */
using DG.Tweening;
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace GameFrame {
    //这个脚本为总单例模式，控制了游戏里所有启用的UI。
    public class UIManager : MonoBehaviour {
        /// <summary>
        /// Assigned in Awake. Every static method dereferences it, so none of them can run before
        /// this component has awoken.
        /// </summary>
        public static UIManager instance;       //UI类总单例

        public Transform totalPanel;            //总画板（暂时都挂载在此）
        public Transform usingRoot;             //存放【正在】使用道具的详情界面
        public Transform shopRoot;              //存放商店界面（商店 + 看广告赚钱界面）
        public Transform tipsRoot;              //存放提示界面（显示提示的界面 + 看广告获取提示的界面）

        public Transform toolRoot;              //道具栏的位置
        public GameObject screenBlack;          //黑屏画板，在点击下一章的时候显示
        public GameObject bigBlackBG;           //弹出界面时的黑色背景
        private Transform shopPanel;            //当前打开的商店界面
        /// <summary>
        /// Assigned by ShowToolPanel and ScaleToBig. The panel it points to is destroyed by the
        /// background button, by ShowToolPanel, or by the shrink in ScaleToBig.
        /// </summary>
        private Transform currentOpenPanel;     //屏幕中间现在弹出来的界面

        public Button tipsButton;               //提示按钮
        public Button unityADButton;            //看广告按钮
        public Text toolNameShowText;           //主界面显示道具名称的文字

        public Transform optionsContent;        //右下角选项栏
        public Transform movePointA;            //选项栏隐藏时的位置
        public Transform movePointB;            //选项栏显示时的位置

        public Transform goldCountText;         //显示钱数文字

        public Button optionButton;             //展开/收起选项栏的按钮
        public Button goldCreateButton;         //打开看广告赚金币界面的按钮
        public Button backToMenuButton;         //返回菜单的按钮
        public Button moreGameButton;           //跳转到更多游戏网址
        public Button backToMain;               //由道具详情界面返回游戏的按钮

        public Sprite choosingToolSprite;       //选择道具时可选的道具模型
        private Transform _choosingTool;        //现在选择的道具是谁（存的是Transform）

        /// <summary>
        /// Assigned in Start. ShowOption stops and restarts it, so each time the bar is shown it
        /// gets a fresh three-second countdown.
        /// </summary>
        private Coroutine optionsCorourtine;    //自动收起选项栏的协程
        private int nowTime;                    //距离上次广告经过的秒数
        private int nowCount;                   //距离上次广告使用的提示次数
        private bool canShowAd;                 //过场时是否可以显示广告

        /// <summary>
        /// Starts true. Tweens set it false when they begin and back to true in their OnKill
        /// callbacks, and click handlers return early while it is false.
        /// </summary>
        private bool _isFree = true;

        //广告出现的频率
        public int showAdTime = 500;            //（500秒出一次）
        public int showIntersectCount = 3;      //（3个道具出一次）

        public bool isFree {                    //是否是自由状态（可进行单击事件）
            get { return _isFree; }
            private set { _isFree = value; }
        }

        public Transform choosingTool {         //选择的道具
            get { return _choosingTool; }
            private set { _choosingTool = value; }
        }

        private void Awake() {
            instance = this;
        }

        #region 游戏运行
        /// <summary>
        /// The timer is invoked at once and then every second. The discarded read of
        /// ADManager.Instance runs its getter at startup without keeping the value.
        /// </summary>
        void Start () {
            SetOptionsButtons();
            SetTipsButton();
            SetBlackBGButton();

            UpdateGoldCount();
            optionsCorourtine = StartCoroutine(HideOptionCoroutine());
            InvokeRepeating("timer", 0, 1);
            _ = ADManager.Instance;
        }

        #region 过场时间计时
        /// <summary>
        /// With showAdTime 500, the 500th tick sets canShowAd, resets the count and cancels the
        /// repeat, so ticks stop until changeSceneShowAd restarts them. A showAdTime below 1 is
        /// never reached, because the first tick already gives 1.
        /// </summary>
        void timer() {
            nowTime++;
            if (nowTime == showAdTime) {
                CancelInvoke();
                nowTime = 0;
                canShowAd = true;
            }
        }
        /// <summary>
        /// Does nothing until the timer has run out. After showing the interstitial it clears the
        /// flag and restarts the count from zero.
        /// </summary>
        public void changeSceneShowAd() {
            if (canShowAd) {
                ADManager.Instance.ShowIntersect();
                canShowAd = false;
                InvokeRepeating("timer", 0, 1);
            }
        }
        #endregion
        #region 右下角选项按钮区
        public void SetOptionsButtons() {
            // isFree is cleared here and set again by the slide tween's OnKill. Whether the bar is
            // active decides which way it slides.
            optionButton.onClick.AddListener(delegate {
                if (!isFree) return;
                isFree = false;
                if (optionsContent.gameObject.activeInHierarchy) HideOption(); else ShowOption();
            });

            goldCreateButton.onClick.AddListener(delegate {
                if (isFree) ShowUnityADPanel();
            });

            backToMenuButton.onClick.AddListener(delegate {
                SceneManager.LoadScene("MenuScene");
            });

            moreGameButton.onClick.AddListener(delegate {
                GameInformation.MoreGame();
            });

            backToMain.onClick.AddListener(delegate {
                // When GameController reports that it is busy, this press does nothing beyond
                // calling SetFreeDelay(2f).
                if (GameController.gameController.isFree) BackToMainDo(); else GameController.SetFreeDelay(2f);
            });
        }

        /// <summary>
        /// 由道具详情界面返回游戏
        /// </summary>
        public void BackToMainDo() {
            // deleteList works as a stack: each press deactivates and removes only its last entry.
            // With two entries, the first two presses empty the list, and the third blacks the
            // screen, clears secondary state and hides this button.
            if (GameController.gameController.deleteList.Count > 0) {
                GameObject last = GameController.gameController.deleteList[GameController.gameController.deleteList.Count - 1];
                if (last != null) last.SetActive(false);
                GameController.gameController.deleteList.Remove(last);
                return;
            }
            ScreenBlack();
            GameController.CleanSecondary();
            backToMain.gameObject.SetActive(false);
        }

        #endregion

        #region 界面显示
        /// <summary>
        /// 本身隐藏，封装好DoTween
        /// </summary>
        private void HideOption() {
            // The gold text hides at once. The bar itself is deactivated, and isFree set true,
            // only when the slide back to movePointA ends.
            goldCountText.gameObject.SetActive(false);
            optionsContent.DOMoveX(movePointA.position.x, 0.6f).SetEase(Ease.InBack).OnKill(delegate {
                isFree = true;
                optionsContent.gameObject.SetActive(false);
            });
        }

        /// <summary>
        /// 本身显示（如果已经显示就取消协程并重开协程），封装好DoTween
        /// </summary>
        private void ShowOption() {
            UpdateGoldCount();
            if (optionsCorourtine != null) {
                StopCoroutine(optionsCorourtine);
                optionsCorourtine = StartCoroutine(HideOptionCoroutine());
            }
            // Killing a running hide tween fires its OnKill, which deactivates the bar and sets
            // isFree. That is why the bar is reactivated only after this kill.
            optionsContent.DOKill();
            optionsContent.gameObject.SetActive(true);
            optionsContent.DOMoveX(movePointB.position.x, 0.6f).SetEase(Ease.OutBack).OnKill(delegate {
                isFree = true;
                goldCountText.gameObject.SetActive(true);
            });
        }

        /// <summary>
        /// 3秒后自动收起选项栏（商店打开时不收起）
        /// </summary>
        private IEnumerator HideOptionCoroutine() {
            // Skipped while shopPanel refers to an existing shop. A destroyed shop compares equal
            // to null, so later runs hide the bar again.
            yield return new WaitForSeconds(3f);
            if (instance.shopPanel == null) HideOption();
        }

        #endregion

        #region 提示按钮区

        public void SetTipsButton() {
            tipsButton.onClick.AddListener(delegate {
                // Ignored while busy, or when the current panel's name contains TipsPanel. The
                // Contains check also matches the "(Clone)" suffix of an instantiated TipsPanel.
                if (!isFree || GetCurrentPanelName().Contains("TipsPanel")) return;
                // CheckPermission may spend gold to unlock the tip. With showIntersectCount 3,
                // every third granted tip also shows an interstitial.
                if (CheckPermission(0)) {
                    nowCount++;
                    if (nowCount >= showIntersectCount) {
                        nowCount = 0;
                        ADManager.Instance.ShowIntersect();
                    }
                    if (ADManager.Instance.IsBannerReady) ADManager.Instance.ShowBanner();
                    ShowTipsPanel();
                } else {
                    ShowLookAdPanel();
                }
            });
        }

        #endregion

        #region 本类的常规方法区

        private void SetBlackBGButton() {
            // The background's first child holds its button. Pressing it destroys the current
            // panel immediately, without the shrink tween.
            Button b = bigBlackBG.transform.GetChild(0).GetComponent<Button>();
            b.onClick.AddListener(delegate {
                if (currentOpenPanel != null) Destroy(currentOpenPanel.gameObject);
                bigBlackBG.SetActive(false);
            });
        }

        public string GetCurrentPanelName() {
            return currentOpenPanel != null ? currentOpenPanel.name : String.Empty;
        }

        public string GetCurrentToolName() {
            return choosingTool != null ? choosingTool.name : String.Empty;
        }

        #endregion
        #endregion

        #region 静态方法区

        #region 主界面显示道具名称
        public void ShowToolName(string toolName) {
            string language = String.Empty;
            // Picks one of three language labels: any Chinese variant, Japanese, or anything else.
            if (Application.systemLanguage == SystemLanguage.Chinese || Application.systemLanguage == SystemLanguage.ChineseSimplified || Application.systemLanguage == SystemLanguage.ChineseTraditional) language = "中国"; else if (Application.systemLanguage == SystemLanguage.Japanese) language = "日本"; else language = "美国";

            toolNameShowText.DOKill();
            toolNameShowText.gameObject.SetActive(true);
            // The text starts transparent and empty, so if the tips table is missing the method
            // returns with nothing visible.
            toolNameShowText.color = Color.clear;
            toolNameShowText.text = String.Empty;
            if (ReadXml.tipsAll == null) return;
            // The lookup key joins level, tool name and language label. For example, level 2 and
            // tool "Key" on a Japanese system give "2Key" followed by the Japanese label.
            toolNameShowText.text = ReadXml.tipsAll["" + GameController.level + toolName + language];
            // Fades in to white over 0.6 seconds, then to 0.8 alpha over 2 seconds, and
            // deactivates the text when that second tween ends.
            toolNameShowText.DOColor(Color.white, 0.6f).OnKill(delegate {
                toolNameShowText.DOFade(0.8f, 2).OnKill(delegate {
                    toolNameShowText.gameObject.SetActive(false);
                });
            });
        }
        #endregion

        #region 界面显示相关

        /// <summary>
        /// 显示看广告获取金币界面
        /// </summary>
        public static void ShowUnityADPanel() {
            // Each popup is loaded from Resources and parented with worldPositionStays false, so
            // it takes the root's local layout. ScaleToBig then makes it the current panel.
            GameObject used = Instantiate(Resources.Load<GameObject>("UIRes/UnityADPanel"), instance.shopRoot, false);
            ScaleToBig(used.transform);
        }

        /// <summary>
        /// 显示提示
        /// </summary>
        public static void ShowTipsPanel() {
            GameObject used = Instantiate(Resources.Load<GameObject>("UIRes/TipsPanel"), instance.tipsRoot, false);
            ScaleToBig(used.transform);
        }

        /// <summary>
        /// 显示商店
        /// </summary>
        public static void ShowShopPanel() {
            GameObject used = Instantiate(Resources.Load<GameObject>("UIRes/ShopPanel"), instance.shopRoot, false);
            // Recording the shop stops the auto-hide coroutine from closing the option bar, which
            // ShowOption opens alongside the shop.
            instance.shopPanel = used.transform;
            instance.ShowOption();
            ScaleToBig(used.transform);
        }

        /// <summary>
        /// 显示看广告获取道具UI
        /// </summary>
        public static void ShowLookAdPanel() {
            GameObject used = Instantiate(Resources.Load<GameObject>("UIRes/lookAdPanel"), instance.tipsRoot, false);
            ScaleToBig(used.transform);
        }

        /// <summary>
        /// 没有可用视频的UI
        /// </summary>
        public static void ShowNoVideoPanel() {
            GameObject used = Instantiate(Resources.Load<GameObject>("UIRes/noVideoPanel"), instance.tipsRoot, false);
            ScaleToBig(used.transform);
        }

        /// <summary>
        /// 显示道具详情界面
        /// </summary>
        /// <param name="toolName">如果没有特例情况下此参数和传入prefab的命名一致</param>
        public static void ShowToolPanel(string toolName) {
            if (instance.currentOpenPanel != null) Destroy(instance.currentOpenPanel.gameObject);
            // Loads UsingThings/<toolName>. When that prefab is absent, the generic Paper prefab
            // is used and shows the sprite from Tools/<toolName>.
            GameObject tipPrefab = Resources.Load<GameObject>("UsingThings/" + toolName);

            GameObject used = null;

            if (tipPrefab == null) {
                used = Instantiate(Resources.Load<GameObject>("UsingThings/Paper"), instance.usingRoot, false);
                Sprite toolSprite = Resources.Load<Sprite>("Tools/" + toolName);
                used.GetComponent<Image>().sprite = toolSprite;
            } else used = Instantiate(tipPrefab, instance.usingRoot, false);
            // Naming the panel after the tool drops the "(Clone)" suffix, so GetCurrentPanelName
            // returns the plain tool name.
            used.name = toolName;
            instance.currentOpenPanel = used.transform;
            ScaleToBig(used.transform);

            //停顿之后打开物体
            GameSave.OpenHideObjs(used.transform);
        }

        /// <summary>
        /// 被显示的界面由小放大弹出，之前打开的界面缩小后销毁
        /// </summary>
        public static void ScaleToBig(Transform tr) {
            // The previous panel is captured in lastPanel because currentOpenPanel is replaced
            // below before the shrink finishes. The old panel is destroyed after 0.2 seconds,
            // while the new one grows from zero over 0.4 seconds. The shrink is skipped when tr is
            // already the current panel.
            SoundsManager.PLaySound_Bubble();
            if (instance.currentOpenPanel != null && instance.currentOpenPanel != tr) {
                Transform lastPanel = instance.currentOpenPanel;
                instance.currentOpenPanel.DOScale(0, 0.2f).OnKill(delegate { Destroy(lastPanel.gameObject); });
            }
            instance.isFree = false;
            instance.bigBlackBG.SetActive(true);
            instance.currentOpenPanel = tr;
            tr.localScale = Vector3.zero;
            tr.DOScale(Vector3.one, 0.4f).SetEase(Ease.OutBack).OnKill(delegate {
                instance.isFree = true;
                instance.bigBlackBG.SetActive(true);
            });
        }

        /// <summary>
        /// 被隐藏的界面缩小后销毁
        /// </summary>
        public static void ScaleToSmall(Transform tr) {
            // Null is ignored. The callback checks tr again because the panel may be destroyed
            // elsewhere during the 0.4-second shrink.
            if (tr != null) {
                instance.isFree = false;
                tr.DOScale(Vector3.zero, 0.4f).SetEase(Ease.InBack).OnKill(delegate {
                    instance.isFree = true;
                    instance.bigBlackBG.SetActive(false);
                    if (tr != null) Destroy(tr.gameObject);
                });

            }
        }

        /// <summary>
        /// 当前道具栏空格 + 道具栏移动（显示【新得到道具】的时候）
        /// </summary>
        public static Transform GetEmptyGrid() {
            for (int i = 0; i < instance.toolRoot.childCount; i++) {
                Transform grid = instance.toolRoot.GetChild(i);
                if (grid.childCount == 0) return grid;
            }
            // When every slot is full, the bar moves by one slot spacing and a new EmptyTool slot
            // is appended. For example, slots at y 100 and 80 shift the bar up by 20. This needs
            // at least two existing slots.
            instance.toolRoot.DOKill();
            instance.toolRoot.DOMoveY(instance.toolRoot.position.y + (instance.toolRoot.GetChild(0).position.y - instance.toolRoot.GetChild(1).position.y), 0.1f);
            GameObject used = Instantiate(Resources.Load<GameObject>("UIRes/EmptyTool"), instance.toolRoot, false);
            return used.transform;
        }

        /// <summary>
        /// 初始化道具，在【道具栏】初始化道具，【道具栏】不会传出去
        /// </summary>
        /// <param name="toolName">如果没有特例情况下此参数和传入prefab的命名一致，不指定位置</param>
        /// <param name="readName">查看的图片名称</param>
        /// <param name="useTimes">可使用的次数</param>
        public static Transform InitTool(string toolName, int useTimes, string readName = null) {
            // The slot is expected to carry a ClickOnTools component. readName falls back to
            // toolName when it is null or empty.
            Transform grid = GetEmptyGrid();
            grid.name = toolName;
            GameObject pic = Instantiate(Resources.Load<GameObject>("UIRes/ToolPic"), grid, false);
            pic.name = "ToolPic";
            ClickOnTools tool = grid.GetComponent<ClickOnTools>();
            tool.useTimes = useTimes;
            tool.SetPicSprite(toolName);
            if (!string.IsNullOrEmpty(readName)) {
                tool.readName = readName;
            } else {
                tool.readName = toolName;
            }
            GameObject used = Instantiate(Resources.Load<GameObject>("UIRes/ReadTool"), grid, false);
            // The read button opens the tool's detail panel only while the interface is free.
            used.GetComponent<Button>().onClick.AddListener(delegate {
                if (instance.isFree) ShowToolPanel(toolName);
            });        
            return grid;
        }

        /// <summary>
        /// 初始化道具，在【道具栏】初始化道具，【道具栏】不会传出去
        /// </summary>
        /// <param name="toolName">如果没有特例情况下此参数和传入prefab的命名一致，指定位置</param>
        /// <param name="readName">查看的图片名称</param>
        /// <param name="useTime">可使用的次数</param>
        public static Transform InitTool(string toolName, int useTime, Vector3 position, string readName = null) {
            Transform toolInited = InitTool(toolName, useTime, readName);
            // A copy of the slot picture flies in from the given world position. It is placed
            // under totalPanel, grows to 1.6 in 0.2 seconds, then moves to the slot over 0.4
            // seconds. After that the hidden original is shown and the copy destroyed.
            GameObject pic = toolInited.Find("ToolPic").gameObject;
            GameObject pic2 = Instantiate(pic, instance.totalPanel, false);
            pic.SetActive(false);
            pic2.transform.position = position;
            pic2.transform.DOScale(1.6f, 0.2f).OnComplete(delegate {
                pic2.transform.DOMove(toolInited.position, 0.4f).OnKill(delegate {
                    pic.SetActive(true);
                    Destroy(pic2);
                });
            });
            return toolInited;
        }

        #endregion

        #region 道具选中相关

        /// <summary>
        /// 选中道具
        /// </summary>
        /// <param name="tool">通过ClickOnTool按下后发送的本身物体的transform，经由ToolGrid的方法发送到UIManager</param>
        public void SetChooseTool(Transform tool) {
            choosingTool = tool;
        }

        /// <summary>
        /// 取消选中道具，如果选中的话
        /// </summary>
        public void UnChooseTool() {
            if (choosingTool != null) {
                // Tells the selected slot's ClickOnTools to unselect before the reference is
                // dropped. Nothing happens when no tool is selected.
                choosingTool.GetComponent<ClickOnTools>().UnChooseTool();
                choosingTool = null;
            }
        }

        #endregion

        #region 金币相关

        public static void UpdateGoldCount() {
            // PlayerPrefs returns 0 for a missing key, so a new player sees "X0", while 12 coins
            // show as "X12".
            instance.goldCountText.GetComponent<Text>().text = "X" + PlayerPrefs.GetInt("Counts");
        }

        /// <summary>
        /// 检查权限，传入提示玩家在select数组中的具体位置标识（0id换提示，1id自动存档）
        /// </summary>
        /// <param name="id"></param>
        public static bool CheckPermission(int id) {
            // Unlock keys are per level and id: level 4 and id 0 give "TipsG4T0". The value 6 in
            // that key, or in the level-wide "TipsG4" key, grants access at no cost.
            string coins = "TipsG" + Tips.level + "T" + id;
            if (PlayerPrefs.GetInt(coins) == 6 || PlayerPrefs.GetInt("TipsG" + Tips.level) == 6) {
                return true;
            }
            // Otherwise unlocking costs 5 gold. With 7 gold the balance drops to 2, the key is set
            // to 6, saved through SaveBuy, and the display is refreshed. With 4 gold nothing
            // changes and false is returned.
            if (PlayerPrefs.GetInt("Counts") >= 5) {
                PlayerPrefs.SetInt("Counts", PlayerPrefs.GetInt("Counts") - 5);
                PlayerPrefs.SetInt(coins, 6);
                SaveBuy.instance.Save(coins);
                UpdateGoldCount();
                return true;
            } else {
                return false;
            }
        }

        public static void addGold(int num) {
            PlayerPrefs.SetInt("Counts", PlayerPrefs.GetInt("Counts") + num);
            UpdateGoldCount();
        }

        #endregion

        /// <summary>
        /// 显示黑屏（在切换界面时）
        /// </summary>
        public static void ScreenBlack() {
            instance.screenBlack.SetActive(true);
        }
        #endregion
    }
}
