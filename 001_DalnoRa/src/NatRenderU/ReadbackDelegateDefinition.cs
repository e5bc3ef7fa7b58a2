/*
 * Callback type that receives a native pointer to readback data.
 */
using System;

namespace NatRenderU
{
    public delegate void ReadbackDelegate(IntPtr readbackPtr);
}
