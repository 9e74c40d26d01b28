/*
 * Place-or-use interaction. A press succeeds when the game is free, the required steps are met
 * and, if useNames is set, the current tool matches. It can then lock itself, save the final show
 * and hide states, mark the game busy and run a two-stage reveal. Each stage shows one list and
 * hides another, then waits time seconds. After both stages the game is freed and PuzzleSolve is
 * called. With a tool, the reveal starts from the callback of ClickOnTools.UseTool.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using GameFrame;
using UnityEngine.UI;

namespace GameContent 
{
    public class Put : AbstractPuzzleSolved,IClickable
    {
        public List<string> useNames;
        public Vector3 toolRotation;

        public bool saveShowsHides = true;
        public bool onlyOnce = true;
        public List<GameObject> firstShow ;
        public List<GameObject> firstHide ;
        public List<GameObject> secondShow ;
        public List<GameObject> secondHide ;

        public Sprite flySprite;

        void Start()
        {
            gameObject.layer = LayerMask.NameToLayer("Clickable");
        }
        public float time = 0.4f;
        public void PressDown(Vector3 inputPosition)
        {
            // Presses are ignored while any sequence holds the game busy.
            if (!GameController.gameController.isFree)
            {
                return;
            }
            if(stepsNeed.Count >0)
            {
                foreach (string str in stepsNeed)
                {
                    if (!Steps.CheckStep(str))
                        return;
                }
            }

            if (useNames.Count > 0)
            {
                if (!useNames.Contains(UIManager.instance.GetCurrentToolName()))
                {
                    return;
                }
            }

            if (onlyOnce)
            {
                // The collider is turned off and SaveState.collider stored under the object's name
                // before the reveal runs, so the single use counts from the press.
                GetComponent<Collider2D>().enabled = false;
                PlayerPrefs.SetInt(name, (int)SaveState.collider);

            }
            // The end result is saved up front: both show lists as open and both hide lists as
            // hidden, under each object's name.
            if (saveShowsHides)
            {
                SaveGos(firstShow, (int)SaveState.open);
                SaveGos(firstHide, (int)SaveState.hide);
                SaveGos(secondShow, (int)SaveState.open);
                SaveGos(secondHide, (int)SaveState.hide);
            }


            if (useNames.Count > 0)
            {
                // Busy is set before the tool is used, and is released only at the end of ShowHide
                // or in OnDisable.
                GameController.SetBussy();
                UIManager.instance.choosingTool.GetComponent<ClickOnTools>().UseTool(inputPosition, toolRotation, delegate {
                    StartCoroutine(ShowHide());

                },flySprite);

            }
            else
            {
                GameController.SetBussy();
                StartCoroutine(ShowHide());
            }
        }

        IEnumerator ShowHide()
        {
            
            ShowGos(firstShow);
            HideGos(firstHide);
            yield return new WaitForSeconds(time);


            ShowGos(secondShow);
            HideGos(secondHide);
            yield return new WaitForSeconds(time);

            GameController.SetFree();
            PuzzleSolve();
        }

        void SaveGos(List<GameObject> gos,int v)
        {
            foreach (GameObject go in gos)
            {
                PlayerPrefs.SetInt(go.name, v);
                
            }
        }
        void ShowGos(List<GameObject> gos)
        {
            foreach (GameObject go in gos)
            {
                if (go != null)
                {
                    go.SetActive(true);
                    SpriteRenderer ren = go.GetComponent<SpriteRenderer>();
                    if (ren != null)
                    {
                        // Fades the sprite's alpha to 1 over time seconds; the object is active
                        // from the start of the fade.
                        ren.DOFade(1, time);
                    }
                }
            }
        }

        void HideGos(List<GameObject> gos)
        {
            foreach (GameObject g in gos)
            {
                if (g != null)
                {
                    SpriteRenderer ren = g.GetComponent<SpriteRenderer>();
                    if (ren != null)
                    {
                        // Deactivation waits for the fade; OnKill fires whether the fade completes
                        // or is killed.
                        ren.DOFade(0, time).OnKill(delegate
                        {
                            g.SetActive(false);
                        });
                    }
                    else
                    {
                        g.SetActive(false);
                    }

                }
            }
        }
        private void OnDisable()
        {
            // Disabling stops the running coroutine before it reaches SetFree, so the game is
            // freed here instead.
            GameController.SetFree();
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
