// Stand-in for Unity.Collections.NativeArray<T> (headless engine stand-in; wraps a managed array).
using System;

namespace Unity.Collections
{
    public struct NativeArray<T> : IDisposable
    {
        private T[] m_Array;

        public NativeArray(int length, Allocator allocator)
        {
            if (length < 0)
            {
                throw new ArgumentOutOfRangeException(nameof(length), "Length must be >= 0");
            }
            m_Array = new T[length];
        }

        public int Length { get { return Items.Length; } }

        public T this[int index]
        {
            get { return Items[index]; }
            set { Items[index] = value; }
        }

        public void Dispose()
        {
            if (m_Array == null)
            {
                throw new ObjectDisposedException("NativeArray", "The NativeArray was not created or is already disposed.");
            }
            // Nulls only this copy; other copies keep working, unlike Unity, where disposing one
            // copy invalidates every copy.
            m_Array = null;
        }

        private T[] Items
        {
            get
            {
                if (m_Array == null)
                {
                    throw new ObjectDisposedException("NativeArray", "The NativeArray was not created or is already disposed.");
                }
                return m_Array;
            }
        }
    }
}
