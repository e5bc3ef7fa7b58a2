// Stand-in for Unity's UnityEngine.SceneManagement (headless engine stand-in: scenes are builders the host registers).
using UnityEngine.Headless;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName)
        {
            Engine.RequestScene(sceneName);
        }
    }
}
