// Stand-in for Unity's UnityEngine.Collider (headless engine stand-in; members the game uses).
namespace UnityEngine
{
    public abstract class Collider : Component
    {
        [SerializeField] private bool m_Enabled = true;
        [SerializeField] private bool m_IsTrigger;

        public bool enabled
        {
            get { return m_Enabled; }
            set { m_Enabled = value; }
        }

        public bool isTrigger
        {
            get { return m_IsTrigger; }
            set { m_IsTrigger = value; }
        }

        // The collider's shape in the x/y plane, in world space, as the sweep tests it.
        internal abstract PhysicsShape WorldShape();
    }
}
