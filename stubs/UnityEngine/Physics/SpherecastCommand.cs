// Stand-in for Unity's UnityEngine.SpherecastCommand (headless engine stand-in; members the game uses; a batch runs at once).
using System;
using Unity.Collections;
using Unity.Jobs;

namespace UnityEngine
{
    public struct SpherecastCommand
    {
        private Vector3 m_From;
        private float m_Radius;
        private Vector3 m_Direction;
        private float m_Distance;
        private int m_LayerMask;

        public SpherecastCommand(Vector3 origin, float radius, Vector3 direction, float distance, int layerMask)
        {
            m_From = origin;
            m_Radius = radius;
            m_Direction = direction;
            m_Distance = distance;
            m_LayerMask = layerMask;
        }

        // Casts every command now against the scene as it stands; a miss leaves a hit with no collider.
        public static JobHandle ScheduleBatch(NativeArray<SpherecastCommand> commands, NativeArray<RaycastHit> results, int minCommandsPerJob, JobHandle dependsOn = default(JobHandle))
        {
            if (results.Length < commands.Length)
                throw new ArgumentException("The results array must hold one hit per command.", nameof(results));
            dependsOn.Complete();
            var shapes = Physics.SceneShapes();
            for (int i = 0; i < commands.Length; i++)
            {
                SpherecastCommand c = commands[i];
                Physics.SphereCast(shapes, c.m_From, c.m_Radius, c.m_Direction, out RaycastHit hit, c.m_Distance, c.m_LayerMask, QueryTriggerInteraction.UseGlobal);
                results[i] = hit;
            }
            return default(JobHandle);
        }
    }
}
