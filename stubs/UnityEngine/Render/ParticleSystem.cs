// Stand-in for Unity's UnityEngine.ParticleSystem (headless engine stand-in; members the game uses; no particles).
using System;

namespace UnityEngine
{
    public sealed class ParticleSystem : Component
    {
        public void Play()
        {
        }

        public void Stop()
        {
        }
    }
}
