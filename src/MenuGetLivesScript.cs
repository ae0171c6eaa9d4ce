/*
 * Shop panel for lives, with three real-money packs and a reward-video option. Prices, pack sizes,
 * the video's time bonus and localized texts are written at Start, on show, and on PURCHASE_LOADED
 * events received while the component is enabled. While the panel is shown, Update copies the
 * lives count and, when PlayFabManager.waitLives is 1, the time until the next life. show uses
 * waitLives to decide whether the reward-video slot appears and moves the slot container to match.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuGetLivesScript : MonoBehaviour
{
    public TextDataSO textData;

    [SerializeField] public Text price1;
    [SerializeField] public Text price2;
    [SerializeField] public Text price3;
    [SerializeField] public Text countRewardVideo;
    [SerializeField] public Text count1;
    [SerializeField] public Text count2;
    [SerializeField] public Text worldRemoveAds1;
    [SerializeField] public Text worldRemoveAds2;
    [SerializeField] public Text worldRemoveAds3;
    [SerializeField] public Text livesCountGO;
    public Text timeToAddLives;

    Animator animator;
    bool isShow = false;
    public GameObject btnRewardGo;
    public GameObject slotRewardGo;
    public GameObject contSlotsGo;
    /// <summary>
    /// Recorded in Start; show either restores this position or offsets from it, so repeated shows
    /// never stack the offset.
    /// </summary>
    Vector3 contSlotStartLocalPos;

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
        setPriceText();
    }

    /// <summary>
    /// The reward-video label divides timeToDecWaitOnRewardVideo by 60 and appends entry 43 of
    /// textData. Example: 300 gives "- 5 " followed by that entry.
    /// </summary>
    void setPriceText()
    {
        //prices
        price1.text = InAppPurchaseManager.Instance.priceLives1;
        price2.text = InAppPurchaseManager.Instance.priceLives2;
        price3.text = InAppPurchaseManager.Instance.priceLives3;
        //count
        countRewardVideo.text = "- " + (PlayFabManager.Instance.timeToDecWaitOnRewardVideo / 60).ToString() + " " +
            textData.textItems[43].textItems[MenuMain.Instance.getCurrLang()];
        count1.text = "+" + GameSettings.addLives1.ToString();
        count2.text = "+" + GameSettings.addLives2.ToString();
        //remove ads
        worldRemoveAds1.text = textData.textItems[6].textItems[MenuMain.Instance.getCurrLang()];
        worldRemoveAds2.text = textData.textItems[6].textItems[MenuMain.Instance.getCurrLang()];
        worldRemoveAds3.text = textData.textItems[6].textItems[MenuMain.Instance.getCurrLang()];
    }

    void Start()
    {
        setPriceText();
        animator = gameObject.GetComponent<Animator>();
        isShow = false;
        contSlotStartLocalPos = contSlotsGo.transform.localPosition;
    }

    void Update()
    {
        if (isShow)
        {
            livesCountGO.text = PlayFabManager.Instance.livesCount.ToString();
            if (PlayFabManager.Instance.waitLives == 1)
            {
                timeToAddLives.text = PlayFabManager.Instance.timeToAddLive.ToString();
            }
            else
            {
                // Cleared when not waiting, so an old countdown does not stay on screen.
                timeToAddLives.text = string.Empty;
            }
        }
    }

    //triggered
    public void show()
    {
        animator.SetInteger("intPar", 1);
        setPriceText();
        isShow = true;
        // The reward-video button and slot are shown only while waiting for lives; otherwise both
        // are hidden and the container is shifted 95 units up in local y.
        if (PlayFabManager.Instance.waitLives == 1)
        {
            btnRewardGo.SetActive(true);
            slotRewardGo.SetActive(true);
            contSlotsGo.transform.localPosition = contSlotStartLocalPos;
        }
        else
        {
            btnRewardGo.SetActive(false);
            slotRewardGo.SetActive(false);
            contSlotsGo.transform.localPosition =
                new Vector3(contSlotStartLocalPos.x, contSlotStartLocalPos.y + 95, contSlotStartLocalPos.z);
        }
    }

    //triggered
    public void hide()
    {
        // Ignored when already hidden, so the close animation is not played again.
        if (!isShow)
        {
            return;
        }
         
        animator.SetInteger("intPar", 2);
        isShow = false;
    }

    public void pressedBtnRewardVideo() //triggered
    {
        // The reward itself is handled by AdsManager; this panel only starts the video.
        AdsManager.Instance.showRewardVideo();
    }

    public void pressedBtnPurch1()  //triggered
    {
        InAppPurchaseManager.Instance.priceLives1Purch();
        
    }

    public void pressedBtnPurch2() //triggered
    {
        InAppPurchaseManager.Instance.priceLives2Purch();
    }

    public void pressedBtnPurch3()  //triggered
    {
        InAppPurchaseManager.Instance.priceLives3Purch();
    }

    public void pressedBtnCloze() //triggered
    {
        hide();
    }
}
