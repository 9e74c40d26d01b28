/*
 * Drives one inventory slot under UIManager's tool root. A click selects or deselects the slot,
 * and UseTool flies a copy of its icon to a target. Each use counts down useTimes until the slot
 * is emptied or removed, after which GameSave.SaveTools persists the inventory. A slot with no
 * children counts as empty and ignores clicks.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using DG.Tweening;
using System;

namespace GameFrame
{
    public class ClickOnTools : MonoBehaviour, IPointerClickHandler
    {
        /// <summary>
        /// GameSave saves this alongside the slot name and useTimes.
        /// </summary>
        public string readName = string.Empty;

        public int useTimes = 1;

        /// <summary>
        /// The slot's own sprite, captured in Start and restored when the slot is deselected.
        /// </summary>
        Sprite unChooseTool;

        void Start()
        {
            unChooseTool = GetComponent<Image>().sprite;
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            if (transform.childCount == 0)
            {
                return;
            }
            // Clicking the slot that is already selected only deselects it.
            if (UIManager.instance.choosingTool == transform)
            {
                UIManager.instance.UnChooseTool();
                return;
            }
            UIManager.instance.UnChooseTool();
            ChooseTool();
        }

        public void DecreaseUseTims()
        {
            useTimes -= 1;
            UnChooseTool();
            if (useTimes < 1)
            {
                DestoryTool();
            }
            GameSave.instance.SaveTools();
        }
        public void DestoryTool()
        {
            UnChooseTool();
            // The first five slots are kept and renamed "EmptyTool", which GameSave skips when
            // saving; later slots are destroyed outright. For example, sibling index 2 is emptied
            // and index 6 is removed.
            if (transform.GetSiblingIndex() < 5)
            {
                name = "EmptyTool";
                for (int i = 0; i < transform.childCount; i++)
                {
                    Destroy(transform.GetChild(i).gameObject);
                }
            }
            else
            {
                Destroy(gameObject);
            }
        }

        public void ChooseTool()
        {
            GetComponent<Image>().sprite = UIManager.instance.choosingToolSprite;
            UIManager.instance.SetChooseTool(transform);
            UIManager.instance.ShowToolName(name);
            SoundsManager.PlaySound_UseTool();
        }

        public void UnChooseTool()
        {
            // The sprite is restored only when this slot is UIManager's current choice.
            if (UIManager.instance.choosingTool == transform)
            {
                GetComponent<Image>().sprite = unChooseTool;
            }
        }

        public void UseTool(Vector3 position, Vector3 rotation, Action ac, Sprite sprite = null)
        {
            if (transform.childCount > 0)
            {
                UIManager.instance.UnChooseTool();
                // A clone of the icon (the first child) is parented to totalPanel and flown to the
                // target while the original is hidden. After the 0.3 s move, one use is counted,
                // the callback runs, the clone is destroyed and the original is shown again.
                GameObject toolInited = Instantiate(transform.GetChild(0).gameObject, UIManager.instance.totalPanel, false);
                transform.GetChild(0).gameObject.SetActive(false);

                if (sprite != null)
                {
                    toolInited.GetComponent<Image>().sprite = sprite;
                }
                toolInited.transform.position = transform.GetChild(0).position;
                toolInited.transform.rotation = Quaternion.Euler(rotation);

                toolInited.transform.DOMove(position, 0.3f).OnComplete(() => {

                    DecreaseUseTims();
                    if (ac != null)
                    {
                        ac();
                    }
                    Destroy(toolInited);
                    transform.GetChild(0).gameObject.SetActive(true);
                });
            }
        }
        
        public void SetPicSprite(string picName)
        {
            Transform tr = transform.Find("ToolPic");
            if (tr != null)
            {
                // Loads Resources/Tools/<picName>; if there is no ToolPic child, nothing changes.
                tr.GetComponent<Image>().sprite = Resources.Load<Sprite>("Tools/" +  picName);
            }
        }
    }
}
