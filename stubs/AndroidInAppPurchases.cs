// Stand-in for the Android billing plug-in (not its code). It always answers unpaid: it logs the
// request and never reports a purchase. Only a test plays the store by calling PurchaseSuccessful.
using TorlaRa;
using UnityEngine;

public class AndroidInAppPurchases : MonoBehaviour
{
	public string[] SKUs;

	public static void PurchaseItem(string sku, IinAppPurchaseEvents listener)
	{
		Debug.Log("Store: " + sku + " was not paid for");
	}
}
