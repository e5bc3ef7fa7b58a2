// Stand-in for Unity's UnityEngine.KeyCode (headless engine stand-in; the keys the game and the host use).
namespace UnityEngine
{
    public enum KeyCode
    {
        Escape = 27,
        Space = 32
    }
}
