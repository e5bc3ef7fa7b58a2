// Stand-in for Unity.Burst.BurstCompileAttribute (headless engine stand-in; a compiler hint, no effect here).
using System;

namespace Unity.Burst
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Method)]
    public sealed class BurstCompileAttribute : Attribute
    {
    }
}
