/*
 * Stands in for the Prime31 billing plugin's GooglePurchase: the bought product's id.
 */
public class GooglePurchase
{
	public string productId;
}
