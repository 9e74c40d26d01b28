/*
 * ShowHideOnceShow calls PuzzleSolve as soon as it starts; with onlyOnce set, it does so only the
 * first time, remembered by storing 5 in PlayerPrefs under the object's name. SkipPuzzle is a
 * clickable button that solves its linked puzzle, spending one stored skip if any remain and
 * starting a purchase otherwise. While enabled, the button polls once a second and stays hidden
 * and unclickable until the puzzle's required steps are done.
 */
using GameFrame;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace GameContent
{
    public class ShowHideOnceShow : AbstractPuzzleSolved
    {
        public bool onlyOnce;
        private void Start()
        {
            if (onlyOnce)
            {
                // 5 is the marker written below; any other stored value, including the 0 returned
                // for a missing key, lets it run and then writes the marker.
                if (PlayerPrefs.GetInt(name) == 5)
                {
                    return;
                }
                PlayerPrefs.SetInt(name, 5);
            }
            PuzzleSolve();
        }
    }
    public class SkipPuzzle : MonoBehaviour,IClickable
    {
        public AbstractPuzzleSolved puzzle;
        public void PressDown(Vector3 inputPosition)
        {
            // With no stored skips, FinishPuzzle is added to PurchaseManager.skipDelegate before
            // BuySkip is called, so it runs when that delegate is invoked.
            if(PlayerPrefs.GetInt("SkipPuzzleKey")>0)
            {
                FinishPuzzle();
            }
            else
            {
                PurchaseManager.skipDelegate += FinishPuzzle;
                PurchaseManager.BuySkip();
            }
           
        }

        public void Pressing(Vector3 inputPosition)
        {
            
        }

        public void PressUp(Vector3 inputPosition)
        {
            
        }
        void OnEnable()
        {
            gameObject.layer = LayerMask.NameToLayer("Clickable");
            TextMesh text = GetComponentInChildren<TextMesh>();
            if(text!=null)
            {
                // The label is rebuilt from the localized word and the skip price each time the
                // button is enabled.
                text.GetComponent<Renderer>().sortingLayerName = "Secondary";
                text.text = Language.GetSkip() + ":" + PurchaseManager.GetSkipPrice();
                text.fontSize= 40;
            }
            StartCoroutine(CheckCor());
        }
        /// <summary>
        /// Checks once immediately, then every second, so the button appears within about a second
        /// of the required steps being met; OnDisable stops it and OnEnable starts a fresh one.
        /// </summary>
        IEnumerator CheckCor()
        {
            CheckShowUp();
            while (true)
            {
                yield return new WaitForSeconds(1);
                CheckShowUp();
            }
        }
        void FinishPuzzle()
        {
            if (puzzle!=null)
            {
            puzzle.PuzzleSolve();
            // The count drops by one whether the call came from a stored skip or from the purchase
            // delegate.
            PlayerPrefs.SetInt("SkipPuzzleKey", PlayerPrefs.GetInt("SkipPuzzleKey") - 1);
            }
            // The button hides itself even when no puzzle is linked.
            gameObject.SetActive(false);
        }

        void CheckShowUp()
        {
            if (puzzle != null)
            {
                // With no required steps, the button keeps whatever visibility it already has.
                if (puzzle.stepsNeed.Count > 0)
                {
                    if (!Steps.CheckStep(puzzle.stepsNeed))
                    {
                        Renderer[] ren = GetComponentsInChildren<Renderer>();
                        foreach (var item in ren)
                        {
                            item.enabled = false;
                        }
                        GetComponent<Collider2D>().enabled = false;
                    }
                    else
                    {
                        Renderer[] ren = GetComponentsInChildren<Renderer>();
                        foreach (var item in ren)
                        {
                            item.enabled = true;
                        }
                        GetComponent<Collider2D>().enabled = true;
                    }
                }
            }

        }
        private void OnDisable()
        {
            StopAllCoroutines();
        }
    }
}
