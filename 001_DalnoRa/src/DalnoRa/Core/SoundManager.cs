/*
 * Keeps one instance across scene loads and plays named clips from its list through SoundFx
 * objects taken from a pool. It remembers the last object started under each name so StopSound can
 * stop it. The sound switch only gates new PlaySound calls, while the music switch also mutes the
 * running background music.
 */
using System.Collections.Generic;
using UnityEngine;

namespace DalnoRa.Core
{
    /// <summary>
    /// Plays the game's sounds through pooled SoundFx objects and keeps the sound and music
    /// switches (1 on, 0 off) in the player preferences.
    /// </summary>
    public class SoundManager : MonoBehaviour
    {
        public static SoundManager instance;

        [SerializeField] private List<AudioClip> sounds;
        [SerializeField] private ObjectPool soundFxPool;

        private readonly Dictionary<string, SoundFx> playing = new Dictionary<string, SoundFx>();

        public int SoundEnabled
        {
            get { return Variables.SoundEnabled; }
        }

        public int MusicEnabled
        {
            get { return Variables.MusicEnabled; }
        }

        private void Awake()
        {
            if (instance == null)
            {
                // The first instance survives scene loads; any later copy, such as one in a
                // reloaded scene, destroys itself.
                instance = this;
                DontDestroyOnLoad(gameObject);
            }
            else if (instance != this)
            {
                Destroy(gameObject);
            }
        }

        public void PlaySound(string soundName, bool loop)
        {
            // Clips are looked up by asset name on each call; an unknown name or a switched-off
            // sound plays nothing and logs nothing.
            var clip = sounds.Find(x => x != null && x.name == soundName);
            if (SoundEnabled == 0 || clip == null)
            {
                return;
            }
            var soundFx = soundFxPool.GetObject().GetComponent<SoundFx>();
            soundFx.Play(clip, loop);
            // Playing the same name again overwrites the entry, so StopSound reaches only the
            // newest one.
            playing[soundName] = soundFx;
            Debug.Log("sound: " + soundName);
        }

        public void StopSound(string soundName)
        {
            SoundFx soundFx;
            // An entry whose object is missing or inactive is not stopped, but the entry is
            // removed either way.
            if (playing.TryGetValue(soundName, out soundFx) && soundFx != null && soundFx.gameObject.activeSelf)
            {
                soundFx.Stop();
                Debug.Log("sound stopped: " + soundName);
            }
            playing.Remove(soundName);
        }

        public void ToggleSound()
        {
            // 0 means off, so an off value turns sound on and any other value turns it off.
            SetSoundEnabled(SoundEnabled == 0);
        }

        public void ToggleMusic()
        {
            SetMusicEnabled(MusicEnabled == 0);
        }

        public void SetSoundEnabled(bool soundEnabled)
        {
            // Sounds that are already playing keep going.
            Variables.SoundEnabled = soundEnabled ? 1 : 0;
        }

        /// <summary>
        /// The background music keeps running and is only muted.
        /// </summary>
        public void SetMusicEnabled(bool musicEnabled)
        {
            Variables.MusicEnabled = musicEnabled ? 1 : 0;
            var music = FindObjectOfType<BackgroundMusic>();
            if (music != null)
            {
                music.GetComponent<AudioSource>().mute = !musicEnabled;
            }
        }
    }
}
