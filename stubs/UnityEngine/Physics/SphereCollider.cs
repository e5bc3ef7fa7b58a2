// Stand-in for Unity's UnityEngine.SphereCollider (headless engine stand-in; members the game uses).
using System;

namespace UnityEngine
{
    public class SphereCollider : Collider
    {
        [SerializeField] private float m_Radius = 0.5f;

        public float radius
        {
            get { return m_Radius; }
            set { m_Radius = value; }
        }

        // A circle at the object's position, its radius scaled by the largest lossyScale component.
        internal override PhysicsShape WorldShape()
        {
            Vector3 s = transform.lossyScale;
            float scale = Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z)));
            return PhysicsShape.Circle(transform.position, Math.Abs(m_Radius) * scale);
        }
    }
}
