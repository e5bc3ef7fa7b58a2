// Stand-in for Unity's UnityEngine.AudioSource (headless engine stand-in; members the game uses; nothing sounds).
using System;

namespace UnityEngine
{
    public sealed class AudioSource : Behaviour
    {
        [SerializeField]
        AudioClip m_Clip;

        [SerializeField]
        bool m_Loop;

        [SerializeField]
        bool m_Mute;

        public AudioClip clip
        {
            get { return m_Clip; }
            set { m_Clip = value; }
        }

        public bool loop
        {
            get { return m_Loop; }
            set { m_Loop = value; }
        }

        public bool mute
        {
            get { return m_Mute; }
            set { m_Mute = value; }
        }

        public int timeSamples { get; set; }

        /// <summary>
        /// Plays nothing and keeps no playing state, unlike Unity, where Play starts the clip.
        /// </summary>
        public void Play()
        {
        }

        public void Stop()
        {
        }
    }
}
