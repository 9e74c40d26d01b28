using GameFrame;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace GameTests
{
    // J31: texts follow the system language: Chinese, Japanese, and English for the others.
    public class LanguageTests : EngineTest
    {
        [Fact]
        public void TheClearDataPanelSpeaksTheSystemLanguage()
        {
            StartMenuScene();
            foreach ((SystemLanguage language, string yes) in new[] { (SystemLanguage.ChineseTraditional, "好的"), (SystemLanguage.Japanese, "いい"), (SystemLanguage.French, "Yes") })
            {
                // Language reads the system language once, as a start in that language would.
                Language.sl = Application.systemLanguage = language;
                Engine.Click(GameObject.Find("/Canvas/Panel/ReStart"));
                Engine.Step();
                Assert.Equal(yes, GameObject.Find("/Canvas/Panel/ClearDataPanel(Clone)/Yes/Text").GetComponent<Text>().text);
                Engine.Click(GameObject.Find("/Canvas/Panel/ClearDataPanel(Clone)/No"));
                Engine.Step();
            }
        }
    }
}
