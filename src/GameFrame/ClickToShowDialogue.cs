/*
 * Shows a localized hint dialogue for the current level, either after a short delay when the
 * object wakes or when the player presses it, optionally only with certain tools. Both paths can
 * store a PlayerPrefs marker under the object's name so the dialogue runs once, then disable the
 * collider on later attempts. StartDialogue builds one text per dialogue index from the tips table
 * and spawns a dialogue prefab that receives the texts and the order list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

namespace GameFrame
{
    public class ClickToShowDialogue : MonoBehaviour, IClickable
    {
        public float delayTime = 0.1f;
        /// <summary>
        /// Each entry is combined with the level number and a language suffix to form a tips key.
        /// </summary>
        public List<string> dialogueIndexes;
        public List<int> order;
        private List<string> contents;
        public bool autoStart;
        public bool notSave = true;
        public bool onlyOnce = true;
        public GameObject open;
        public GameObject close;
        public List<string> usingNames;
        private GameObject dialogue;
        void Awake()
        {
            if (autoStart)
            {
                if (onlyOnce)
                {
                    // The key is the object name plus "dialogue"; two objects with the same name
                    // share one marker.
                    if (PlayerPrefs.GetString(name + "dialogue") == "5")
                    {
                        Collider2D tmpCollider = GetComponent<Collider2D>();
                        // With the collider off, later presses no longer reach this object.
                        if (tmpCollider != null) tmpCollider.enabled = false;
                        return;
                    }
                    PlayerPrefs.SetString(name + "dialogue", "5");
                }
                // Pads order with zeros up to the index count; for three indexes and order [2],
                // order becomes [2, 0, 0]. This padding runs only on the automatic path.
                while (order.Count < dialogueIndexes.Count)
                {
                    order.Add(0);
                }
                StartCoroutine(StartDialogue());

            }
            else
            {
                gameObject.layer = LayerMask.NameToLayer("Clickable");
            }
        }

        IEnumerator StartDialogue()
        {
            yield return new WaitForSeconds(delayTime);
            contents = new List<string>();
            string languageEnd = string.Empty;
            if (Application.systemLanguage == SystemLanguage.Chinese || Application.systemLanguage == SystemLanguage.ChineseSimplified || Application.systemLanguage == SystemLanguage.ChineseTraditional)
            {
                languageEnd = "中国";
            }
            else if (Application.systemLanguage == SystemLanguage.Japanese)
            {
                languageEnd = "日本";
            }
            else
            {
                languageEnd = "美国";
            }
            foreach (var tmpIndex in dialogueIndexes)
            {

                // For level 3 and index "b" the key is "3b" followed by the suffix chosen above.
                string key = GameController.level.ToString() + tmpIndex + languageEnd;
                Debug.Log(key);

                contents.Add(ReadXml.tipsAll[key]);
            }
            // Checked after the delay and table reads, since the object may have been deactivated
            // while waiting.
            if (!this.gameObject.activeInHierarchy) yield break;

            // A second run replaces the earlier dialogue instead of stacking another one.
            if (dialogue != null)
            {
                Destroy(dialogue);
                dialogue = null;
            }
            dialogue = Instantiate(Resources.Load<GameObject>("UIRes/DialogueMask"), UIManager.instance.totalPanel, false);
            dialogue.GetComponent<DialogueControl>().Set_Order_Contents(contents, order, open, close, notSave);
        }


        #region IClickable

        public void PressDown(Vector3 inputPosition)
        {
            if (!autoStart)
            {
                Debug.Log("pressDia");
                if (usingNames.Count > 0)
                {
                    string tmpToolName = UIManager.instance.GetCurrentToolName();

                    // With usingNames empty any press counts; otherwise the selected tool must be
                    // listed, and one of its uses is spent once the dialogue is to run.
                    if (!usingNames.Contains(tmpToolName)) return;
                }
                if (onlyOnce)
                {
                    if (PlayerPrefs.GetString(name + "dialogue") == "5")
                    {
                        Collider2D tmpCollider = GetComponent<Collider2D>();
                        if (tmpCollider != null) tmpCollider.enabled = false;
                        return;
                    }
                    PlayerPrefs.SetString(name + "dialogue", "5");
                }
                if (usingNames.Count > 0) UIManager.instance.choosingTool.GetComponent<ClickOnTools>().DecreaseUseTims();
                StartCoroutine(StartDialogue());
            }
        }

        public void Pressing(Vector3 inputPosition)
        {

        }

        public void PressUp(Vector3 inputPosition)
        {
        }
        #endregion
    }

}
