/*
 * Checks that text, shown objects and sprites follow the system language: Chinese (Traditional
 * included), Japanese, and English for any other. For the panel, each language opens
 * ClearDataPanel from the menu's ReStart, reads its Yes text and closes it with No. For the room
 * components, a new ShowByLanguage and ChagePicByLanguage are made under each language and read
 * after one frame.
 */
using GameFrame;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace GameTests
{
    // Texts follow the system language: Chinese, Japanese, and English for the others.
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
                // No closes the panel and the frame lets it go, so the next round's Find reaches
                // the new clone.
                Engine.Step();
            }
        }

        [Fact]
        public void ObjectsAndPicturesFollowTheSystemLanguage()
        {
            StartGameScene();
            Sprite chinese = new Sprite(), english = new Sprite();
            // Japanese shows the Ja object but the English sprite, since the poster has only a
            // Chinese and an English sprite.
            foreach ((SystemLanguage language, string shown, Sprite picture) in new[] { (SystemLanguage.Chinese, "Zh", chinese), (SystemLanguage.Japanese, "Ja", english), (SystemLanguage.German, "En", english) })
            {
                Application.systemLanguage = language;
                ShowByLanguage show = InRoom("Sign").AddComponent<ShowByLanguage>();
                show.chinese = InRoom("Zh");
                show.japanese = InRoom("Ja");
                show.english = InRoom("En");
                ChagePicByLanguage pic = InRoom("Poster", typeof(SpriteRenderer)).AddComponent<ChagePicByLanguage>();
                pic.chineseSpirte = chinese;
                pic.englishSprite = english;
                // One frame lets the new components apply the language set above.
                Engine.Step();
                Assert.Equal(shown, show.chinese.activeSelf ? "Zh" : show.japanese.activeSelf ? "Ja" : "En");
                // Exactly one of the three objects is left on.
                Assert.Single(new[] { show.chinese, show.japanese, show.english }, g => g.activeSelf);
                Assert.Same(picture, pic.GetComponent<SpriteRenderer>().sprite);
            }
            Image image = InRoom("Picture", typeof(Image)).GetComponent<Image>();
            image.gameObject.AddComponent<SetSprite>().spritePath = "Pictures/Zh1";
            Engine.Step();
            // The loaded sprite is expected to carry its path, Pictures/Zh1, as its name.
            Assert.Equal("Pictures/Zh1", image.sprite.name);
        }
    }
}
