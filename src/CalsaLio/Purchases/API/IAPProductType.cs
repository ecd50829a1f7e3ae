/*
 * Three product kinds: consumable, non-consumable, and subscription.
 */
namespace CalsaLio.Purchases.API
{
	public enum IAPProductType
	{
		Consumable,
		NonConsumable,
		Subscription
	}
}
