// Starts the game as the player does: the scene builders are registered, the splash scene loads and
// the frames run until the home screen is up.
using UnityEngine;
using UnityEngine.Headless;

namespace DalnoRa.Host
{
    public static class Game
    {
        public static void Start()
        {
            Engine.Reset();
            Scenes.Register();
            Engine.LoadSceneNow(Scenes.Splash);
            for (int i = 0; i < 500 && Engine.ActiveScene == Scenes.Splash && !Application.isQuitting; i++)
                Engine.Step();
            Engine.RunSeconds(0.5f);
        }
    }
}
