// Stand-in for Unity's UnityEngine.Jobs.TransformAccessArray (headless engine stand-in; members the game uses; holds the transforms in an array).
using System;

namespace UnityEngine.Jobs
{
    public struct TransformAccessArray : IDisposable
    {
        private Transform[] m_Transforms;

        public TransformAccessArray(Transform[] transforms)
        {
            m_Transforms = (Transform[])transforms.Clone();
        }

        public void Dispose()
        {
            Items();
            m_Transforms = null;
        }

        internal int Count
        {
            get { return Items().Length; }
        }

        internal Transform At(int index)
        {
            return Items()[index];
        }

        private Transform[] Items()
        {
            if (m_Transforms == null)
                throw new ObjectDisposedException("TransformAccessArray", "The TransformAccessArray was not created or is already disposed.");
            return m_Transforms;
        }
    }
}
