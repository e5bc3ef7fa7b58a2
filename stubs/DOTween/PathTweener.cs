// Part of the DOTween stand-in: Transform.DOPath's tweener (moves along straight segments by distance).
using System;
using UnityEngine;

namespace DG.Tweening
{
    internal sealed class PathTweener : Tweener
    {
        readonly Transform transform;
        readonly Vector3[] waypoints;
        Vector3[] points;
        float[] lengths;
        float total;

        public PathTweener(Transform transform, Vector3[] waypoints, float duration) : base(duration, transform)
        {
            this.transform = transform;
            this.waypoints = (Vector3[])waypoints.Clone();
        }

        internal override void Startup()
        {
            points = new Vector3[waypoints.Length + 1];
            points[0] = transform.position;
            Array.Copy(waypoints, 0, points, 1, waypoints.Length);
            lengths = new float[points.Length];
            for (int i = 1; i < points.Length; i++)
                lengths[i] = lengths[i - 1] + Vector3.Distance(points[i - 1], points[i]);
            total = lengths[points.Length - 1];
        }

        internal override void Render(float progress)
        {
            transform.position = PointAt(progress * total);
        }

        Vector3 PointAt(float distance)
        {
            if (points.Length == 1 || total <= 0f)
                return points[points.Length - 1];
            for (int i = 1; i < points.Length; i++)
            {
                if (distance <= lengths[i] || i == points.Length - 1)
                {
                    float segment = lengths[i] - lengths[i - 1];
                    float t = segment <= 0f ? 1f : (distance - lengths[i - 1]) / segment;
                    return Vector3.LerpUnclamped(points[i - 1], points[i], t);
                }
            }
            return points[points.Length - 1];
        }
    }
}
