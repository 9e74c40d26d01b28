using System.Collections.Generic;
using GameFrame;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace GameTests
{
    // J25: the shop's buttons open the pay panel, whose two buttons go to the pay activity's
    // stand-in; its answer comes back through WX_ZFB_PayManager to PurchaseManager.
    public class ShopAndPayTests : MenuStartTest
    {
        private static GameObject Spinner()
        {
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
            Pay("WXBtn");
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
            Assert.Equal(7, PlayerPrefs.GetInt("Counts"));
            Assert.Equal(0, PlayerPrefs.GetInt("AllTipsGet"));
            Assert.Equal(0, PlayerPrefs.GetInt("TipsG1"));
            Assert.Empty(SaveBuy.instance.GetBuys());
        }

        [Fact]
        public void PaidOrdersGrantLevelTipsAllTipsAndNoAds()
        {
            StartFromMenu();
            PayActivity.payer = (product, price) => true;
            ClickInShop("GetOtherTips");
            Pay("ZFBBtn");
            Assert.Equal(40, PlayerPrefs.GetInt("Counts"));
            ClickInShop("GetAllTips");
            Pay("ZFBBtn");
            PurchaseManager.BuyAD();
            Pay("WXBtn");
            for (int i = 1; i <= 6; i++)
            {
                Assert.Equal(6, PlayerPrefs.GetInt("TipsG" + i));
            }
            Assert.Equal(6, PlayerPrefs.GetInt("AllTipsGet"));
            Assert.Equal(6, PlayerPrefs.GetInt("ADS"));
            Assert.Contains("ADS", SaveBuy.instance.GetBuys());
            Assert.Null(Spinner());
        }
    }
}
