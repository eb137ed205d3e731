// Replaces the in-app purchase SDK: no store is reached, so a purchase fails unless a test has set it to pay.
using UnityEngine;

public interface IGSSInAppPurchases
{
    void PurchaseSuccessful(string id);
    void PurchaseFailed(string id);
}

[System.Serializable]
public class SKU
{
    public string ID;
}

public class GSSInAppPurchases : MonoBehaviour
{
    public static GSSInAppPurchases instance;
    /// <summary>Only a test's own call sets this; the game and the example never do.</summary>
    public static bool paysForTests;
    public SKU[] SKUS;

    void Awake()
    {
        instance = this;
    }

    public static void PurchaseItem(string id, IGSSInAppPurchases listener)
    {
        Debug.Log("Billing: purchase of " + id + (paysForTests ? " paid" : " not paid"));
        if (paysForTests) listener.PurchaseSuccessful(id);
        else listener.PurchaseFailed(id);
    }
}
