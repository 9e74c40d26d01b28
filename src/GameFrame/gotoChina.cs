/*
 * An update prompt. Awake finds root and its no, ok, message1 and message children by fixed Find
 * paths, so a missing child makes the GetComponent call on null throw. It then tweens root's scale
 * to 1 over 0.4 s with an overshooting ease. After that, no quits the application and ok opens
 * PurchaseManager.updata_apkURL.
 */
using DG.Tweening;
using UnityEngine;

public class gotoChina : MonoBehaviour
{
    UnityEngine.UI.Button close_btn1;
    UnityEngine.UI.Button updata_btn;
    Transform root;
    UnityEngine.UI.Text titleMessage;
    UnityEngine.UI.Text messageText;
    public UnityEngine.UI.Text tipText;
    private void Awake()
    {

        root = transform.Find("root");
        root.DOScale(new Vector3(1, 1, 1), 0.4f).SetEase(Ease.OutBack);
        close_btn1 = transform.Find("root/no").GetComponent<UnityEngine.UI.Button>();
        updata_btn = transform.Find("root/ok").GetComponent<UnityEngine.UI.Button>();
        titleMessage = transform.Find("root/message1").GetComponent<UnityEngine.UI.Text>();
        messageText = transform.Find("root/message").GetComponent<UnityEngine.UI.Text>();
        close_btn1.onClick.AddListener(onClose);
        updata_btn.onClick.AddListener(onupdata);
    }
    public void onupdata()
    {
        Application.OpenURL(GameFrame.PurchaseManager.updata_apkURL);
    }
    public void onClose()
    {
        Application.Quit();
    }
}
