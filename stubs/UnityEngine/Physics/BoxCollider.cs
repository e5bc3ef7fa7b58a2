// Stand-in for Unity's UnityEngine.BoxCollider (headless engine stand-in; members the game uses).
namespace UnityEngine
{
    public class BoxCollider : Collider
    {
        [SerializeField] private Vector3 m_Center = Vector3.zero;
        [SerializeField] private Vector3 m_Size = Vector3.one;

        public Vector3 center
        {
            get { return m_Center; }
            set { m_Center = value; }
        }

        public Vector3 size
        {
            get { return m_Size; }
            set { m_Size = value; }
        }

        // A box turned about z by the transform's rotation, its half sizes scaled by lossyScale.
        internal override PhysicsShape WorldShape()
        {
            Transform t = transform;
            Vector3 scale = t.lossyScale;
            Quaternion rotation = t.rotation;
            Vector3 axisX = rotation * Vector3.right;
            Vector3 axisY = rotation * Vector3.up;
            return PhysicsShape.Box(
                t.TransformPoint(m_Center),
                new Vector2(axisX.x, axisX.y),
                new Vector2(axisY.x, axisY.y),
                Mathf.Abs(m_Size.x * scale.x) * 0.5f,
                Mathf.Abs(m_Size.y * scale.y) * 0.5f);
        }
    }
}
