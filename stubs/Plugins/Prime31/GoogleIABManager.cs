/*
 * Stands in for the Prime31 billing plugin's GoogleIABManager events. The stand-in store never
 * raises purchaseSucceededEvent itself; only tests call PurchaseSucceeded to report a purchase.
 */
using System;

public static class GoogleIABManager
{
	public static event Action<GooglePurchase> purchaseSucceededEvent;

	/// <summary>Raises purchaseSucceededEvent; called by tests only.</summary>
	public static void PurchaseSucceeded(GooglePurchase purchase)
	{
		if (purchaseSucceededEvent != null) purchaseSucceededEvent(purchase);
	}
}
