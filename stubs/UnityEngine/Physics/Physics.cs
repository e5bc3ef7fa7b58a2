// Stand-in for Unity's UnityEngine.Physics (headless engine stand-in; members the game uses; the game is 2D, so sweeps run in the x/y plane).
using System;
using System.Collections.Generic;
using UnityEngine.Headless;

namespace UnityEngine
{
    public static class Physics
    {
        public static bool SphereCast(Vector3 origin, float radius, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask, QueryTriggerInteraction queryTriggerInteraction)
        {
            return SphereCast(SceneShapes(), origin, radius, direction, out hitInfo, maxDistance, layerMask, queryTriggerInteraction);
        }

        // Every enabled collider on an active object of the live scene, with its world shape.
        internal static List<PhysicsShape> SceneShapes()
        {
            var shapes = new List<PhysicsShape>();
            foreach (GameObject go in Engine.LiveObjects())
            {
                if (!go.activeInHierarchy)
                    continue;
                foreach (Collider collider in go.GetComponents<Collider>())
                {
                    if (!collider.enabled)
                        continue;
                    PhysicsShape shape = collider.WorldShape();
                    shape.Owner = collider;
                    shapes.Add(shape);
                }
            }
            return shapes;
        }

        // The nearest hit among the shapes whose layer is in the mask; triggers are skipped only
        // for Ignore (UseGlobal hits them, as Unity's default queriesHitTriggers does). The z of
        // origin and direction is ignored: the sweep runs in the x/y plane at the origin's z.
        internal static bool SphereCast(List<PhysicsShape> shapes, Vector3 origin, float radius, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask, QueryTriggerInteraction queryTriggerInteraction)
        {
            hitInfo = default(RaycastHit);
            float length = MathF.Sqrt(direction.x * direction.x + direction.y * direction.y);
            if (length < 1e-9f || maxDistance < 0f || float.IsNaN(length))
                return false;
            Vector2 from = new Vector2(origin.x, origin.y);
            Vector2 dir = new Vector2(direction.x / length, direction.y / length);
            bool found = false;
            float best = float.PositiveInfinity;
            foreach (PhysicsShape shape in shapes)
            {
                Collider collider = shape.Owner;
                if (((1 << collider.gameObject.layer) & layerMask) == 0)
                    continue;
                if (collider.isTrigger && queryTriggerInteraction == QueryTriggerInteraction.Ignore)
                    continue;
                if (!shape.Sweep(from, dir, radius, maxDistance, out float distance, out Vector2 normal, out Vector2 point))
                    continue;
                if (distance < best)
                {
                    best = distance;
                    found = true;
                    hitInfo = new RaycastHit(collider, distance, new Vector3(normal.x, normal.y, 0f), new Vector3(point.x, point.y, origin.z));
                }
            }
            return found;
        }
    }
}
