/*
 * Two ad kinds, with rewardedVideo as 0 and interstitial as 1.
 */
namespace DalnoRa.Core
{
    public enum TypeAd
    {
        rewardedVideo,
        interstitial
    }
}
