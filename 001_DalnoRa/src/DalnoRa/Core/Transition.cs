using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace DalnoRa.Core
{
    /// <summary>
    /// Loads a scene behind a full screen fade: the colour covers the screen in the first half of
    /// the duration, the scene loads, and the colour goes away in the second half.
    /// </summary>
    public class Transition : MonoBehaviour
    {
        private CanvasGroup canvasGroup;

        public static void LoadLevel(string scene, float duration, Color color)
        {
            var transition = new GameObject("Transition");
            DontDestroyOnLoad(transition);
            transition.AddComponent<Canvas>();
            transition.AddComponent<Image>().color = color;
            transition.AddComponent<Transition>().StartFade(scene, duration);
        }

        private void StartFade(string scene, float duration)
        {
            canvasGroup = gameObject.AddComponent<CanvasGroup>();
            StartCoroutine(Fade(scene, duration / 2));
        }

        private IEnumerator Fade(string scene, float halfDuration)
        {
            yield return FadeTo(1, halfDuration);
            SceneManager.LoadScene(scene);
            yield return null;
            yield return FadeTo(0, halfDuration);
            Destroy(gameObject);
        }

        private IEnumerator FadeTo(float alpha, float time)
        {
            var start = canvasGroup.alpha;
            for (float t = 0; t < time; t += Time.deltaTime)
            {
                canvasGroup.alpha = Mathf.Lerp(start, alpha, t / time);
                yield return null;
            }
            canvasGroup.alpha = alpha;
        }
    }
}
