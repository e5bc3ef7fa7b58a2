// Headless engine stand-in's own sweep geometry (not Unity API): a collider's shape in the x/y plane and the sphere sweep against it.
using System;

namespace UnityEngine
{
    internal struct PhysicsShape
    {
        private bool isBox;
        private Vector3 center;
        private Vector2 axisX;
        private Vector2 axisY;
        private float halfX;
        private float halfY;
        private float radius;

        public Collider Owner;

        public static PhysicsShape Box(Vector3 center, Vector2 axisX, Vector2 axisY, float halfX, float halfY)
        {
            PhysicsShape s = new PhysicsShape();
            s.isBox = true;
            s.center = center;
            s.axisX = Unit(axisX, new Vector2(1f, 0f));
            s.axisY = Unit(axisY, new Vector2(0f, 1f));
            s.halfX = halfX;
            s.halfY = halfY;
            return s;
        }

        public static PhysicsShape Circle(Vector3 center, float radius)
        {
            PhysicsShape s = new PhysicsShape();
            s.center = center;
            s.radius = radius;
            return s;
        }

        // Sweeps a circle of radius r from origin along the unit direction dir, up to maxDistance.
        // A shape the circle already overlaps at the start is not reported.
        public bool Sweep(Vector2 origin, Vector2 dir, float r, float maxDistance, out float distance, out Vector2 normal, out Vector2 point)
        {
            return isBox
                ? SweepBox(origin, dir, r, maxDistance, out distance, out normal, out point)
                : SweepCircle(origin, dir, r, maxDistance, out distance, out normal, out point);
        }

        private bool SweepCircle(Vector2 origin, Vector2 dir, float r, float maxDistance, out float distance, out Vector2 normal, out Vector2 point)
        {
            distance = 0f;
            normal = Vector2.zero;
            point = Vector2.zero;
            Vector2 c = new Vector2(center.x, center.y);
            float sum = r + radius;
            if (!RayCircle(origin - c, dir, sum, out float t) || t > maxDistance)
                return false;
            normal = ((origin + dir * t) - c) / sum;
            distance = t;
            point = c + normal * radius;
            return true;
        }

        private bool SweepBox(Vector2 origin, Vector2 dir, float r, float maxDistance, out float distance, out Vector2 normal, out Vector2 point)
        {
            distance = 0f;
            normal = Vector2.zero;
            point = Vector2.zero;
            Vector2 rel = origin - new Vector2(center.x, center.y);
            Vector2 o = new Vector2(Dot(rel, axisX), Dot(rel, axisY));
            Vector2 d = new Vector2(Dot(dir, axisX), Dot(dir, axisY));

            Vector2 closest = new Vector2(Clamp(o.x, halfX), Clamp(o.y, halfY));
            Vector2 gap = o - closest;
            if (Dot(gap, gap) < r * r || (Math.Abs(o.x) < halfX && Math.Abs(o.y) < halfY))
                return false;

            // The box grown by r on every side (the rounded corners are refined below).
            float tMin = float.NegativeInfinity;
            float tMax = float.PositiveInfinity;
            int axis = -1;
            if (!Slab(o.x, d.x, halfX + r, 0, ref tMin, ref tMax, ref axis)
                || !Slab(o.y, d.y, halfY + r, 1, ref tMin, ref tMax, ref axis)
                || tMin >= tMax || tMax <= 0f)
                return false;
            float t = Math.Max(tMin, 0f);
            if (t > maxDistance)
                return false;

            Vector2 p = o + d * t;
            Vector2 local;
            if (r > 0f && Math.Abs(p.x) > halfX && Math.Abs(p.y) > halfY)
            {
                // Entered in a corner square: the grown shape there is a quarter circle round the corner.
                Vector2 corner = new Vector2(Math.Sign(p.x) * halfX, Math.Sign(p.y) * halfY);
                if (!RayCircle(o - corner, d, r, out t) || t > maxDistance)
                    return false;
                local = ((o + d * t) - corner) / r;
            }
            else
            {
                local = axis == 0 ? new Vector2(-Math.Sign(d.x), 0f) : new Vector2(0f, -Math.Sign(d.y));
            }
            normal = axisX * local.x + axisY * local.y;
            distance = t;
            point = origin + dir * t - normal * r;
            return true;
        }

        // First entry of the ray o + d t (d unit) into the circle of radius R about the origin;
        // false when the ray starts inside it, misses it, or only touches it while leaving.
        private static bool RayCircle(Vector2 o, Vector2 d, float R, out float t)
        {
            t = 0f;
            float c = Dot(o, o) - R * R;
            float b = Dot(o, d);
            if (c < 0f || b >= 0f)
                return false;
            float disc = b * b - c;
            if (disc < 0f)
                return false;
            t = Math.Max(-b - MathF.Sqrt(disc), 0f);
            return true;
        }

        private static bool Slab(float o, float d, float extent, int index, ref float tMin, ref float tMax, ref int axis)
        {
            if (Math.Abs(d) < 1e-9f)
                return Math.Abs(o) < extent;
            float t1 = (-extent - o) / d;
            float t2 = (extent - o) / d;
            if (t1 > t2)
            {
                float swap = t1;
                t1 = t2;
                t2 = swap;
            }
            if (t1 > tMin)
            {
                tMin = t1;
                axis = index;
            }
            tMax = Math.Min(tMax, t2);
            return true;
        }

        private static float Clamp(float v, float half)
        {
            return Math.Max(-half, Math.Min(half, v));
        }

        private static float Dot(Vector2 a, Vector2 b)
        {
            return a.x * b.x + a.y * b.y;
        }

        private static Vector2 Unit(Vector2 v, Vector2 fallback)
        {
            float length = MathF.Sqrt(Dot(v, v));
            return length > 1e-9f ? v / length : fallback;
        }
    }
}
