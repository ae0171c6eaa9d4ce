/*
 * Shop panel for arrows, with two packs bought with coins and one with real money. Prices and pack
 * sizes are filled in at Start, on show, and on each PURCHASE_LOADED event received while the
 * component is enabled. While the panel is shown, Update copies the coin and arrow counts from
 * PlayFabManager every frame. show pauses the game through InventoryManager, and only hide resumes
 * it.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuGetArrowScript : MonoBehaviour
{
    public TextDataSO textData;

    [SerializeField] public Text price1;
    [SerializeField] public Text price2;
    [SerializeField] public Text price3;
    [SerializeField] public Text count1;
    [SerializeField] public Text count2;
    [SerializeField] public Text count3;
    [SerializeField] public Text worldRemoveAds3;
     public Text coinsTextGO;
   public  Text arrowCountText;

    Animator animator;
    bool isShow = false;

    void OnEnable()
    {
        EventManager.StartListening(MyEventsNames.PURCHASE_LOADED, purchaseDetailLoaded);
    }

    void OnDisable()
    {
        EventManager.StopListening(MyEventsNames.PURCHASE_LOADED, purchaseDetailLoaded);
    }


    /// <summary>
    /// The event arguments are ignored; any PURCHASE_LOADED event just re-reads the prices, for
    /// example when store prices arrive after Start.
    /// </summary>
    public void purchaseDetailLoaded(string _s, bool isHeroMadeEvent) //triggered
    {
        setPriceText();
    }

    void setPriceText()
    {
        //prices
        price1.text = InAppPurchaseManager.Instance.priceArrowCoins1.ToString();
        // The two coin prices are converted with ToString; the real-money price is already a
        // string.
        price2.text = InAppPurchaseManager.Instance.priceArrowCoins2.ToString();
        price3.text = InAppPurchaseManager.Instance.priceArrowRealMoney;
        //arrow count
        count1.text = "+" + GameSettings.addArrow1.ToString();
        count2.text = "+" + GameSettings.addArrow2.ToString();
        count3.text = "+" + GameSettings.addArrow3.ToString();
        //other
        worldRemoveAds3.text = textData.textItems[6].textItems[MenuMain.Instance.getCurrLang()];
    }

    void Start()
    {
        setPriceText();
        // setPriceText runs before the animator is cached, which works because it never touches
        // the animator.
        animator = gameObject.GetComponent<Animator>();
    }

    void Update()
    {
        if (isShow)
        {
            coinsTextGO.text = PlayFabManager.Instance.coinsCount.ToString();
            arrowCountText.text = PlayFabManager.Instance.arrowCount.ToString();
        }
    }

    //triggered
    public void show()
    {
        setPriceText();
        InventoryManager.Instance.pauseGame();
        animator.SetInteger("intPar", 1);
        isShow = true;
    }

    //triggered
    public void hide()
    {
        InventoryManager.Instance.resumeGame();
        animator.SetInteger("intPar", 2);
        isShow = false;
    }

    public void pressedBtnPurch1() //triggered
    {
        // The purchase call returns whether the coin purchase could go ahead; on false, the coins
        // shop opens instead.
        bool isCanPurch = InAppPurchaseManager.Instance.priceArrowCoins1Purch();
        if (!isCanPurch)
        {
            MenuMain.Instance.showGetCoinsMenu();
        }
    }

    public void pressedBtnPurch2() //triggered
    {
        bool isCanPurch = InAppPurchaseManager.Instance.priceArrowCoins2Purch();
        if (!isCanPurch)
        {
            MenuMain.Instance.showGetCoinsMenu();
        }
    }

    public void pressedBtnPurch3() //triggered
    {
        // No result is checked for the real-money pack; the outcome is left to
        // InAppPurchaseManager.
        InAppPurchaseManager.Instance.priceArrowRealMoney3Purch();
    }

    public void pressedBtnCloze() //triggered   
    {
        hide();
    }
}
