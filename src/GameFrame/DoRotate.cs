/*
 * Shows a spinning, pulsing indicator loaded from the "DoRotate" resource. ShowRotate creates one
 * shared instance that survives scene loads and shows it, and HideRotate hides it. While enabled,
 * the instance rotates its first child at 50 degrees per second and hides itself 50 seconds after
 * the latest ShowRotate call.
 */
using UnityEngine;
using DG.Tweening;

namespace GameFrame
{
    public class DoRotate : MonoBehaviour
    {
        Transform tr;
        DG.Tweening.Tweener colorTween;

        /// <summary>
        /// Static and shared by every instance; it holds the Time.time of the latest ShowRotate
        /// call.
        /// </summary>
        static float endTime;
        static bool showing = false;

        private static GameObject go = null;

        void OnEnable()
        {
            tr = transform.GetChild(0);
            tr.GetComponent<UnityEngine.UI.Image>().color = Color.white;
            // Loops the child image from white to clear each second without end; OnDisable kills
            // the tween, so re-enabling does not stack tweens.
            colorTween = tr.GetComponent<UnityEngine.UI.Image>().DOColor(Color.clear, 1f).SetLoops(-1);
        }

        void Update()
        {
            tr.rotation = Quaternion.Euler(new Vector3(0, 0, Time.time * 50f));
            if (showing)
            {
                if (Time.time - endTime > 50f)
                {
                    HideRotate();
                }
            }
        }

        public static void ShowRotate()
        {
            if (go == null)
            {
                go = Instantiate(Resources.Load<GameObject>("DoRotate"));
                DontDestroyOnLoad(go);
            }
            go.SetActive(true);
            showing = true;
            endTime = Time.time;
        }

        public static void HideRotate() 
        {
            if (go == null)
                return;
            go.SetActive(false);
            showing = false;
        }

        void OnDisable()
        {
            if (colorTween != null)
            {
                colorTween.Kill();
            }
        }
    }
}
