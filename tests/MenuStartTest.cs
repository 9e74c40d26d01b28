using GameFrame;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace GameTests
{
    // The game as a player starts it, MenuScene (with the kept purchase, bought-items, sound and
    // game-information managers) and then GameScene; and the shop's and the pay panel's buttons,
    // the pay panel on the scene's /Canvas/Panel.
    public abstract class MenuStartTest : EngineTest
    {
        protected void StartFromMenu()
        {
            StartMenuScene();
            SceneManager.LoadScene("GameScene");
            Engine.Run(0.1f);
        }

        // Opens the shop and clicks one of its buttons; a purchase opens the pay panel.
        protected static void ClickInShop(string button)
        {
            UIManager.ShowShopPanel();
            Engine.Run(0.5f);
            Engine.Click(UIManager.instance.shopRoot.Find("ShopPanel(Clone)/" + button).gameObject);
        }

        protected static Transform PayPanel()
        {
            return GameObject.Find("/Canvas/Panel/WX_ZFB_payPanel(Clone)")?.transform;
        }

        // Clicks a button of the pay panel (WXBtn, ZFBBtn, closeBtn) and runs until the answer is in.
        protected static void Pay(string button)
        {
            Engine.Click(PayPanel().Find("root/" + button).gameObject);
            Engine.Run(0.5f);
        }
    }
}
