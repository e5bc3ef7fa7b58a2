// Stand-in for the Firebase Unity SDK's namespace Firebase: the game only names it in a using (AppManager), no member of it.
namespace Firebase
{
    // A namespace reaches another assembly only through a type in it; this internal one is that type and nothing else.
    internal static class FirebaseNamespace
    {
    }
}
