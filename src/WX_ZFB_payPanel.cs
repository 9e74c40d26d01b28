/*
 * Shows a pay dialog. Awake finds its child controls under root, pops root in with a 0.4-second
 * scale tween and routes clicks on both pay buttons, this backdrop, bg and the close button to
 * Click. SetpayItem must first be given an ID present in PurchaseManager's productBoby and
 * productPrice tables. Any click closes the panel; a pay button first shows the DoRotate indicator
 * and starts a WX or ZFB purchase through WX_ZFB_PayManager.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class WX_ZFB_payPanel : MonoBehaviour {
    Transform root;
    Transform WXBtn;
    Transform ZFBBtn;
    Transform bg;
    Transform closeBtn;

    Text productBoby;

    string productID;

    /// <summary>
    /// Set by Close so clicks during the shrink tween are ignored and the panel is destroyed once.
    /// </summary>
    bool isclose;

	// Use this for initialization
	void Awake () {
         root = transform.Find("root");

        productBoby = root.Find("tt").GetComponent<Text>();

      WXBtn =  root.Find("WXBtn");
      ZFBBtn = root.Find("ZFBBtn");
        bg = root.Find("bg");
        closeBtn = root.Find("closeBtn");

        root.DOScale(new Vector3(1,1,1),0.4f).SetEase(Ease.OutBack);
        NewEventInterface.AddOnEvent(WXBtn, Click,"onClick");
        NewEventInterface.AddOnEvent(ZFBBtn, Click, "onClick");

        NewEventInterface.AddOnEvent(transform, Click, "onClick");
        NewEventInterface.AddOnEvent(bg, Click, "onClick");
        NewEventInterface.AddOnEvent(closeBtn, Click, "onClick");

       
    }

    public void SetpayItem(string productID)
    {
        this.productID = productID;
        productBoby.text = "购买信息：" + GameFrame.PurchaseManager.productBoby[productID] + " " + GameFrame.PurchaseManager.productPrice[productID] +" 元";
    }

    void Click( Transform tr)
    {
        if (isclose == true)
        {
            return;
        }


        if (tr == WXBtn)
        {
            GameFrame.DoRotate.ShowRotate();
            WX_ZFB_PayManager.GetInstance().BuyProduct("WX",productID, GameFrame.PurchaseManager.productPrice[productID]);
        }else  if (tr == ZFBBtn)
        {
            GameFrame.DoRotate.ShowRotate();
            WX_ZFB_PayManager.GetInstance().BuyProduct("ZFB",productID, GameFrame.PurchaseManager.productPrice[productID], GameFrame.PurchaseManager.productBoby[productID]);
        }

        Close();
    }


    void Close()
    {
        isclose = true;
        root.DOScale(new Vector3(0, 0, 0), 0.4f).SetEase(Ease.InBack).OnKill(() =>
        {
            Destroy(gameObject);
        });
    }
}
