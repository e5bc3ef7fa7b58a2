// Stand-in for Unity's UnityEngine.Animator (headless engine stand-in; members the game uses; no clips run).
using System;

namespace UnityEngine
{
    public sealed class Animator : Behaviour
    {
        // The state the last Play asked for; the host and tests read it through the stand-in's assembly.
        internal string stateName = "";

        public void Play(string stateName)
        {
            this.stateName = stateName;
        }
    }
}
