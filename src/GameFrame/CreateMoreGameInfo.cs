/*
 * Fills a panel with one button per entry in GetMoreGameInfo.urls, each using the sprite at the
 * same index in GetMoreGameInfo.imas. If the request has not finished yet, a coroutine waits on
 * GetMoreGameInfo.instance.GetInfo before removing the loading text and building the buttons.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

namespace GameFrame
{
    public class CreateMoreGameInfo : MonoBehaviour
    {
        public static CreateMoreGameInfo instance;

        public GameObject moreGamePre;
        public Transform content;

        public Text loading;

        public Button close;

        void Start()
        {
            instance = this;

            if (GetMoreGameInfo.requestFinish)
            {
                Destroy(loading.gameObject);
                ShowPics();
            }
            else
            {
                StartCoroutine(WaitForRequest());
            }

            close.onClick.AddListener(delegate () {
                Destroy(gameObject);
            });
            
        }

        IEnumerator WaitForRequest()
        {
            yield return GetMoreGameInfo.instance.GetInfo();
            Destroy(loading.gameObject);
            ShowPics();
        }

        void ShowPics()
        {
            Debug.Log(GetMoreGameInfo.urls.Length);
            for (int i = 0; i < GetMoreGameInfo.urls.Length; i++)
            {
                GameObject gameButton = Instantiate(moreGamePre, content, false);
                // imas must have at least as many entries as urls.
                gameButton.GetComponent<Image>().sprite = GetMoreGameInfo.imas[i];
                string url = GetMoreGameInfo.urls[i];
                // Drops the last six characters of each URL, so every URL must be at least six
                // characters long. Each button captures its own trimmed copy through the
                // loop-local url.
                url = url.Remove(url.Length - 6, 6);
                gameButton.GetComponent<Button>().onClick.AddListener(delegate () {

                    Application.OpenURL(url);
                    Debug.Log(url);
                });

            }
        }



    }
}
