// Stand-in for Unity's UnityEngine.DefaultExecutionOrder (headless engine stand-in; the frame loop reads order).
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Class)]
    public class DefaultExecutionOrder : Attribute
    {
        public DefaultExecutionOrder(int order)
        {
            this.order = order;
        }

        public int order { get; }
    }
}
