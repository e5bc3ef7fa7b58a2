// Stand-in for Unity's UnityEngine.ExecuteInEditMode (headless engine stand-in; an editor hint, no effect here).
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExecuteInEditMode : Attribute
    {
    }
}
