/*
 * Shows one page of tips at a time: an image from Resources at Tips{level}/T{page} and text from
 * ReadXml.tipsAll keyed by TipsInfo. Callers such as ShopPanel set the static level and
 * activeTipsID before the panel is created, and the values persist between openings. Start wires
 * the buttons, shows the current page and scales the panel in. Next asks UIManager.CheckPermission
 * before advancing; on refusal, if the UI is free, it closes the panel and shows the ad panel.
 */
using DG.Tweening;
using GameFrame;
using UnityEngine;
using UnityEngine.UI;

namespace GameFrame
{
    public class Tips : MonoBehaviour
    {
        public static int level = 1;
        /// <summary>
        /// Zero-based page index. Image paths use it directly, while text keys and the page label
        /// use it plus one.
        /// </summary>
        public static int activeTipsID = 0;
        public GameObject btn_Last;
        public GameObject btn_Next;
        public GameObject btn_Close;
        public Image ima_Tips;
        public Text text_Tips;
        public Text text_TipsPage;

        private int totalPage;
        // Use this for initialization
        void Start()
        {
            Debug.Log(level);
            totalPage = GetTotalPage();
            text_Tips.font =  Resources.Load<Font>("AaWanWan");
            btn_Last.GetComponent<Button>().onClick.AddListener(() =>
            {
                ClickLastTipsButton();
            });
            btn_Next.GetComponent<Button>().onClick.AddListener(() =>
            {
                ClickNextTipsButton();
            });
            btn_Close.GetComponent<Button>().onClick.AddListener(() =>
            {
                if (UIManager.instance.isFree)
                {
                    CloseTipsPanel();
                }
            });

            ShowAndHideNextLast();
            if (ima_Tips.sprite==null)
            {
                ima_Tips.sprite = Resources.Load<Sprite>("Tips" + level + "/T" + (activeTipsID));
            }
            
            if (text_Tips.text == string.Empty)
            {
                // The text key uses the one-based page; e.g. level 2 with activeTipsID 4 gives
                // gameID "2", page "5" and the language label.
                string total = new TipsInfo(level, activeTipsID + 1, Application.systemLanguage).total;
                
                if (ReadXml.tipsAll.ContainsKey(total))
                {
                    text_Tips.text = ReadXml.tipsAll[total];
                }
                else
                {
                    Debug.Log("not exist key" + total);
                }
            }

            // This reloads the image and text anyway; the checks above only decide what stays
            // shown when a key is missing.
            UpdateTipsContent();
            UIManager.UpdateGoldCount();
            // Starts at zero scale and grows with an OutBack overshoot over 0.6 s.
            transform.localScale = Vector3.zero;
            transform.DOScale(Vector3.one, 0.6f).SetEase(Ease.OutBack);
        }

 


        private void CloseTipsPanel()
        {
            UIManager.ScaleToSmall(transform);
            ADManager.Instance.HideBanner();
        }

        private void ClickNextTipsButton()
        {
            // Permission is asked for the target index, not the current one.
            if (UIManager.CheckPermission(activeTipsID+1))
            {
                activeTipsID++;
                UpdateTipsContent();
                ShowAndHideNextLast();
            }
            else
            {
                if (UIManager.instance.isFree)
                {
                    CloseTipsPanel();
                    UIManager.ShowLookAdPanel();
                }
            }
        }

        int GetTotalPage()
        {
            switch (level)
            {
                case 1:
                    return 45;
                case 2:
                    return 45;
                case 3:
                    return 45;
                default:
                    return 45;

            }
        }

        /// <summary>
        /// Relies on ShowAndHideNextLast hiding this button on page 0 to keep the index from going
        /// below zero.
        /// </summary>
        private void ClickLastTipsButton()
        {
            activeTipsID--;
            UpdateTipsContent();
            ShowAndHideNextLast();
        }

        private void UpdateTipsContent()
        {
            ima_Tips.sprite=Resources.Load<Sprite>("Tips"+level+"/T" +activeTipsID);

            string total = new TipsInfo(level, activeTipsID + 1, Application.systemLanguage).total;
            if (ReadXml.tipsAll.ContainsKey(total))
            {
                text_Tips.text = ReadXml.tipsAll[total];
            }
            else
            {
                Debug.Log("not exist key__" + total);
            }

            text_TipsPage.text = (activeTipsID + 1) + "/" + totalPage;
        }
        private void ShowAndHideNextLast()
        {
            if (activeTipsID == 0)
            {
                btn_Last.SetActive(false);
            }
            else
            {
                btn_Last.SetActive(true);
            }

            // Next is hidden on the last page, index totalPage - 1, which is 44 when totalPage is
            // 45.
            if (activeTipsID == totalPage - 1)
            {
                btn_Next.SetActive(false);
            }
            else
            {
                btn_Next.SetActive(true);
            }
        }
    }
}
