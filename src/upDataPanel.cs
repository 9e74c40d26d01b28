using System;
#if !UNITY_EDITOR && UNITY_IOS
using AOT;
#endif
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public sealed class MonoPInvokeCallbackAttribute : System.Attribute
{
        public MonoPInvokeCallbackAttribute(System.Type type) { }
}

public class upDataPanel : MonoBehaviour
{
  public Text tipText;
  private Button close_btn1;
  private Button updata_btn;
  private Transform root;
  private Text titleMessage;
  private Text messageText;

  void Awake()
  {
    root = transform.Find("root");
    root.DOScale(new Vector3(1, 1, 1), 0.4f).SetEase(Ease.OutBack);
    close_btn1 = transform.Find("root/no").GetComponent<Button>();
    updata_btn = transform.Find("root/ok").GetComponent<Button>();
    titleMessage = transform.Find("root/message1").GetComponent<Text>();
    messageText = transform.Find("root/message").GetComponent<Text>();
    messageText.text = "当前版本：" + Application.version + " 不是最新版本";
    close_btn1.onClick.AddListener(Close);
    updata_btn.onClick.AddListener(DownLoad);
  }

  public void showMessage(string title, string message)
  {
    titleMessage.text = title;
    messageText.text = message;
  }

  public void DownLoad()
  {
    Application.OpenURL(GameFrame.Menu.address);
  }

  public void Close()
  {
    Destroy(this.gameObject);
  }
}
