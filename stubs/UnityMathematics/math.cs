// Stand-in for Unity.Mathematics.math (headless engine stand-in; members the game uses).
#pragma warning disable CS8981
using System;

namespace Unity.Mathematics
{
    public static class math
    {
        // The smallest normal float: below this squared length the vector counts as zero.
        private const float MinNormal = 1.17549435e-38f;

        // x scaled to length 1, or the zero vector when x is zero or too short to scale.
        public static float3 normalizesafe(float3 x)
        {
            float lengthSq = x.x * x.x + x.y * x.y + x.z * x.z;
            if (!(lengthSq > MinNormal))
            {
                return new float3(0f, 0f, 0f);
            }
            float inverse = 1f / MathF.Sqrt(lengthSq);
            return new float3(x.x * inverse, x.y * inverse, x.z * inverse);
        }

        // The direction i mirrored about the plane with normal n: i - 2 n dot(i, n).
        public static float3 reflect(float3 i, float3 n)
        {
            float twiceDot = 2f * (i.x * n.x + i.y * n.y + i.z * n.z);
            return new float3(i.x - twiceDot * n.x, i.y - twiceDot * n.y, i.z - twiceDot * n.z);
        }
    }
}
