/*
 * On release, acts only when GameController's clickTrans is this transform. It checks the required
 * steps, records stepsAdd, then loads a main or a secondary scene from folderPath and assetName,
 * and calls the UI's changeSceneShowAd. Loading a main clears both the mains and the secondaries
 * first. Loading a secondary clears only the secondaries, hides the mains and turns on the
 * back-to-main button.
 */
using UnityEngine;
using GameFrame;

namespace GameContent
{
    [RequireComponent(typeof(Collider2D))]
    public class ClickToLoadScene : MonoBehaviour, IClickable
    {

        public string stepsAdd;
        public System.Collections.Generic.List<string> stepsNeed;

        public string folderPath;
        public string assetName;
        public bool isMain;

        void Start()
        {
            gameObject.layer = LayerMask.NameToLayer("Clickable");
        }

        /// <summary>
        /// 按下
        /// </summary>
        /// <param name="inputPosition"></param>
        public void PressDown(Vector3 inputPosition)
        {
            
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
            // A null clickTrans, or one belonging to another object, makes the release do nothing.
            if ((GameController.gameController.clickTrans != null) && GameController.gameController.clickTrans == transform)
            {
                // Any missing required step aborts before the step is added or anything loads.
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

                if (stepsAdd != string.Empty)
                {
                    Steps.AddStep(stepsAdd);
                }

                // isMain picks the loader: true replaces everything, false opens the scene on top
                // of the hidden mains.
                if (isMain)
                {
                    LoadMain(folderPath, assetName);
                }
                else
                {
                    LoadSecondary(folderPath, assetName);
                }
                UIManager.instance.changeSceneShowAd();
            }
        }


        public static void LoadMain(string folderPath, string assetName)
        {
            // Both sets are cleared before the new main is loaded, so it is loaded into an empty
            // set.
            GameController.CleanMains();
            GameController.CleanSecondary();

            GameController.LoadMain(folderPath, assetName);
        }

        public static void LoadSecondary(string folderPath, string assetName)
        {
            GameController.CleanSecondary();

            GameController.LoadSecondary(folderPath, assetName);
            // The mains are hidden after the secondary loads rather than cleared, and the back
            // button is shown so the player can leave the secondary.
            GameController.HideMains();

            UIManager.instance.backToMain.gameObject.SetActive(true);
        }
    }
}
