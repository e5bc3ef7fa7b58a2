// Stand-in for Unity.Collections.ReadOnlyAttribute (headless engine stand-in; a job-safety hint, no effect here).
using System;

namespace Unity.Collections
{
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Parameter)]
    public sealed class ReadOnlyAttribute : Attribute
    {
    }
}
