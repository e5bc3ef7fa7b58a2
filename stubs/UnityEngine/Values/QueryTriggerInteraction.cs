// Stand-in for Unity's UnityEngine.QueryTriggerInteraction (headless engine stand-in; how a physics query treats triggers).
namespace UnityEngine
{
    public enum QueryTriggerInteraction
    {
        UseGlobal,
        Ignore
    }
}
