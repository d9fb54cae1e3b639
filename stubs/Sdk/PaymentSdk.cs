// Stands in for the billing SDK behind PaymentManager.paymentSdk (money purchases, network state, play recording): no store here, every purchase answers unpaid.
using System;
using UnityEngine;

public class PaymentSdk
{
    /// <summary>
    /// Only a test's own call sets this: while true, purchases answer paid.
    /// </summary>
    public static bool answerPaid;

    /// <summary>
    /// This build reaches no network.
    /// </summary>
    public bool isHaveInternet = false;

    /// <summary>
    /// Asks the store to sell count of the item for money yuan (0: the store's own price) and
    /// answers through onResult at once: unpaid, unless a test set answerPaid.
    /// </summary>
    public void buy(int itemId, int count, int money, Action<bool> onResult)
    {
        Debug.Log("Billing: " + count + " x item " + itemId + " for " + money + " yuan, " + (answerPaid ? "paid" : "unpaid"));
        onResult(answerPaid);
    }

    public void StartPlayRec()
    {
    }

    public void StopPlayRec()
    {
    }

    public void SavePlayRec()
    {
        Debug.Log("Play recording: nothing saved (no recorder in this build)");
    }
}
