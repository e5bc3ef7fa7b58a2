/*
 * Three ad-source values, numbered 0 to 2 in declaration order.
 */
namespace DalnoRa.Core
{
    public enum FromAd
    {
        rewardedButtom,
        interstitial,
        spinWheel
    }
}
