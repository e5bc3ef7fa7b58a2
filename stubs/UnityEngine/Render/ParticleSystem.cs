// Stand-in for Unity's UnityEngine.ParticleSystem (headless engine stand-in; members the game uses; no particles).
using System;

namespace UnityEngine
{
    public sealed class ParticleSystem : Component
    {
        bool playing;

        public bool isPlaying
        {
            get { return playing; }
        }

        public void Play()
        {
            playing = true;
        }

        public void Stop()
        {
            playing = false;
        }
    }
}
