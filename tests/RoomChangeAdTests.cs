/*
 * Tests when interstitial ads run. One case is a room change after UIManager.showAdTime has
 * passed; the other is opening the tips every showIntersectCount openings, until ADS is 6 in
 * PlayerPrefs. Ad calls are read from Engine.AdCalls. ChangeRoom sets clickTrans to the door
 * before PressUp, so the door sees itself as the clicked object, as GameController's routing would
 * leave it.
 */
using System.Collections.Generic;
using GameContent;
using GameFrame;
using UnityEngine;
using Xunit;

namespace GameTests
{
    // The interstitial at a room change, and the purchase that removes the ads.
    public class RoomChangeAdTests : EngineTest
    {
        // GameScene with an interstitial due every 5 seconds, and a room A0/Hall to go to.
        private static void StartWithAdsDue()
        {
            StartGameScene();
            Engine.RegisterAsset("A0/Hall", Engine.NewPrefab("Hall"));
            UIManager.instance.showAdTime = 5;
        }

        // A door of the room to A0/Hall, pressed and released as GameController passes it on.
        private static void ChangeRoom()
        {
            ClickToLoadScene door = InRoom("Door").AddComponent<ClickToLoadScene>();
            // Empty stepsNeed and stepsAdd let the door load with no step to wait for or add.
            door.stepsNeed = new List<string>();
            door.stepsAdd = string.Empty;
            door.folderPath = "A0";
            door.assetName = "Hall";
            door.isMain = true;
            GameController.gameController.clickTrans = door.transform;
            door.PressUp(Vector3.zero);
            // One step lets the load of A0/Hall take place.
            Engine.Step();
        }

        [Fact]
        public void AnInterstitialShowsAtARoomChangeOnceShowAdTimeHasPassed()
        {
            StartWithAdsDue();
            Engine.Run(3.9f);
            ChangeRoom();
            // At 3.9 s into this run no interstitial is due yet.
            Assert.Empty(Engine.AdCalls);
            Engine.Run(0.2f);
            ChangeRoom();
            ChangeRoom();
            // By 4.1 s one is due and shows at the next change; the change right after it shows
            // none.
            Assert.Equal(new[] { "showInterteristalAd" }, Engine.AdCalls);
        }

        [Fact]
        public void TheTipsShowAnInterstitialEveryShowIntersectCountTipsUntilTheAdsAreBoughtOff()
        {
            StartWithAdsDue();
            Engine.RegisterAsset("UIRes/TipsPanel", Engine.NewPrefab("TipsPanel"));
            UIManager.instance.showIntersectCount = 1;
            PlayerPrefs.SetInt("TipsG" + Tips.level, 6);
            Engine.Click(UIManager.instance.tipsButton.gameObject);
            // With showIntersectCount 1, the first tips opening already brings an interstitial and
            // a banner.
            Assert.Equal(new[] { "showInterteristalAd", "showBannerAd" }, Engine.AdCalls);
            Engine.Run(0.5f);
            Engine.Click(UIManager.instance.bigBlackBG.transform.GetChild(0).gameObject);
            Engine.Step();
            Engine.AdCalls.Clear();
            // With ADS at 6 the tips panel still opens, but no ad call is made.
            PlayerPrefs.SetInt("ADS", 6);
            Engine.Click(UIManager.instance.tipsButton.gameObject);
            Engine.Run(0.5f);
            Assert.NotNull(UIManager.instance.tipsRoot.Find("TipsPanel(Clone)"));
            Assert.Empty(Engine.AdCalls);
        }
    }
}
