/*
 * Checks the DoRotate spinner. A shop purchase shows it for fifty seconds, even after closeBtn,
 * and ShowRotate reuses one instance that survives a scene load.
 */
using GameFrame;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace GameTests
{
    // The waiting spinner of a purchase.
    public class SpinnerTests : MenuStartTest
    {
        [Fact]
        public void APurchaseShowsTheSpinnerUntilAnAnswerOrFiftySeconds()
        {
            StartFromMenu();
            ClickInShop("GetFreeTips");
            GameObject spinner = GameObject.Find("DoRotate(Clone)");
            Assert.NotNull(spinner);
            Pay("closeBtn");
            // At 49 seconds it is still up; one more second reaches the limit and hides it.
            Engine.Run(49f);
            Assert.True(spinner.activeSelf);
            Engine.Run(1f);
            Assert.False(spinner.activeSelf);
        }

        [Fact]
        public void TheSpinnerIsMadeOnceAndKeptAcrossScenes()
        {
            StartFromMenu();
            DoRotate.ShowRotate();
            GameObject spinner = GameObject.Find("DoRotate(Clone)");
            SceneManager.LoadScene("MenuScene");
            Engine.Step();
            // The spinner found before the scene load must be the one shown again.
            DoRotate.HideRotate();
            DoRotate.ShowRotate();
            Assert.True(spinner != null && spinner.activeSelf);
        }
    }
}
