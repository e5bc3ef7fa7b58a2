// Stand-in for Unity's UnityEngine.HideInInspector (headless engine stand-in; an inspector hint, no effect here).
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute
    {
    }
}
