// Stand-in for the app store's billing service: it reports no products and every purchase answers
// unpaid; only a test's own call to setPaidForTest makes it answer paid.
using System;
using System.Collections.Generic;

public static class BillingStore
{
    static bool answerPaid;

    public static void setPaidForTest(bool paid)
    {
        answerPaid = paid;
    }

    /// <summary>
    /// Reports the products' prices by product id: none.
    /// </summary>
    public static void fetchProducts(Action<Dictionary<string, string>> productsReported)
    {
        productsReported(new Dictionary<string, string>());
    }

    public static bool purchase(string productId)
    {
        UnityEngine.Debug.Log("BillingStore: " + productId + (answerPaid ? " paid" : " not paid"));
        return answerPaid;
    }
}
