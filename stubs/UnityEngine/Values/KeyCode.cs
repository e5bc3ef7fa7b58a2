// Stand-in for Unity's UnityEngine.KeyCode (headless engine stand-in; the keys the game and the host use).
namespace UnityEngine
{
    public enum KeyCode
    {
        Return = 13,
        Escape = 27,
        Space = 32,
        Mouse0 = 323
    }
}
