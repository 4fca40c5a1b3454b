/*
 * Stands in for the Prime31 billing plugin's GoogleIABManager events. The stand-in store never
 * raises purchaseSucceededEvent.
 */
using System;

public static class GoogleIABManager
{
	public static event Action<GooglePurchase> purchaseSucceededEvent;
}
