/*
 * Keeps one music player alive across scene loads: the first instance survives loads and, in
 * Start, plays its AudioSource, muted when SoundManager reports MusicEnabled as 0, while any later
 * copy destroys itself in Awake.
 */
using UnityEngine;

namespace DalnoRa.Core
{
    public class BackgroundMusic : MonoBehaviour
    {
        private static BackgroundMusic instance;

        private AudioSource audioSource;

        private void Awake()
        {
            if (instance != null)
            {
                Destroy(gameObject);
            }
            else
            {
                instance = this;
                DontDestroyOnLoad(gameObject);
                audioSource = GetComponent<AudioSource>();
            }
        }

        private void Start()
        {
            audioSource.mute = SoundManager.instance.MusicEnabled == 0;
            audioSource.Play();
        }
    }
}
