/*
 * Empty HButton subclass used as RestorePurchasesButtonMediator's view type.
 */
using CalsaLio.Strange;
using UnityEngine.UI;

namespace CalsaLio.Purchases.Implementation.RestorePurchases
{
    public class RestorePurchasesButton : HButton
    {
    }
}
