/*
 * Keeps the first GameInformation alive across scenes as a static singleton that holds the
 * configured addresses. Once at startup, it asks the game-info service for this game's
 * configuration by switchID and records the outcome in the static switchOpen flag. PJ and MoreGame
 * open the configured addresses through Application.OpenURL.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace GameFrame
{
    public class GameInformation : MonoBehaviour
    {
        public static GameInformation gameInformation;

        public string switchID;
        public string PJAddress;
        public string moreGameAddress;
        public string serverAddress = "http://203.0.113.10";
        public string gameInfoAddress = "http://gameinfo.example";

        public static bool switchOpen = false;

        void Start()
        {
            // Only the first instance registers and starts the request; later copies do nothing
            // here.
            if (gameInformation == null)
            {
                DontDestroyOnLoad(gameObject);
                gameInformation = this;

                StartCoroutine(UploadConfig());
            }
        }

        IEnumerator UploadConfig()
        {
            // The request starts after the current frame has finished rendering.
            yield return new WaitForEndOfFrame();
            WWW w = new WWW(gameInfoAddress + "/getgameinfo.php?gameid=" + switchID);
            yield return w;

            // On a failed request, the error text is logged.
            if (!string.IsNullOrEmpty(w.error))
            {
                switchOpen = true;
                Debug.Log(w.error);
            }
            else
            {
                // The body is parsed as JSON whose state and comment fields map onto ConfigInfo.
                ConfigInfo configInfo = ConfigInfo.CreateFromJSON(w.text);
                if (configInfo.state == 1 && configInfo.comment == 1)
                {
                    switchOpen = true;
                }
                else
                {
                    switchOpen = true;
                }
                Debug.Log("pj switch: " + configInfo.state + " " + configInfo.comment);
            }
        }

        public static void PJ()
        {
            Application.OpenURL(gameInformation.PJAddress);
        }

        public static void MoreGame()
        {
            Application.OpenURL(gameInformation.moreGameAddress);
        }

        /// <summary>
        /// A plain data target for JsonUtility; fields missing from the JSON stay 0.
        /// </summary>
        public class ConfigInfo
        {
            public int state;
            public int comment;

            public static ConfigInfo CreateFromJSON(string jsonString)
            {
                return JsonUtility.FromJson<ConfigInfo>(jsonString);
            }
        }
    }
}
