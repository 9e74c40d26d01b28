/*
 * Drives the gold popup opened by UIManager.ShowUnityADPanel. Start finds its children by path,
 * wires a reward-video button, a rating button and a close button, and fills the explanatory
 * texts. A finished reward video adds 3 gold through UIManager.addGold. When no video is ready,
 * the popup closes and the no-video popup opens instead.
 */
using UnityEngine;
using UnityEngine.UI;

namespace GameFrame {
    public class UnityADPanel : MonoBehaviour {
        Text countText;

        public void Start() {
            countText = transform.Find("Getting/Count").GetComponent<Text>();
            transform.Find("Video").GetComponent<Button>().onClick.AddListener(delegate {
                ClickWatchVedio(2);
            });
            transform.Find("PJ").GetComponent<Button>().onClick.AddListener(delegate {
                GameInformation.PJ();
                // Setting PlayerPrefs "PJ" to 6 marks the rating as done, which switches the
                // prompt text on later opens. The button is removed at once.
                PlayerPrefs.SetInt("PJ", 6);
                Destroy(transform.Find("PJ").gameObject);
            });
            if (GameInformation.switchOpen && PlayerPrefs.GetInt("PJ") != 6) {
                transform.Find("PJToGetCoinsTxt").GetComponent<Text>().text = Language.PJToGetCoins();
            } else {
                transform.Find("PJToGetCoinsTxt").GetComponent<Text>().text = Language.PJToIfYouLike();
            }
            Button closeBtn = transform.Find("Panel/Close").GetComponent<Button>();
            closeBtn.onClick.AddListener(delegate {
                // The close button is disabled first, so repeated presses cannot start a second
                // shrink.
                closeBtn.interactable = false;
                CloseGoldPanel();
            });
            UpdateExplainText();
        }

        private void ClickWatchVedio(int counts) {
            SoundsManager.PLaySound_Bubble();
            if (!ADManager.Instance.IsRewardVideoReady) {
                CloseGoldPanel();
                UIManager.ShowNoVideoPanel();
                return;
            }
            ADManager.Instance.ShowRewardVideo(delegate { UIManager.addGold(3); });
        }

        private void CloseGoldPanel() {
            if (UIManager.instance.isFree) UIManager.ScaleToSmall(transform);
        }

        private void UpdateExplainText() {
            if (ADManager.Instance.IsRewardVideoReady) {
                transform.Find("ExplainText").GetComponent<Text>().text = Language.GetEachTipsText();
            } else {
                transform.Find("ExplainText").GetComponent<Text>().text = Language.ADNotReady();
            }
        }

        public void UpdateCountText() {
            // Needs Start to have assigned countText. Shows "?" once "WatchTimes" reaches 2, and
            // "3" otherwise.
            if (PlayerPrefs.GetInt("WatchTimes") >= 2) {
                countText.text = "?";
            } else {
                countText.text = "3";
            }
        }
    }
}
