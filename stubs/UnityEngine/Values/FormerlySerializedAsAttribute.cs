// Stand-in for Unity's UnityEngine.Serialization.FormerlySerializedAsAttribute (headless engine stand-in; gives the namespace the game imports).
using System;

namespace UnityEngine.Serialization
{
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class FormerlySerializedAsAttribute : Attribute
    {
    }
}
