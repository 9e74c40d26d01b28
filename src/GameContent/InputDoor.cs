/*
 * Keypad puzzle. Each key object gets a ClickToInput that sends its string to InputAKey, which
 * appends it to the typed text, displays it and compares it with correctText. A full match, once
 * the required steps are met, records stepsAdd, optionally locks and saves the keys, then calls
 * PuzzleSolve. The clear button and disabling the door both reset the typed text and re-enable
 * every key. ClickToInput also tints a key while it is pressed and can disable it after one use.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using GameFrame;

namespace GameContent
{
    public class InputDoor : AbstractPuzzleSolved
    {
        /// <summary>
        /// Paired by index with inputText, so key i types inputText[i].
        /// </summary>
        public List<GameObject> keys;
        public Button clearButton;
        public List<string> inputText;
        
        public string correctText = string.Empty;
        public Color clearColor = Color.clear;
        public Color normalColor = Color.white;
        public Color choosingColor = Color.black;
        public bool canRepeat = true;
        private string nowKey = string.Empty;

        public Text showNowText;
        /// <summary>
        /// Zero or less is replaced in Start by the length of correctText.
        /// </summary>
        public int maxInputLength;
        public bool mustCorrectOrder;
        /// <summary>
        /// When set, each key gets its own starting sprite colour as its normal colour; the field
        /// ends up holding the last key's colour.
        /// </summary>
        public bool rawColor;
        public bool finishStop=true;
        void Start()
        {
            if (showNowText!=null)
            {
                showNowText.text = nowKey;
            }

            if (maxInputLength<=0)
            {
                maxInputLength = correctText.Length;
            }
            for (int i = 0; i < keys.Count; i++)
            {
                
                // Having more keys than inputText entries ends Start at that key, so the remaining
                // keys and the clear-button listener are never set up.
                if (i>=inputText.Count)
                {
                    Debug.Log("InputText.Count Out Of Rang!!!!!");
                    return;
                }
                SpriteRenderer m_Image = keys[i].GetComponent<SpriteRenderer>();
                if (rawColor)
                {
                    normalColor = m_Image.color;
                }
                ClickToInput.AddClickToInput(this, inputText[i], keys[i], normalColor, choosingColor);
                keys[i].layer = LayerMask.NameToLayer("Clickable");
            }

            if (clearButton != null)
            {
                clearButton.onClick.AddListener(ClearInPut);
            }
        }


        public void InputAKey(string str)
        {
            // At the limit, the next key starts a new entry instead of being refused; for example,
            // with maxInputLength 4 and "1234" typed, pressing 5 leaves "5".
            if (nowKey.Length >= maxInputLength)
            {
                nowKey = string.Empty;
            }
            nowKey += str;
            if (showNowText != null)
            {
                showNowText.text = nowKey;
            }
            CheckKeys();
            SoundsManager.PlaySound_Key();
        }

        public void ClearInPut()
        {
            nowKey = string.Empty;
            if (showNowText != null)
            {
                showNowText.text = string.Empty;
            }
            foreach (GameObject key in keys)
            {
                SpriteRenderer m_SpriteRenderer = key.GetComponent<SpriteRenderer>();
                m_SpriteRenderer.color = clearColor;
                m_SpriteRenderer.GetComponent<Collider2D>().enabled = true;
            }
        }
        public void CheckKeys()
        {
            // The comparison is exact on the joined strings, so keys that type several characters
            // count by their full text.
            if (correctText != nowKey)
            {
                Debug.Log(nowKey + " :  " + correctText);
                return;
            }
            if(stepsNeed.Count > 0)
            {
                // If the right code is typed without the required steps, the text is wiped and
                // must be typed again later.
                if(!Steps.CheckStep(stepsNeed))
                {
                    nowKey = string.Empty;
                    if (showNowText != null)
                    {
                        showNowText.text = nowKey;
                    }
                    return;
                }
            }

            if (!string.IsNullOrEmpty(stepsAdd))
            {
                Steps.AddStep(stepsAdd);
            }

            if (finishStop)
            {
                foreach (GameObject key in keys)
                {
                    key.GetComponent<Collider2D>().enabled = false;
                    // Each key's locked state is stored in PlayerPrefs under the key's name as
                    // SaveState.collider.
                    PlayerPrefs.SetInt(key.name, (int)SaveState.collider);
                }
            }

            PuzzleSolve();
        }

        private void OnDisable()
        {
            // ClearInPut also re-enables every key collider, including keys locked by finishStop.
            ClearInPut();
        }
    }

    /// <summary>
    /// Per-key handler created through AddClickToInput, which supplies the door, the string typed
    /// and both colours; parent is null until Sets runs.
    /// </summary>
    public class ClickToInput : MonoBehaviour, IClickable
    {
        InputDoor parent = null;
        string representKey;
        Color normalC;
        Color choosingC;

        /// <summary>
        /// 按下
        /// </summary>
        /// <param name="inputPosition"></param>
        public void PressDown(Vector3 inputPosition)
        {
            // With canRepeat off, the key disables its own collider when pressed, until ClearInPut
            // turns it back on.
            if (!parent.canRepeat)
            {
                GetComponent<Collider2D>().enabled = false;
            }
            // After a 0.1 second tint to choosingC, repeatable keys return to normalC and
            // single-use keys to white. The key is sent to the door at once, without waiting for
            // the tint.
            GetComponent<SpriteRenderer>().DOColor(choosingC, 0.1f).OnComplete(delegate ()
            {
                if (parent.canRepeat)
                {
                    GetComponent<SpriteRenderer>().color = normalC;
                }
                else
                {
                    GetComponent<SpriteRenderer>().color = Color.white;
                }
            });
            parent.InputAKey(representKey);            
        }


        public void Sets(InputDoor parent, string representKey,Color normalC, Color choosingC)
        {
            this.parent = parent;
            this.representKey = representKey;
            this.normalC = normalC;
            this.choosingC = choosingC;
        }

        public static void AddClickToInput(InputDoor parent, string representKey,GameObject go, Color normalC, Color choosingC)
        {
            go.AddComponent<ClickToInput>().Sets(parent, representKey, normalC, choosingC);
        }

        /// <summary>
        /// 维持
        /// </summary>
        /// <param name="inputPosition"></param>
        public void Pressing(Vector3 inputPosition)
        {
            
        }

        /// <summary>
        /// 抬起
        /// </summary>
        /// <param name="inputPosition"></param>
        public void PressUp(Vector3 inputPosition)
        {
            
        }
    }
}
