/*
 * Shop panel for buying coin packs with real money. Store price strings, pack sizes from
 * GameSettings and localized text are written at Start, on show, and on each PURCHASE_LOADED event
 * received while the component is enabled. While the panel is shown, Update copies the coin
 * balance from PlayFabManager every frame. Unlike the arrow shop, show and hide change only the
 * animator and isShow, not the game's pause state.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuGetCoinsScript : MonoBehaviour
{
    public TextDataSO textData;

    [SerializeField] public Text price1;
    [SerializeField] public Text price2;
    [SerializeField] public Text price3;
    [SerializeField] public Text count1;
    [SerializeField] public Text count2;
    [SerializeField] public Text count3;

    [SerializeField] public Text worldRemoveAds1;
    [SerializeField] public Text worldRemoveAds2;
    [SerializeField] public Text worldRemoveAds3;
    [SerializeField] public Text coinsTextGO;

    Animator animator;
    bool isShow = false;

    void OnEnable()
    {
        // Paired with OnDisable, so price updates arrive only while the panel object is enabled.
        EventManager.StartListening(MyEventsNames.PURCHASE_LOADED, purchaseDetailLoaded);
    }

    void OnDisable()
    {
        EventManager.StopListening(MyEventsNames.PURCHASE_LOADED, purchaseDetailLoaded);
    }


    public void purchaseDetailLoaded(string _s, bool isHeroMadeEvent) //triggered
    {
        setPriceText();
    }

    void setPriceText()
    {
        //prices
        price1.text = InAppPurchaseManager.Instance.priceCoins1;
        price2.text = InAppPurchaseManager.Instance.priceCoins2;
        price3.text = InAppPurchaseManager.Instance.priceCoins3;
        //count
        count1.text = "+" + GameSettings.addCoins1.ToString();
        count2.text = "+" + GameSettings.addCoins2.ToString();
        count3.text = "+" + GameSettings.addCoins3.ToString();
        //remove ads
        worldRemoveAds1.text = textData.textItems[6].textItems[MenuMain.Instance.getCurrLang()];
        worldRemoveAds2.text = textData.textItems[6].textItems[MenuMain.Instance.getCurrLang()];
        worldRemoveAds3.text = textData.textItems[6].textItems[MenuMain.Instance.getCurrLang()];
    }

    void Start()
    {
        setPriceText();
        animator = gameObject.GetComponent<Animator>();
    }

    void Update()
    {
        if (isShow)
        {
            coinsTextGO.text = PlayFabManager.Instance.coinsCount.ToString();
        }
    }

    //triggered
    public void show()
    {
        setPriceText();
        animator.SetInteger("intPar", 1);
        isShow = true;
    }

    //triggered
    public void hide()
    {
        animator.SetInteger("intPar", 2);
        isShow = false;
    }

    public void pressedBtnPurch1() //triggered
    {
        // Each button only forwards to InAppPurchaseManager; while the panel is shown, Update
        // picks up any resulting change in the balance.
        InAppPurchaseManager.Instance.priceCoins1Purch();
    }

    public void pressedBtnPurch2() //triggered
    {
        InAppPurchaseManager.Instance.priceCoins2Purch();
    }

    public void pressedBtnPurch3() //triggered
    {
        InAppPurchaseManager.Instance.priceCoins3Purch();
    }

    public void pressedBtnCloze() //triggered   
    {
        hide();
    }
}
