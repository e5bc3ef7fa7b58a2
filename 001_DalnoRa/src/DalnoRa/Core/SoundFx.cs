using UnityEngine;

namespace DalnoRa.Core
{
    /// <summary>
    /// A component that plays sounds using an audio source component.
    /// </summary>
    public class SoundFx : MonoBehaviour
    {
        private AudioSource audioSource;
        
        private void Awake()
        {
            audioSource = GetComponent<AudioSource>();
        }

        /// <summary>
        /// Play the specified clip.
        /// </summary>
        /// <param name="clip">The clip to be played.</param>
        /// <param name="loop">Whether the clip should be played in loop.</param>
        public void Play(AudioClip clip, bool loop = false)
        {
            // With a null clip nothing plays and no return is scheduled, so the object stays out
            // of its pool.
            if (clip == null)
            {
                return;                
            }

            audioSource.clip = clip;
            audioSource.loop = loop;
            audioSource.Play();

            if (!loop)
            {
                // The object goes back to its pool 0.1 s after the clip ends. A 1.5 s clip returns
                // at 1.6 s. Looping clips stay until Stop.
                Invoke("DisableSoundFx",  clip.length + 0.1f);
            }
        }

        /// <summary>
        /// Stops the audio source.
        /// </summary>
        public void Stop()
        {
            audioSource.loop = false;
            audioSource.Stop();
            // This rewinds the source so the next Play on this pooled object starts from the
            // beginning.
            audioSource.timeSamples = 0;
            // The return that Play scheduled is replaced by this one, so it happens once.
            CancelInvoke("DisableSoundFx");
            Invoke("DisableSoundFx", 0.1f);
        }

        private void DisableSoundFx()
        {
            GetComponent<PooledObject>().pool.ReturnObject(gameObject);
        }
    }
}
