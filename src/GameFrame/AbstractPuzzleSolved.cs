/*
 * Applies the outcome of a solved puzzle. PuzzleSolve plays a sound, records a step, and shows or
 * hides scene objects, optionally with a short DOTween scale or fade. It writes each object's
 * visibility into PlayerPrefs under the object's name so GameSave.OpenHideObjs can restore it when
 * a panel reloads. It then removes inventory tools, runs an optional callback, and may leave the
 * current scene or UI panel. A PlayerPrefs flag keyed by this object's name blocks repeat runs
 * unless solveNotOnlyOnce is set.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;
using System;

namespace GameFrame
{
    public class AbstractPuzzleSolved : MonoBehaviour
    {
		//volve Puzzle, open or close some gameobject
        public List<string> stepsNeed;
        /// <summary>
        /// PuzzleSolve reads every list field through Count, so none of them may be null.
        /// </summary>
        public List<GameObject> openObjs;
        public List<GameObject> closeObjs;
        public List<string> openPath;
        public List<string> closePath;
        public List<string> saveOpenName;
        public List<string> saveCloseName;
        public List<string> destoryNames;

        public bool closeCurrentUIPanel = false;

        public bool openScale = false;
        public bool openFade = false;
        public bool hideScale = false;
        public bool hideFade = false;

        /// <summary>
        /// When this is non-empty, the step name is passed to Steps.AddStep on each run that gets
        /// past the solved guard.
        /// </summary>
        public string stepsAdd = string.Empty;
        public bool save = true;

        public bool closeScene = false;

        public Action action = null;

        public AudioClip au;

        public bool solveNotOnlyOnce = false;
        public bool playerSound = true;
        
        //called by outside
        public void PuzzleSolve()
        {
            if (!solveNotOnlyOnce)
            {
                // The key is the GameObject's name plus "Puzzle", so every component on this
                // object, and any other object with the same name, shares one flag.
                if (PlayerPrefs.GetString(name + "Puzzle") == "HasSolved")
                {
                    // The shared flag only blocks a run when this is the object's only
                    // AbstractPuzzleSolved; with two or more, each still runs after the first has
                    // set the flag.
                    if (GetComponents<AbstractPuzzleSolved>().Length < 2)
                    {
                        return;
                    }
                }
            }

            if (playerSound)
            {
                if (au != null)
                {
                    SoundsManager.PlayAClicp(au);
                }
                else
                {
                    SoundsManager.Play_PuzlleSolve(); 
                }
            }

            if (!string.IsNullOrEmpty(stepsAdd))
            {
                Steps.AddStep(stepsAdd);
            }

            if (openObjs.Count > 0)
            {
                foreach (GameObject go in openObjs)
                {
                    go.SetActive(true);
                    // Scale wins over fade when both are set. OnKill forces the end value, so the
                    // object ends fully shown even if the tween is killed early.
                    if (openScale)
                    {
                        go.transform.localScale = Vector3.zero;
                        go.transform.DOScale(Vector3.one, 0.3f).OnKill(() => { go.transform.localScale = Vector3.one; });
                    }
                    else if (openFade)
                    {
                        // Fade needs a SpriteRenderer on the object; its alpha starts at 0 and
                        // rises to 1 over 0.3 s while the RGB is kept.
                        SpriteRenderer sr = go.GetComponent<SpriteRenderer>();
                        sr.color = new Color(sr.color.r, sr.color.g, sr.color.b, 0);
                        sr.DOFade(1f, 0.3f).OnKill(() => { sr.color = new Color(sr.color.r, sr.color.g, sr.color.b, 1f); });
                    }
                    if (save)
                    {
                        // Saved under the bare object name; OpenHideObjs later matches children by
                        // that same name.
                        PlayerPrefs.SetInt(go.name, (int)SaveState.open);
                    }
                }
            }

            if (closeObjs.Count > 0)
            {
                foreach (GameObject go in closeObjs)
                {
                    if (hideScale)
                    {
                        // The object is deactivated only when the tween ends or is killed, so it
                        // stays active during the 0.3 s shrink.
                        go.transform.DOScale(Vector3.zero, 0.3f).SetEase(Ease.InBack).OnKill(() => { go.transform.localScale = Vector3.zero; go.SetActive(false); });
                    }
                    else if (hideFade)
                    {
                        go.GetComponent<SpriteRenderer>().DOFade(0f, 0.3f).OnKill(() => { go.transform.localScale = Vector3.zero; go.SetActive(false); });
                    }
                    else
                    {
                        go.SetActive(false);
                    }
                    if (save)
                    {
                        PlayerPrefs.SetInt(go.name, (int)SaveState.hide);
                    }
                }
            }

            if (openPath.Count > 0)
            {
                foreach (string str in openPath)
                {
                    Transform tr = GameController.gameController.contentRoot.Find(str);
                    if (save)
                    {
                        // Only the last path segment becomes the key, e.g. "Room/Shelf/Box" is
                        // saved as "Box", which matches the name-based lookup in OpenHideObjs. The
                        // state is saved even when Find returns null.
                        string[] saveKey = str.Split('/');
                        PlayerPrefs.SetInt(saveKey[saveKey.Length - 1], (int)SaveState.open);
                    }
                    if (tr != null)
                    {
                        tr.gameObject.SetActive(true);
                    }
                }
            }

            if (closePath.Count > 0)
            {
                foreach (string str in closePath)
                {
                    Transform tr = GameController.gameController.contentRoot.Find(str);
                    if (save)
                    {
                        string[] saveKey = str.Split('/');
                        PlayerPrefs.SetInt(saveKey[saveKey.Length - 1], (int)SaveState.hide);
                    }
                    if (tr != null)
                    {
                        tr.gameObject.SetActive(false);
                    }
                }
            }

            // These entries only write state and change nothing in the current scene; they take
            // effect when OpenHideObjs later meets objects with these names.
            if (saveOpenName.Count > 0)
            {
                foreach (string str in saveOpenName)
                {
                    PlayerPrefs.SetInt(str, (int)SaveState.open);
                }
            }

            if (saveCloseName.Count > 0)
            {
                foreach (string str in saveCloseName)
                {
                    PlayerPrefs.SetInt(str, (int)SaveState.hide);
                }
            }

            if (destoryNames.Count > 0)
            {
                foreach (string str in destoryNames)
                {
                    // Each name is looked up among the inventory slots under toolRoot; DestoryTool
                    // either empties the slot or removes it.
                    Transform tr = UIManager.instance.toolRoot.Find(str);
                    if (tr != null)
                    {
                        tr.GetComponent<ClickOnTools>().DestoryTool();
                    }
                }
            }

            if (action != null)
            {
                action();
            }
            // The solved flag is written after the callback runs.
            PlayerPrefs.SetString(name + "Puzzle", "HasSolved");

            if (closeScene)
            {
                // Tweens this transform's Z scale to 1.1 over 0.35 s and calls BackToMainDo when
                // that tween ends or is killed.
                transform.DOScaleZ(1.1f, 0.35f).OnKill(() => {
                    UIManager.instance.BackToMainDo();
                });                 
            }
            if (closeCurrentUIPanel)
            {
                UIManager.instance.bigBlackBG.SetActive(false);
                // Destroy is deferred to the end of the frame, so enumerating usingRoot while
                // destroying its children still visits every child.
                foreach (Transform tr in UIManager.instance.usingRoot)
                {
                    Destroy(tr.gameObject);
                }
            }
        }
    }
}
