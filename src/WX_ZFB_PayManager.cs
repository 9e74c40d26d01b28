/*
 * Bridges payments to Android. BuyProduct records the product ID and calls getPayWeiXin or Alipay
 * on the current Unity activity, and PayResult_WX and PayResult_ZFB accept the returned result
 * strings. Outcomes go by SendMessage to whichever object and method names UsePayManager last
 * stored, so it must run before a purchase for any callback to arrive. The object persists across
 * scenes and requests an order query each time the app regains focus.
 */
using UnityEngine;

public class WX_ZFB_PayManager : MonoBehaviour {


    /// <summary>
    /// Overwritten by each BuyProduct call; PayResult_WX reports this ID on success, so a second
    /// purchase before a result replaces it.
    /// </summary>
    private string payProductID = "";

    private static  WX_ZFB_PayManager Instance;
    /// <summary>
    /// Creates a named object carrying this component when none exists; its Awake sets Instance, so
    /// the most recently awakened one is held.
    /// </summary>
    public static WX_ZFB_PayManager GetInstance()
    {
        if (Instance == null)
        {
            GameObject obj = new GameObject();
            obj.name = "WX_ZFB_PayManager";
            Instance = obj.AddComponent<WX_ZFB_PayManager>();
           
        }

        return Instance;
    }

    private GameObject CallBOBJ;


    private string CbSuccessMethod;
    private string CbFailMethod;


    /// <summary>
    /// With no target stored, PayFail and both result handlers drop their messages.
    /// </summary>
    public void UsePayManager(GameObject cbOBJ , string successMethod , string FailMethod){

        this.CallBOBJ = cbOBJ;

        this.CbSuccessMethod = successMethod;

        this.CbFailMethod = FailMethod;
    }



    // Use this for initialization
	void Awake () {
        Instance = this;
        DontDestroyOnLoad(gameObject);
    }
	



    /// <summary>
    /// A type other than "WX" or "ZFB" only records productID; boby is used only on the ZFB path.
    /// </summary>
    public void BuyProduct(string type ,string productID, float price,string boby = "")
    {
        payProductID = productID;

        if (type == "WX")
        {
            _PayWX(productID, price);
        }
        else if (type == "ZFB")
        {
            _PayZFB(productID, price,boby);
        }
        
    }

    //根据产品id获取产品主体
    private string GetProductBoby(string productID)
    {
        // Only the ID "XX" maps to a fixed label; every other ID is used as its own body text.
        if (productID == "XX")
        {
            return "超级大礼包";
        }
        else
        {
            return productID;
        }
    }

    public void  PayFail(string info)
    {
        if (CallBOBJ != null)
        {
            CallBOBJ.SendMessage(CbFailMethod, info);
        }
    }


    // 微信支付接口
    private void _PayWX(string productID, float price){

        string productBoby = GetProductBoby(productID);
        // The price is scaled by 100 and sent as text: a price of 6 goes out as "600".
        float Price = price * 100;

       AndroidJavaClass jc =  new AndroidJavaClass("com.unity3d.player.UnityPlayer");

       jc.GetStatic<AndroidJavaObject>("currentActivity").Call("getPayWeiXin",productBoby,Price+"");
       
       
    }

    //支付返回结果
    public void PayResult_WX(string info)
    {
        // Only three result strings are handled: SUCCESS reports the stored product ID, NOTPAY
        // sends "payment cancelled" and PAYERROR "payment failed" to the fail method; anything
        // else is ignored.
        if (info == "SUCCESS")
        {
            print(payProductID + "  购买成功！");

            if (CallBOBJ != null)
            {
                CallBOBJ.SendMessage(CbSuccessMethod, payProductID);
            }
        }
        else if (info == "NOTPAY")
        {

            PayFail("支付被取消");
        }
        else if (info == "PAYERROR")
        {

            PayFail("支付失败");
        }

    }




    // 阿里支付

    private void _PayZFB(string productID, float price, string productBoby)
    {
        // An empty body falls back to the product ID; unlike the WX path, the price is sent
        // unscaled.
        if (productBoby == "")
        {
            productBoby = productID;
        }
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");

        jc.GetStatic<AndroidJavaObject>("currentActivity").Call<string>("Alipay",productBoby,productID,""+price);
    }
    /// <summary>
    /// Forwards the returned string to the success method without inspecting it.
    /// </summary>
    public void PayResult_ZFB(string info)
    {
        if (CallBOBJ != null)
        {
            CallBOBJ.SendMessage(CbSuccessMethod, info);
        }

    }


    // Update is called once per frame
    void Update () {
	}



    /// <summary>
    /// Each time focus returns, asks the activity's reqOrderQuery to check the order status.
    /// </summary>
    void OnApplicationFocus(bool hasFocus)
    {
        if (hasFocus)
        {
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");

            jc.GetStatic<AndroidJavaObject>("currentActivity").Call("reqOrderQuery");
        }
    }




    //调用安卓打印日志
    public void printLog(string log)
    {
        print(log);
    }

}
