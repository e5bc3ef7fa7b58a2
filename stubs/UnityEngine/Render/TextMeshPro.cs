// Stand-in for TextMesh Pro's TMPro.TextMeshPro, world-space text (headless engine stand-in; members the game uses).
using System;
using UnityEngine;
using UnityEngine.UI;

namespace TMPro
{
    public class TextMeshPro : Graphic
    {
        [SerializeField]
        string m_text = "";

        public string text
        {
            get { return m_text; }
            set { m_text = value ?? ""; }
        }
    }
}
