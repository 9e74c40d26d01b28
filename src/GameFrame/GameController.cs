/*
 * Central scene controller whose static instance gives the rest of the game access to the content
 * roots, an input gate and panel loading. Each frame while free, it raycasts the mouse against the
 * Clickable layer and forwards press, hold and release to every IClickable on the hit object.
 * SetBussy and SetFree toggle that gate, and the scale tweens keep it closed until they end.
 * LoadMain and LoadSecondary instantiate Resources prefabs under mainRoot or secondaryRoot and
 * apply saved visibility through GameSave.OpenHideObjs.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;

namespace GameFrame
{
    public class GameController : MonoBehaviour {
        public Camera cam;
        public static GameController gameController;

        public static int level = 1;

        public Transform contentRoot;
        public Transform mainRoot;
        public Transform secondaryRoot;

        public List<GameObject> deleteList = new List<GameObject>();
        bool _isFree = true;

        /// <summary>
        /// Set only during a release on the same object that was pressed, and cleared once that
        /// frame's PressUp handlers have run.
        /// </summary>
        [HideInInspector]
        public Transform clickTrans;
        /// <summary>
        /// The object hit by the last press, compared on release to detect a click.
        /// </summary>
        [HideInInspector]
        public Transform clickDownTemp;

        public bool isFree
        {
            get
            {
                return _isFree;
            }
            private set
            {
                _isFree = value;
            }
        }

        void Awake()
        {
            gameController = this;
            isFree = true;
        }

        void Update()
        {
            // Input is ignored until UIManager exists and while the controller is busy.
            if (UIManager.instance == null)
                return;
            if (!_isFree) return;
            // Only one branch runs per frame. The press frame sends PressDown, later held frames
            // send Pressing, and the release frame sends PressUp, each with the mouse position in
            // world coordinates.
            if (Input.GetMouseButtonDown(0))
            {
                Transform tr = ShootRay();
                if (tr != null)
                {
                    clickDownTemp = tr;
                    IClickable[] clicks = tr.GetComponents<IClickable>();
                    if (clicks != null)
                    {
                        foreach (var item in clicks)
                        {
                            item.PressDown(cam.ScreenToWorldPoint(Input.mousePosition));
                        }
                    }
                }
            }
            else if (Input.GetMouseButton(0))
            {
                Transform tr = ShootRay();
                if (tr != null)
                {
                    IClickable[] clicks = tr.GetComponents<IClickable>();
                    if (clicks != null)
                    {
                        foreach (var item in clicks)
                        {
                            item.Pressing(cam.ScreenToWorldPoint(Input.mousePosition));
                        }

                    }
                }
            }
            else if (Input.GetMouseButtonUp(0))
            {
                Transform tr = ShootRay();
                if (tr != null)
                {
                    if (clickDownTemp != null)
                    {
                        // A press and release on the same transform exposes it in clickTrans for
                        // the PressUp handlers below. If the press lands on A and the release on
                        // B, clickTrans stays unset while B still gets PressUp.
                        if (clickDownTemp == tr)
                        {
                            clickTrans = tr;
                            clickDownTemp = null;
                        }
                    }
                    IClickable[] clicks = tr.GetComponents<IClickable>();
                    if (clicks != null)
                    {
                        foreach (var item in clicks)
                        {
                            item.PressUp(cam.ScreenToWorldPoint(Input.mousePosition));
                        }
                    }
                }
                clickTrans = null;
            }
        }

        public static Transform ShootRay()
        {
            // A 0.01-length ray from the mouse's world point acts as a point test. Only colliders
            // on the Clickable layer count, and gameController must already be set.
            RaycastHit2D hit = Physics2D.Raycast(gameController.cam.ScreenToWorldPoint(Input.mousePosition), Vector2.up, 0.01f, LayerMask.GetMask(new string[] { "Clickable" }));
            if (hit)
            {
                return hit.transform;
            }
            return null;
        }

        void CheckInterNet()
        {
            // Shows the network notice only when the system language is a Chinese variant and
            // there is no network.
            if (Application.systemLanguage == SystemLanguage.Chinese || Application.systemLanguage == SystemLanguage.ChineseSimplified || Application.systemLanguage == SystemLanguage.ChineseTraditional)
            {
                if (Application.internetReachability == NetworkReachability.NotReachable)
                {
                    GameObject.Instantiate(Resources.Load("NetWorkRequest"), UIManager.instance.totalPanel, false);
                }
            }
        }

        /// <summary>
        /// Input stays blocked from the start of the 0.4 s grow until the tween ends or is killed.
        /// </summary>
        public void ScaleToBig(Transform tr)
        {
            SetBussy();
            tr.gameObject.SetActive(true);
            tr.localScale = Vector3.zero;
            tr.DOScale(Vector3.one, 0.4f).SetEase(Ease.OutBack).OnKill(() =>
            {
                SetFree();
            });
        }
        public void ScaleToSmall(Transform tr, bool destroy)
        {
            SetBussy();
            // After the shrink, the object is destroyed or just deactivated, depending on destroy.
            tr.DOScale(Vector3.zero, 0.4f).SetEase(Ease.InBack).OnKill(() =>
            {
                SetFree();
                if (destroy)
                {
                    Destroy(tr.gameObject);
                }
                else
                {
                    tr.gameObject.SetActive(false);
                }
            });
        }

        public static void SetBussy()
        {
            gameController.isFree = false;
            Debug.Log("Bussy");
        }

        /// <summary>
        /// Frees input after the given delay, 2 s by default, running the coroutine on the shared
        /// instance.
        /// </summary>
        public static void SetFreeDelay(float time = 2f)
        {
            gameController.StartCoroutine(gameController.DelaySetFree(time));
        }

        IEnumerator DelaySetFree(float time = 2f)
        {
            yield return new WaitForSeconds(time);
            SetFree();
        }

        public static void SetFree()
        {
            gameController.isFree = true;
            Debug.Log("free");
        }

        public static GameObject LoadMain(string folderPath,  string loadName)
        {
            SoundsManager.PlaySound_LoadPanel();
            UIManager.ScreenBlack();
            // The instance is renamed to loadName, and saved states for its descendants are
            // applied right after creation.
            GameObject go = GameObject.Instantiate(Resources.Load<GameObject>(folderPath + "/" + loadName), gameController.mainRoot, false);
            go.name = loadName;
            GameSave.OpenHideObjs(go.transform);
            // Saved as "folder/name"; GameSave.Start splits this on '/' and uses only the first
            // two parts, so folderPath must not contain '/'.
            PlayerPrefs.SetString("SaveScene", folderPath + "/" + loadName);
            UIManager.ScreenBlack();
            return go;
        }

        public static GameObject LoadSecondary(string folderPath, string loadName)
        {
            SoundsManager.PlaySound_LoadPanel();
            UIManager.ScreenBlack();
            UIManager.instance.backToMenuButton.gameObject.SetActive(true);
            GameObject tempGo = Resources.Load<GameObject>(folderPath + "/" + loadName);
            if (tempGo == null)
            {
                // Logs the missing Resources path before instantiating.
                Debug.Log("null : " + folderPath + "/" + loadName);
            }
            GameObject go = GameObject.Instantiate(tempGo,  gameController.secondaryRoot, false);
            go.SetActive(true);
            go.name = loadName;
            GameSave.OpenHideObjs(go.transform);
            return go;
        }

        public static void CleanMains()
        {
            foreach (Transform tr in gameController.mainRoot)
            {
                Destroy(tr.gameObject);
            }
        }

        public static void HideMains()
        {
            gameController.mainRoot.gameObject.SetActive(false);
        }

        public static void ShowMains()
        {
            gameController.mainRoot.gameObject.SetActive(true);
        }

        public static void CleanSecondary()
        {
            foreach (Transform tr in gameController.secondaryRoot)
            {
                Destroy(tr.gameObject);
            }
            // Clearing the secondary layer also hides backToMain and shows mainRoot again.
            UIManager.instance.backToMain.gameObject.SetActive(false);

            ShowMains();
        }

    }

}
