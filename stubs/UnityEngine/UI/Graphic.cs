// Stand-in for Unity's UnityEngine.UI.Graphic (headless engine stand-in; members the game uses; nothing is drawn).
using System;

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        [SerializeField]
        Color m_Color = Color.white;

        public virtual Color color
        {
            get { return m_Color; }
            set { m_Color = value; }
        }
    }
}
