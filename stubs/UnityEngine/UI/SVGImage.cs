// Stand-in for the Vector Graphics package's SVGImage, a UI graphic showing a vector sprite (headless; nothing is drawn).
using System;

namespace UnityEngine.UI
{
    public class SVGImage : Graphic
    {
        [SerializeField]
        Sprite m_Sprite;

        public Sprite sprite
        {
            get { return m_Sprite; }
            set { m_Sprite = value; }
        }
    }
}
