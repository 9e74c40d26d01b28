/*
 * Picture-combination puzzle. Start gives each changeTars tile a ClickToChangePic with its
 * starting picture from picStartNums, and sets up btnSwitch, if present, as the switch. Clicking a
 * tile cycles its picture index. The combination is checked after each click when there is no
 * switch, or on a switch press otherwise. The check joins the tiles' indices and compares the
 * first checkCounts characters with CorrectKey; a match plays the open sound, disables and saves
 * the colliders, then calls PuzzleSolve.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using GameFrame;
using UnityEngine.EventSystems;

namespace GameContent
{
    public class PictureKeyDoor : AbstractPuzzleSolved
    {

        public GameObject btnSwitch;

        public List<GameObject> changeTars;
        public int checkCounts;
        public List<int> picStartNums;
        public List<Sprite> pictures;

        public string CorrectKey;
        private string _nowKey;

        void Start()
        {
            // Zero means every tile counts toward the check.
            if (checkCounts == 0)
                checkCounts = changeTars.Count;

            for (int i = 0; i < changeTars.Count; i++)
            {
                // picStartNums[i] is both the index into pictures and the tile's starting ID, so
                // it has to be within range of pictures.
                changeTars[i].AddComponent<ClickToChangePic>().Sets(this, pictures[picStartNums[i]], picStartNums[i]);
                changeTars[i].layer = LayerMask.NameToLayer("Clickable");
            }
            if (btnSwitch!=null)
            {
                btnSwitch.name = "SwitchButton";
                btnSwitch.AddComponent<ClickToChangePic>().Sets(this, null, 0);
            }
            
        }

        /// <summary>
        /// 按下后切换动画
        /// </summary>
        /// <param name="child"></param>
        public void ClickThePicture(ClickToChangePic child)
        {
            child.pictureID++;
            // Wraps past the last picture; for example, with 3 pictures, ID 2 becomes 0.
            if (child.pictureID >= pictures.Count)
            {
                child.pictureID = 0;
            }
            child.ChangeSprite(pictures[child.pictureID]);
            SoundsManager.PlaySound_Key();

            if (btnSwitch == null)
            {
                TryToOpen();
            }
        }
        /// <summary>
        /// 切换开关按下后执行
        /// </summary>
        public void TryToOpen()
        {
            Debug.Log("InTry");
            if(stepsNeed.Count > 0)
            {
                foreach(string str in stepsNeed)
                {
                    if (!Steps.CheckStep(str))
                        return;
                }
            }
            Debug.Log("try");
            _nowKey = string.Empty;
            foreach (GameObject go in changeTars)
            {
                _nowKey += go.GetComponent<ClickToChangePic>().pictureID.ToString();
            }
            // IDs are joined without separators, so tiles at 1, 0, 3 give "103", and an ID of 10
            // or more takes two characters. Both strings must be at least checkCounts long for
            // Substring.
            if(_nowKey.Substring(0,checkCounts) != CorrectKey.Substring(0, checkCounts))
            {
                Debug.Log(_nowKey.Substring(0, checkCounts));
                Debug.Log(CorrectKey.Substring(0, checkCounts));
                return;
            }
            SoundsManager.PlaySound_OpenDoor();
            PlayerPrefs.SetInt(this.name, (int)SaveState.collider);
            foreach (GameObject go in changeTars)
            {
                Collider2D col = go.GetComponent<Collider2D>();
                if (col != null)
                {
                    col.enabled = false;
                    PlayerPrefs.SetInt(col.name, (int)SaveState.collider);
                }
            }
            PuzzleSolve();
        }
        

    }

}
