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
                GameObject temp = Instantiate(moreGamePre, content, false);
                temp.GetComponent<Image>().sprite = GetMoreGameInfo.imas[i];
                string add = GetMoreGameInfo.urls[i];
                add = add.Remove(add.Length - 6, 6);
                temp.GetComponent<Button>().onClick.AddListener(delegate () {

                    Application.OpenURL(add);
                    Debug.Log(add);
                });

            }
        }



    }
}
