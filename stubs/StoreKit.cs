// Stand-in for the store's plug-in, a billing service that is not rebuilt here: it answers unpaid,
// and only a test's own call can make it pay.
using System;
using UnityEngine;

/// <summary>
/// The store: Buy answers unpaid; once a test has made it pay, Buy raises OnPurchaseSuccess.
/// </summary>
public static class StoreKit
{
    internal static bool PaysForTests;

    public static event Action<ProductName> OnPurchaseSuccess;

    public static void Buy(ProductName product)
    {
        if (!PaysForTests)
        {
            Debug.Log("Store: " + product + " not paid");
            return;
        }

        Debug.Log("Store: " + product + " paid");
        if (OnPurchaseSuccess != null)
            OnPurchaseSuccess(product);
    }
}
