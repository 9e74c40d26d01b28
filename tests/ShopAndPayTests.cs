/*
 * Tests the pay flow from the shop buttons and the menu's BuyAD, through the pay panel, to what a
 * paid or unpaid order grants. A test sets PayActivity.payer to receive each order's product id
 * and price and return whether it was paid. Tests that leave it unset expect nothing to be
 * granted. The DoRotate spinner is expected gone after either outcome. StartFromMenu, ClickInShop,
 * Pay and PayPanel come from MenuStartTest.
 */
using System.Collections.Generic;
using GameFrame;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace GameTests
{
    // The shop's buttons open the pay panel, whose two buttons go to the pay activity's
    // stand-in; its answer comes back through WX_ZFB_PayManager to PurchaseManager.
    public class ShopAndPayTests : MenuStartTest
    {
        private static GameObject Spinner()
        {
            // The spinner is found by its clone name anywhere in the scene, so null means none is
            // open.
            return GameObject.Find("DoRotate(Clone)");
        }

        [Fact]
        public void APaidOrderFromTheShopGrantsItsGold()
        {
            StartFromMenu();
            List<string> orders = new List<string>();
            PayActivity.payer = (product, price) =>
            {
                orders.Add(product + " " + price);
                return true;
            };
            ClickInShop("GetFreeTips");
            Assert.Equal("购买信息：20个金币 3 元", PayPanel().Find("root/tt").GetComponent<Text>().text);
            Engine.Click(PayPanel().Find("root/WXBtn").gameObject);
            // WXBtn is pressed both by this click and by Pay, yet payer receives a single order.
            Pay("WXBtn");
            // The product id carries the gold amount, and the price is in hundredths: 3 on the
            // panel, 300 here.
            Assert.Equal(new[] { "kesulu_golds20 300" }, orders);
            Assert.Equal(20, PlayerPrefs.GetInt("Counts"));
            Assert.Null(Spinner());
            Assert.Null(PayPanel());
        }

        [Fact]
        public void AnUnpaidOrderLeavesGoldAndFlagsAsTheyWereAndHidesTheSpinner()
        {
            StartFromMenu();
            PlayerPrefs.SetInt("Counts", 7);
            ClickInShop("GetAllTips");
            Pay("WXBtn");
            Assert.Null(Spinner());
            ClickInShop("GetOtherTips");
            Pay("ZFBBtn");
            // Both unpaid orders, through WXBtn and through ZFBBtn, leave gold at 7 and write no
            // flags or purchase records.
            Assert.Equal(7, PlayerPrefs.GetInt("Counts"));
            Assert.Equal(0, PlayerPrefs.GetInt("AllTipsGet"));
            Assert.Equal(0, PlayerPrefs.GetInt("TipsG1"));
            Assert.Empty(SaveBuy.instance.GetBuys());
        }

        [Fact]
        public void TheMenusBuyADOpensThePayPanelOnTheMenuAndUnpaidLeavesTheAds()
        {
            StartMenuScene();
            Engine.Click(GameObject.Find("/Canvas/Panel/BuyAD"));
            Assert.Equal("购买信息：去除游戏内广告 1 元", PayPanel().Find("root/tt").GetComponent<Text>().text);
            Pay("WXBtn");
            Assert.Equal(0, PlayerPrefs.GetInt("ADS"));
            Assert.Null(Spinner());
        }

        [Fact]
        public void PaidOrdersGrantLevelTipsAllTipsAndNoAds()
        {
            StartFromMenu();
            PayActivity.payer = (product, price) => true;
            ClickInShop("GetLevelTips");
            Pay("ZFBBtn");
            // GetLevelTips grants 25 gold on an empty balance, shown as X25.
            Assert.Equal((25, "X25"), (PlayerPrefs.GetInt("Counts"), UIManager.instance.goldCountText.GetComponent<Text>().text));
            ClickInShop("GetAllTips");
            Pay("ZFBBtn");
            // BuyAD opens the same pay panel from code as the menu button does.
            PurchaseManager.BuyAD();
            Pay("WXBtn");
            // The all-tips order sets each of TipsG1 to TipsG6.
            for (int i = 1; i <= 6; i++)
            {
                Assert.Equal(6, PlayerPrefs.GetInt("TipsG" + i));
            }
            Assert.Equal(6, PlayerPrefs.GetInt("AllTipsGet"));
            Assert.Equal(6, PlayerPrefs.GetInt("ADS"));
            Assert.Contains("ADS", SaveBuy.instance.GetBuys());
            Assert.Null(Spinner());
        }

        [Fact]
        public void TheLowVersionShopShowsPricesAndSellsFirstChargeOnce()
        {
            StartFromMenu();
            // The low-version shop is built with named children and kept inactive until its
            // component is added, so the component's start-up finds them.
            GameObject shop = new GameObject("ShopPanelLowVersion", typeof(RectTransform));
            shop.SetActive(false);
            shop.transform.SetParent(UIManager.instance.totalPanel, false);
            foreach (string b in new[] { "AdButton", "AllButton", "Golds1Button", "Golds2Button", "Golds3Button", "CloseButton", "RestoreButton1", "RestoreButton2" })
            {
                Example.Scenes.AddButton(b, shop.transform);
            }
            foreach (string t in new[] { "RestoreT1", "RestoreT2", "p1", "p2", "p3", "p4", "p5", "FirstCharge", "ChaoZhi" })
            {
                Example.Scenes.AddText(t, shop.transform);
            }
            Example.Scenes.AddText("Buy", Example.Scenes.Add("BuyTexts", shop.transform).transform);
            ShopPanelLowVersion low = shop.AddComponent<ShopPanelLowVersion>();
            shop.SetActive(true);
            Engine.Step();
            Assert.Equal("3 元", low.price3.text);
            Assert.Equal(Language.GetPurchaseText(), shop.transform.Find("BuyTexts/Buy").GetComponent<Text>().text);

            PayActivity.payer = (product, price) => true;
            Engine.Click(low.golds1.gameObject);
            Pay("WXBtn");
            Assert.Equal(25, PlayerPrefs.GetInt("Counts"));
            // The first-charge order of golds1 grants 25 gold and leaves its button no longer
            // interactable.
            Assert.False(low.golds1.interactable);
        }
    }
}
