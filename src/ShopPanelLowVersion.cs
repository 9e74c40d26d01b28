/*
 * Drives a shop panel: it finds any missing button and text references among its children, wires
 * each button to a GameFrame.PurchaseManager purchase or restore call, and fills labels from
 * GameFrame.Language and prices from PurchaseManager. The panel registers itself in a static
 * Instance on Awake. ShouChongM uses that reference to disable golds1 later once the stored
 * FirstCharge value is "buy", and Start applies the same check when the panel first runs.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopPanelLowVersion : MonoBehaviour {
    public Button ad, all, golds1, golds2, golds3, close, res1, res2;
    public Transform buyTs;
    public Text re1, re2, price1, price2, price3, price4, price5, firstCharge, chaoZhi;

    /// <summary>
    /// Set in Awake, so the most recently awakened panel is the one ShouChongM reaches.
    /// </summary>
    public static ShopPanelLowVersion Instance;

    // Use this for initialization
    void Awake () {
        Instance = this;
    }
	
    /// <summary>
    /// Each reference left empty in the inspector is looked up by child name; assigned ones are
    /// kept as they are.
    /// </summary>
    void Start()
    {
        if (ad == null)
        {
            ad = transform.Find("AdButton").GetComponent<Button>();
        }

        if (all == null)
        {
            all = transform.Find("AllButton").GetComponent<Button>();
        }

        if (golds1 == null)
        {
            golds1 = transform.Find("Golds1Button").GetComponent<Button>();
        }

        if (golds2 == null)
        {
            golds2 = transform.Find("Golds2Button").GetComponent<Button>();
        }

        if (golds3 == null)
        {
            golds3 = transform.Find("Golds3Button").GetComponent<Button>();
        }

        if (close == null)
        {
            close = transform.Find("CloseButton").GetComponent<Button>();
        }

        if (buyTs == null)
        {
            buyTs = transform.Find("BuyTexts");
        }

        if (re1 == null)
        {
            re1 = transform.Find("RestoreT1").GetComponent<Text>();
        }

        if (re2 == null)
        {
            re2 = transform.Find("RestoreT2").GetComponent<Text>();
        }

        if (price1 == null)
        {
            price1 = transform.Find("p1").GetComponent<Text>();
        }

        if (price2 == null)
        {
            price2 = transform.Find("p2").GetComponent<Text>();
        }
        if (price3 == null)
        {
            price3 = transform.Find("p3").GetComponent<Text>();
        }

        if (price4 == null)
        {
            price4 = transform.Find("p4").GetComponent<Text>();
        }

        if (price5 == null)
        {
            price5 = transform.Find("p5").GetComponent<Text>();
        }

        if (firstCharge == null)
        {
            firstCharge = transform.Find("FirstCharge").GetComponent<Text>();
        }

        if (chaoZhi == null)
        {
            chaoZhi = transform.Find("ChaoZhi").GetComponent<Text>();
        }

        // Unlike the fields above, the two restore buttons are always looked up by name, replacing
        // any inspector assignment.
        res1 = transform.Find("RestoreButton1").GetComponent<Button>();
        res2 = transform.Find("RestoreButton2").GetComponent<Button>();

        // Listeners are added once in Start; golds1, golds2 and golds3 map to level tips 1, 2 and
        // 3, matching price3 to price5 below.
        ad.onClick.AddListener(() => { GameFrame.PurchaseManager.BuyAD(); });
        all.onClick.AddListener(() => { GameFrame.PurchaseManager.BuyAllTips(); });
        golds1.onClick.AddListener(() => { GameFrame.PurchaseManager.BuyLevelTips(1); });
        golds2.onClick.AddListener(() => { GameFrame.PurchaseManager.BuyLevelTips(2); });
        golds3.onClick.AddListener(() => { GameFrame.PurchaseManager.BuyLevelTips(3); });
        // Closing scales the parent down through UIManager instead of deactivating this object.
        close.onClick.AddListener(() =>
        {
            GameFrame.UIManager.ScaleToSmall(transform.parent);
        });
        res1.onClick.AddListener(() => { GameFrame.PurchaseManager.RestoreProducts(); });
        res2.onClick.AddListener(() => { GameFrame.PurchaseManager.RestoreProducts(); });

        // Every direct child of buyTs gets the purchase label, so each child is expected to carry
        // a Text.
        foreach (Transform item in buyTs)
        {
            item.GetComponent<Text>().text = GameFrame.Language.GetPurchaseText();
        }

        // Both restore labels share the same text.
        re2.text = re1.text = GameFrame.Language.GetReStoreText();

        firstCharge.text = GameFrame.Language.FirstCharge();
        chaoZhi.text = GameFrame.Language.ChaoZhi();

        // Order matches the buttons: price1 for ad, price2 for all tips, price3 to price5 for
        // level tips 1 to 3.
        price1.text = GameFrame.PurchaseManager.GetADSPrice();
        price2.text = GameFrame.PurchaseManager.GetAllTipsPrice();
        price3.text = GameFrame.PurchaseManager.GetLevelTipsPrice(1);
        price4.text = GameFrame.PurchaseManager.GetLevelTipsPrice(2);
        price5.text = GameFrame.PurchaseManager.GetLevelTipsPrice(3);

        // A stored FirstCharge of "buy" disables golds1 from the start; any other value, including
        // none, leaves it enabled.
        if(PlayerPrefs.GetString("FirstCharge")== "buy")
        {
            golds1.interactable = false;
        }
    }

    /// <summary>
    /// Only forwards to UIManager; the panel keeps no gold state itself.
    /// </summary>
    public void UpdateGoldCount()
    {
        GameFrame.UIManager.UpdateGoldCount();
    }

    /// <summary>
    /// Static so purchase code can call it; it does nothing when no live panel exists or
    /// FirstCharge is not "buy".
    /// </summary>
    public static void ShouChongM()
    {
        if (PlayerPrefs.GetString("FirstCharge") == "buy" && Instance)
        {
            Instance.golds1.interactable = false;
        }
    }
}
