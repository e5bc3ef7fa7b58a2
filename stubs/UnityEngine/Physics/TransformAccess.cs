// Stand-in for Unity's UnityEngine.Jobs.TransformAccess (headless engine stand-in; members the game uses; reads and writes the real Transform).
namespace UnityEngine.Jobs
{
    public struct TransformAccess
    {
        private readonly Transform m_Transform;

        internal TransformAccess(Transform transform)
        {
            m_Transform = transform;
        }

        public Vector3 localPosition
        {
            get { return m_Transform.localPosition; }
            set { m_Transform.localPosition = value; }
        }
    }
}
