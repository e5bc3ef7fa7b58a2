// Stand-in for Unity's UnityEngine.CreateAssetMenuAttribute (headless engine stand-in; an editor menu hint, no effect here).
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class CreateAssetMenuAttribute : Attribute
    {
        public string menuName { get; set; }
        public string fileName { get; set; }
        public int order { get; set; }
    }
}
