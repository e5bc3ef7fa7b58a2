// Stand-in for Unity's UnityEngine.TouchPhase (headless engine stand-in; for the touches the host feeds to Input).
namespace UnityEngine
{
    public enum TouchPhase
    {
        Began,
        Moved,
        Stationary,
        Ended,
        Canceled
    }
}
