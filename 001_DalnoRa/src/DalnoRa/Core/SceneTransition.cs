using UnityEngine;

namespace DalnoRa.Core {
    /// <summary>
    /// This class simply calls the transition utility class to load another scene.
    /// </summary>
    public class SceneTransition : MonoBehaviour {


        /// <summary>
        /// The name of the scene that we want to load.
        /// </summary>
        public string scene = "<Insert scene name>";
        /// <summary>
        /// The transition length, passed unchanged to Transition.LoadLevel together with the fill
        /// colour.
        /// </summary>
        public float duration = 1.0f;
        public Color color = Color.black;


        /// <summary>
        /// Load a new scene using the transition utility.
        /// </summary>
        public void PerformTransition() {
            // The default scene name is only a placeholder, so each instance needs a real scene
            // name set before this is called.
            Transition.LoadLevel(scene, duration, color);
        }
    }

}
