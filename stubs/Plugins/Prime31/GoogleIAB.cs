/*
 * Stands in for the Prime31 Google Play billing plugin (GoogleIAB). There is no store here, so it
 * never pays: init keeps the key, purchaseProduct only logs that no purchase was made, and
 * consumeProduct does nothing. Only the members the game calls.
 */
using UnityEngine;

public static class GoogleIAB
{
	static string publicKey;

	public static void init(string key)
	{
		publicKey = key;
	}

	public static void purchaseProduct(string sku)
	{
		Debug.Log("GoogleIAB: no billing service, " + sku + " not bought");
	}

	public static void consumeProduct(string sku)
	{
	}
}
