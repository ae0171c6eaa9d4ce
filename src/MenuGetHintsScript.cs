/*
 * Shop panel for hint packs. initTexts fills in amounts, localized labels and store prices, and
 * runs at Start, on show and on each PURCHASE_LOADED event received while the component is
 * enabled. While the panel is shown, Update either hides the count and shows the infinity image
 * when PlayFabManager.infinityHints is 1, or shows the current hint count. show records whether it
 * was opened from the game, and hide resumes the game through InventoryManager only in that case.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuGetHintsScript : MonoBehaviour
{
    public TextDataSO textData;

    [SerializeField] public Text addCount1;
    [SerializeField] public Text addCount2;
    [SerializeField] public Text addCount3;

    [SerializeField] public Text worldHints1;
    [SerializeField] public Text worldHints2;
    [SerializeField] public Text worldRemoveAds1;
    [SerializeField] public Text worldRemoveAds2;
    [SerializeField] public Text worldRemoveAds3;

    [SerializeField] public Text price1;
    [SerializeField] public Text price2;
    [SerializeField] public Text price3;

    Animator animator;
    [SerializeField] public Text hintsCountText;
    [SerializeField] public GameObject infinityHintsIMageGO;
    bool isShow = false;
    /// <summary>
    /// Set by show; hide resumes the game only when it is true, so opening the panel from the menu
    /// leaves the pause state alone.
    /// </summary>
    bool isFromGame = false;

    void Start()
    {
        initTexts();
        animator = gameObject.GetComponent<Animator>();
    }

    void Update()
    {
        if (isShow)
        {
            // Checked every frame, so a switch to unlimited hints swaps the display without
            // reopening the panel.
            if (PlayFabManager.Instance.infinityHints == 1)
            {
                hintsCountText.gameObject.SetActive(false);
                infinityHintsIMageGO.SetActive(true);
            }
            else
            {
                hintsCountText.gameObject.SetActive(true);
                infinityHintsIMageGO.SetActive(false);
                hintsCountText.text = PlayFabManager.Instance.hintsCount.ToString();
            }
        }
    }

    //triggered
    public void show(bool _isFromGame = false)
    {
        initTexts();
        // The parameter defaults to false, so a plain show() call never causes a resume on hide.
        isFromGame = _isFromGame;
        animator.SetInteger("intPar", 1);
        isShow = true;
    }

    //triggered
    public void hide()
    {     
        // Repeated hide calls do nothing, so a second close cannot replay the animation or resume
        // the game twice.
        if (!isShow)
        {
            return;
        }

        animator.SetInteger("intPar", 2);
        isShow = false;
        if (isFromGame)
        {
            InventoryManager.Instance.resumeGame();
        }
    }

    void OnEnable()
    {
        EventManager.StartListening(MyEventsNames.PURCHASE_LOADED, purchaseDetailLoaded);
    }

    void OnDisable()
    {
        EventManager.StopListening(MyEventsNames.PURCHASE_LOADED, purchaseDetailLoaded);
    }

    public void purchaseDetailLoaded(string _s, bool isHeroMadeEvent) //triggered
    {        
        initTexts();
    }

    //не только потому что нужно подгрузать цены, но и в зависимости от языка
    public void initTexts()
    {
        addCount1.text = "+ " + GameSettings.addHints1.ToString();
        addCount2.text = "+ " + GameSettings.addHints2.ToString();
        // The third pack shows entry 7 of textData instead of a number like the first two.
        addCount3.text = textData.textItems[7].textItems[MenuMain.Instance.getCurrLang()];
        worldHints1.text = textData.textItems[9].textItems[MenuMain.Instance.getCurrLang()];
        worldHints2.text = textData.textItems[9].textItems[MenuMain.Instance.getCurrLang()];
        worldRemoveAds1.text = textData.textItems[6].textItems[MenuMain.Instance.getCurrLang()];
        worldRemoveAds2.text = textData.textItems[6].textItems[MenuMain.Instance.getCurrLang()];
        worldRemoveAds3.text = textData.textItems[6].textItems[MenuMain.Instance.getCurrLang()];
        price1.text = InAppPurchaseManager.Instance.priceHints1;
        price2.text = InAppPurchaseManager.Instance.priceHints2;
        price3.text = InAppPurchaseManager.Instance.priceHints3;
    }

    public void pressedHints1() //triggered
    {
        // All three purchase handlers only forward to InAppPurchaseManager; Update reflects the
        // new count while the panel is shown.
        InAppPurchaseManager.Instance.priceHints1Purchase();
    }

    public void pressedHints2()
    {
        InAppPurchaseManager.Instance.priceHints2Purchase();
    }

    public void pressedHints3()
    {
        InAppPurchaseManager.Instance.priceHints3Purchase();
    }

    public void pressedBackBtn() //triggered
    {
        hide();
    }
}
