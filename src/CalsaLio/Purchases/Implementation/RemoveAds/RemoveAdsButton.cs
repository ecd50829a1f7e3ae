/*
 * Empty HButton subclass that RemoveAdsButtonMediator takes as its view type.
 */
using CalsaLio.Strange;
using UnityEngine.UI;

namespace CalsaLio.Purchases.Implementation.RemoveAds
{
    public class RemoveAdsButton : HButton
    {
    }
}
