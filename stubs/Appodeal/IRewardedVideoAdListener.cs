// Stand-in for the Appodeal Unity plug-in's AppodealAds.Unity.Common.IRewardedVideoAdListener (the callbacks the game implements).
namespace AppodealAds.Unity.Common
{
    public interface IRewardedVideoAdListener
    {
        void onRewardedVideoLoaded(bool isPrecache);

        void onRewardedVideoFailedToLoad();

        void onRewardedVideoShown();

        void onRewardedVideoFinished(double amount, string name);

        void onRewardedVideoClosed(bool finished);

        void onRewardedVideoExpired();
    }
}
