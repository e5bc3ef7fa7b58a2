// Stand-in for Unity's UnityEngine.UI.Text (headless engine stand-in; members the game uses; nothing is drawn).
using System;

namespace UnityEngine.UI
{
    public class Text : Graphic
    {
        [SerializeField]
        string m_Text = "";

        [SerializeField]
        Font m_Font;

        public virtual string text
        {
            get { return m_Text; }
            set { m_Text = value ?? ""; }
        }

        public Font font
        {
            get { return m_Font; }
            set { m_Font = value; }
        }
    }
}
