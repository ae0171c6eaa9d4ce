/*
 * Sells packs in two ways: arrow packs are bought with coins, which are checked against and taken
 * from the account's coin count, and the other packs go through BillingStore.purchase, crediting
 * the account only on a true answer. Start asks the store for its products once; the callback
 * copies each reported price into its field by product id and then raises PURCHASE_LOADED. The
 * amount each pack gives comes from GameSettings, and all counts live on PlayFabManager.Instance.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The store's packs: two arrow packs paid with coins, and the real-money packs bought through the
/// app store, whose prices arrive when the store reports its products.
/// </summary>
public class InAppPurchaseManager : MonoBehaviour
{
    public static InAppPurchaseManager Instance;

    //prices in coins
    public int priceArrowCoins1 = 100;
    public int priceArrowCoins2 = 500;

    //prices from the store, as it formats them
    public string priceArrowRealMoney;
    public string priceCoins1;
    public string priceCoins2;
    public string priceCoins3;
    public string priceHints1;
    public string priceHints2;
    public string priceHints3;
    public string priceLives1;
    public string priceLives2;
    public string priceLives3;

    const string PRODUCT_ARROW = "arrow3";
    const string PRODUCT_COINS1 = "coins1";
    const string PRODUCT_COINS2 = "coins2";
    const string PRODUCT_COINS3 = "coins3";
    const string PRODUCT_HINTS1 = "hints1";
    const string PRODUCT_HINTS2 = "hints2";
    const string PRODUCT_HINTS3 = "hints3";
    const string PRODUCT_LIVES1 = "lives1";
    const string PRODUCT_LIVES2 = "lives2";
    const string PRODUCT_LIVES3 = "lives3";

    void Awake()
    {
        if (!Instance)
            Instance = this;
        else
            return;
    }

    void Start()
    {
        // Until productsReported runs, each price field keeps the text the scene gave it.
        BillingStore.fetchProducts(productsReported);
    }

    /// <summary>
    /// A product the store did not report keeps its old price text.
    /// </summary>
    void productsReported(Dictionary<string, string> prices)
    {
        priceArrowRealMoney = getPrice(prices, PRODUCT_ARROW, priceArrowRealMoney);
        priceCoins1 = getPrice(prices, PRODUCT_COINS1, priceCoins1);
        priceCoins2 = getPrice(prices, PRODUCT_COINS2, priceCoins2);
        priceCoins3 = getPrice(prices, PRODUCT_COINS3, priceCoins3);
        priceHints1 = getPrice(prices, PRODUCT_HINTS1, priceHints1);
        priceHints2 = getPrice(prices, PRODUCT_HINTS2, priceHints2);
        priceHints3 = getPrice(prices, PRODUCT_HINTS3, priceHints3);
        priceLives1 = getPrice(prices, PRODUCT_LIVES1, priceLives1);
        priceLives2 = getPrice(prices, PRODUCT_LIVES2, priceLives2);
        priceLives3 = getPrice(prices, PRODUCT_LIVES3, priceLives3);

        // This is raised only after all ten price fields are updated, so listeners read them
        // together.
        EventManager.TriggerEvent(MyEventsNames.PURCHASE_LOADED, false);
    }

    string getPrice(Dictionary<string, string> prices, string productId, string oldPrice)
    {
        string price;
        // For example, a report without "hints3" leaves priceHints3 as it was.
        if (prices.TryGetValue(productId, out price))
            return price;
        return oldPrice;
    }

    #region coins

    public bool priceArrowCoins1Purch()
    {
        // priceArrowCoins1 is the coin price and GameSettings.addArrow1 the arrows received; both
        // are read at call time, so a price set in the scene applies.
        return arrowCoinsPurch(priceArrowCoins1, GameSettings.addArrow1);
    }

    public bool priceArrowCoins2Purch()
    {
        return arrowCoinsPurch(priceArrowCoins2, GameSettings.addArrow2);
    }

    /// <summary>
    /// Without enough coins nothing is spent and false is returned.
    /// </summary>
    bool arrowCoinsPurch(int price, int arrowCount)
    {
        // A price equal to the coin count is allowed. With 120 coins, the 100-coin pack succeeds
        // and leaves 20; the 500-coin pack then returns false and changes nothing.
        if (PlayFabManager.Instance.coinsCount < price)
        {
            return false;
        }

        // Coins are spent through addCoins with a negative amount, while arrows are added to the
        // account field directly.
        PlayFabManager.Instance.addCoins(-price);
        PlayFabManager.Instance.arrowCount += arrowCount;
        return true;
    }

    #endregion

    #region real money

    public void priceArrowRealMoney3Purch()
    {
        // The account is credited only when purchase returns true; otherwise nothing changes and
        // the caller gets no result.
        if (BillingStore.purchase(PRODUCT_ARROW))
            PlayFabManager.Instance.arrowCount += GameSettings.addArrow3;
    }

    public void priceCoins1Purch()
    {
        if (BillingStore.purchase(PRODUCT_COINS1))
            PlayFabManager.Instance.addCoins(GameSettings.addCoins1);
    }

    public void priceCoins2Purch()
    {
        if (BillingStore.purchase(PRODUCT_COINS2))
            PlayFabManager.Instance.addCoins(GameSettings.addCoins2);
    }

    public void priceCoins3Purch()
    {
        if (BillingStore.purchase(PRODUCT_COINS3))
            PlayFabManager.Instance.addCoins(GameSettings.addCoins3);
    }

    public void priceHints1Purchase()
    {
        if (BillingStore.purchase(PRODUCT_HINTS1))
            PlayFabManager.Instance.hintsCount += GameSettings.addHints1;
    }

    public void priceHints2Purchase()
    {
        if (BillingStore.purchase(PRODUCT_HINTS2))
            PlayFabManager.Instance.hintsCount += GameSettings.addHints2;
    }

    //unlimited hints
    public void priceHints3Purchase()
    {
        // This pack sets the flag to 1 instead of adding to hintsCount, so buying it again changes
        // nothing more.
        if (BillingStore.purchase(PRODUCT_HINTS3))
            PlayFabManager.Instance.infinityHints = 1;
    }

    public void priceLives1Purch()
    {
        if (BillingStore.purchase(PRODUCT_LIVES1))
            PlayFabManager.Instance.livesCount += GameSettings.addLives1;
    }

    public void priceLives2Purch()
    {
        if (BillingStore.purchase(PRODUCT_LIVES2))
            PlayFabManager.Instance.livesCount += GameSettings.addLives2;
    }

    //its label shows no lives count
    public void priceLives3Purch()
    {
        BillingStore.purchase(PRODUCT_LIVES3);
    }

    #endregion
}
