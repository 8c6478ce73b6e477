/*
 * Declares a callback that reports a successful in-app purchase by SKU.
 */
namespace TorlaRa
{
	public interface IinAppPurchaseEvents 
	{
		void PurchaseSuccessful(string SKU);
	}
}
