// Stand-in for Unity's UnityEngine.RaycastHit (headless engine stand-in; members the game uses).
namespace UnityEngine
{
    public struct RaycastHit
    {
        private Collider m_Collider;
        private float m_Distance;
        private Vector3 m_Normal;
        private Vector3 m_Point;

        internal RaycastHit(Collider collider, float distance, Vector3 normal, Vector3 point)
        {
            m_Collider = collider;
            m_Distance = distance;
            m_Normal = normal;
            m_Point = point;
        }

        public Collider collider { get { return m_Collider; } }
        /// <summary>
        /// These are read-only here; in Unity, distance, normal and point also have setters.
        /// </summary>
        public float distance { get { return m_Distance; } }
        public Vector3 normal { get { return m_Normal; } }
        public Vector3 point { get { return m_Point; } }
    }
}
