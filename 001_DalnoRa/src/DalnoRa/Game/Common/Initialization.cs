using DalnoRa.Core;
using UnityEngine;

namespace DalnoRa.Game.Common
{
    /// <summary>
    /// Sets the game going once the splash scene has made the managers: it loads the scene the
    /// player is to start in.
    /// </summary>
    public class Initialization : MonoBehaviour
    {
        public static Initialization instance;

        [SerializeField] private float transitionDuration = 1.0f;
        [SerializeField] private Color transitionColor = Color.black;

        private void Awake()
        {
            if (instance == null)
            {
                instance = this;
                DontDestroyOnLoad(gameObject);
            }
            else if (instance != this)
            {
                Destroy(gameObject);
            }
        }

        private void Start()
        {
            Transition.LoadLevel(Variables.CurrentScene, transitionDuration, transitionColor);
        }
    }
}
