// Stand-in for Unity Analytics' enums in UnityEngine.Analytics (only the members the game names).
namespace UnityEngine.Analytics
{
    public enum AnalyticsResult
    {
        Ok
    }

    public enum AcquisitionType
    {
        Soft
    }

    public enum StoreType
    {
        Premium
    }

    // The game uses the next three only as parameter types and names no member of them.
    public enum AuthorizationNetwork
    {
    }

    public enum ShareType
    {
    }

    public enum SocialNetwork
    {
    }
}
