/*
 * Combination lock made of UI Text dials. Start gives each non-null Keys entry either
 * ClickToChangeNum for digits or ClickToChangeText for cycling through ChangeText. Every change
 * rebuilds NowKey from the dial texts in list order, and checks it at once unless checkKeyButton
 * exists, in which case the button runs the check. A match with all required steps met plays the
 * open sound, can freeze the dials, and calls PuzzleSolve. Digit dials with keysPanels also slide
 * their panel before the digit changes.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using GameFrame;
using UnityEngine.EventSystems;

namespace GameContent
{
    public class NumKeyDoor : AbstractPuzzleSolved
    {
        public List<GameObject> Keys;
        /// <summary>
        /// keys2 and keysPanels are indexed like Keys, so dial i slides keysPanels[i] and advances
        /// keys2[i] as well.
        /// </summary>
        public List<Text> keys2;
        public List<Transform> keysPanels;
        public Transform rotatePanelY;
        public bool NotNums;
        public List<string> ChangeText;
        public bool finishContinue;
        public string CorrectKey = string.Empty;
        private string NowKey = string.Empty;
        public Button checkKeyButton;

        void Start()
        {

            foreach (GameObject k in Keys)
            {
                if(k==null)
                {
                    continue;
                }
                if (!NotNums)
                {
                    ClickToChangeNum.AddClickToChangeNum(k, this);
                }
                else
                {
                    ClickToChangeText.AddClickToChangeText(k, this, ChangeText);
                }
            }
            if (checkKeyButton != null)
            {
                checkKeyButton.onClick.AddListener(CheckKey);
            }
        }

        //更改当前key
        public void UpdateNowKey()
        {
            SoundsManager.PlaySound_Key();
            NowKey = string.Empty;
            for (int i = 0; i < Keys.Count; i++)
            {
                if (Keys[i] == null)
                {
                    continue;
                }
                // Null slots are skipped, so for example dials reading "3", "0" and "7" give
                // NowKey "307".
                NowKey += Keys[i].GetComponent<Text>().text;
            }
            if (checkKeyButton == null)
            {
                CheckKey();
            }
        }

        //检测当前数字
        public void CheckKey()
        {
            // On a mismatch nothing happens. A missing step also returns silently and leaves the
            // dials clickable.
            if (NowKey == CorrectKey)
            {
                if (stepsNeed.Count > 0)
                {
                    foreach (string str in stepsNeed)
                    {
                        if (!Steps.CheckStep(str))
                        {
                            return;
                        }
                    }
                }
                SoundsManager.PlaySound_OpenDoor();

                if (!finishContinue)//如果结束后不能在输入
                {
                    for (int i = 0; i < Keys.Count; i++)
                    {
                        if (Keys[i] == null)
                        {
                            continue;
                        }
                        // Turning off raycastTarget stops the Text from receiving pointer clicks,
                        // so the solved dials stay fixed.
                        Keys[i].GetComponent<Text>().raycastTarget = false;
                    }
                }
                PuzzleSolve();
            }
        }

        //更改数字方法，NumKeyDoor核心
        public void RotatePanel(GameObject k)
        {
            Text t = k.GetComponent<Text>();
            if (t!=null)
            {
                // Clicks on this dial are blocked while its panel moves and are re-enabled in
                // OnKill.
                t.raycastTarget = false;
                int index = Keys.IndexOf(k);
                if(index >= 0)
                {
                    Transform rotatingTar = keysPanels[index];
                    rotatingTar.DOKill();
                    Vector3 rawPos = rotatingTar.position;
                    // The panel slides linearly to rotatePanelY's height over 0.2 seconds. OnKill
                    // runs when the slide completes or is killed. It advances both texts, puts the
                    // panel back at its start, allows clicks again and rebuilds the key.
                    rotatingTar.DOMoveY(rotatePanelY.position.y, 0.2f).SetEase(Ease.Linear).OnKill(delegate {
                        t.text = ChangText(t);
                        keys2[index].GetComponent<Text>().text = ChangText(keys2[index].GetComponent<Text>());
                        rotatingTar.position = rawPos;
                        t.raycastTarget = true;
                        UpdateNowKey();
                    });

                }
                
            }
        }

        //不动其旋转，直接换值
        public static string ChangText(Text t)
        {
            // Advances a digit by one, wrapping 9 to 0. Any other text, including an empty one,
            // becomes "0".
            switch (t.text)
            {
                case "0":
                    return "1";
                case "1":
                    return "2";
                case "2":
                    return "3";
                case "3":
                    return "4";
                case "4":
                    return "5";
                case "5":
                    return "6";
                case "6":
                    return "7";
                case "7":
                    return "8";
                case "8":
                    return "9";
                case "9":
                    return "0";
                default:
                    return "0";
            }

        }



    }

    /// <summary>
    /// Digit-dial click handler. It takes the sliding-panel path whenever the door has any
    /// keysPanels; otherwise it advances the digit in place and rebuilds the key.
    /// </summary>
    public class ClickToChangeNum:MonoBehaviour,IPointerClickHandler
    {
        private NumKeyDoor parent;
        public static void AddClickToChangeNum(GameObject go,NumKeyDoor parent)
        {
            go.AddComponent<ClickToChangeNum>().parent = parent;
        }

        public void OnPointerClick(PointerEventData eventData)
        {

            if (parent.keysPanels != null && parent.keysPanels.Count > 0)
            {
                parent.RotatePanel(gameObject);
            }
            else
            {
                GetComponent<Text>().text = NumKeyDoor.ChangText(GetComponent<Text>());
                parent.UpdateNowKey();
            }
        }
    }

    public class ClickToChangeText : MonoBehaviour, IPointerClickHandler
    {
        private NumKeyDoor parent;
        private List<string> strs;
        private int index;
        public static void AddClickToChangeText(GameObject go, NumKeyDoor parent,List<string> strs)
        {
            go.AddComponent<ClickToChangeText>().Sets(parent,strs);
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            SoundsManager.PlaySound_Key();

            ChangeText();
            parent.UpdateNowKey();
        }

        void Sets(NumKeyDoor parent, List<string> strs)
        {
            this.parent = parent;
            this.strs = strs;
        }

        void ChangeText()
        {
            // Moves to the entry after the current text, wrapping to the first. Text not found in
            // the list gives IndexOf -1, which becomes strs[0]; for example, with A, B, C, "C"
            // becomes "A".
            index = strs.IndexOf(transform.GetComponent<Text>().text);
            index++;
            if (index >= strs.Count)
            {
                index = 0;
            }
            transform.GetComponent<Text>().text = strs[index];
        }

    }
}
