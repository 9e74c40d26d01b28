/*
 * Drives the menu screen. On Start it records itself as instance, waits for the more-games
 * download and shows that panel, sets the target frame rate and checks the server for a newer
 * build. A server version above the installed one opens an update panel. The public click methods
 * mostly play a sound and then forward to sound, purchase, rating and scene-loading helpers.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using GameFrame;
using UnityEngine.UI;

namespace GameFrame
{
    public class Menu : MonoBehaviour
    {
        /// <summary>
        /// 实例
        /// </summary>
        public static Menu instance;
        /// <summary>
        /// 更新地址
        /// </summary>
        public static string address;
        /// <summary>
        /// version
        /// </summary>
        public static int version;
        public bool isInGame;
        private void Start()
        {
            // Each Start overwrites instance, so the menu whose Start ran last is the one stored.
            instance = this;
            ShowMoreNewGames();
            Application.targetFrameRate = 60;
            StartCoroutine(UploadConfig());
        }
        /// <summary>
        /// 获取更新配置
        /// </summary>
        private IEnumerator UploadConfig()
        {
            string now = System.DateTime.Now.ToString("yyyymmddhhmmss");
            // The update config is looked up by switchID. Its first line must be an integer
            // version and its second the update address; otherwise int.Parse or the array index
            // throws.
            WWW www = new WWW(GameInformation.gameInformation.serverAddress + "/android_updata/"+GameInformation.gameInformation.switchID+".txt?v="+now);
            yield return www;
            if (!string.IsNullOrEmpty(www.error))
            {
                print(www.error);
                yield break;
            }
            string text = www.text;
            version = int.Parse(text.Split('\n')[0]);
            address = text.Split('\n')[1];
            // Application.version must also parse as a plain integer. For example, a server value
            // of 12 against an installed 11 opens the update panel, while 11 against 11 does
            // nothing.
            if (version > int.Parse(Application.version))
            {
                var p = GameObject.Find("/Canvas/Panel");
                if (!p)
                {
                    // Falls back to UIManager's totalPanel when the scene has no /Canvas/Panel
                    // object.
                    p = UIManager.instance.totalPanel.gameObject;
                }
                Instantiate(Resources.Load<GameObject>("upDataPanel"), p.transform, false);
            }
        }
        /// <summary>
        /// 开始游戏
        /// </summary>
        public static void PlayGame(int level)
        {
            SoundsManager.PlaySound_Pick();
            // GameController.level is static, so the value set here survives the change to the
            // scene at build index 1.
            GameController.level = level;
            SceneManager.LoadScene(1);
        }
        public void ClickPlay()
        {
            SoundsManager.PLaySound_Bubble();
            PlayGame(1);
        }
        public void BuyAD()
        {
            PurchaseManager.BuyAD();
        }
        public void ReStart()
        {
            SoundsManager.PLaySound_Bubble();
            var p = Instantiate(Resources.Load<GameObject>("UIRes/ClearDataPanel"), transform, false);
            if (isInGame)
            {
                // Inside the game, the panel is shrunk to this fixed scale.
                p.transform.localScale = new Vector3(0.05f, 0.1f, 1);
            }
        }
        public void Restore()
        {
            SoundsManager.PLaySound_Bubble();
            PurchaseManager.RestoreProducts();
        }
        public void Zan()
        {
            SoundsManager.PLaySound_Bubble();
            GameInformation.PJ();
        }
        public void AboutUs()
        {
            SoundsManager.PLaySound_Bubble();
            Instantiate(Resources.Load("UIRes/AboutMePanel"), transform, false);
        }
        public void MoreGame()
        {
            GameInformation.MoreGame();
        }
        public void ShowMoreNewGames()
        {
            StartCoroutine(WaitForInfo());
        }
        IEnumerator WaitForInfo()
        {
            // Waiting one frame lets the GetMoreGameInfo component's Start assign its static
            // instance before it is dereferenced.
            yield return null;
            yield return GetMoreGameInfo.instance.GetInfo();
            // No panel is shown when urls is null or empty, as after a failed first download or
            // when every line was filtered out.
            if (GetMoreGameInfo.urls == null || GetMoreGameInfo.urls.Length == 0)
                yield break;
            Instantiate(Resources.Load<GameObject>("UIRes/MoreGamePanel"), GameObject.Find("/Canvas/Panel").transform, false);
        }
    }
}
