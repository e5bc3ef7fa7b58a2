// Stand-in for Unity's UnityEngine.UI.Image (headless engine stand-in; members the game uses; nothing is drawn).
using System;

namespace UnityEngine.UI
{
    public class Image : Graphic
    {
        [SerializeField]
        Sprite m_Sprite;

        Sprite m_OverrideSprite;

        public Sprite sprite
        {
            get { return m_Sprite; }
            set { m_Sprite = value; }
        }

        public Sprite overrideSprite
        {
            get { return m_OverrideSprite != null ? m_OverrideSprite : m_Sprite; }
            set { m_OverrideSprite = value; }
        }

        public void SetNativeSize()
        {
            // Blank placeholder sprites carry no pixel size, so the rect keeps the size it has.
        }
    }
}
