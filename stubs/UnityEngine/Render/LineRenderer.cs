// Stand-in for Unity's UnityEngine.LineRenderer (headless engine stand-in; members the game uses; nothing is drawn).
using System;

namespace UnityEngine
{
    public sealed class LineRenderer : Component
    {
        [SerializeField]
        Vector3[] m_Positions = { new Vector3(0f, 0f, 0f), new Vector3(0f, 0f, 1f) };

        [SerializeField]
        float m_WidthMultiplier = 1f;

        [SerializeField]
        Gradient m_ColorGradient;

        [SerializeField]
        Color m_StartColor = Color.white;

        [SerializeField]
        Color m_EndColor = Color.white;

        // Sets the first points, as many as the line has; the line keeps its count.
        public void SetPositions(Vector3[] positions)
        {
            Array.Copy(positions, m_Positions, Math.Min(positions.Length, m_Positions.Length));
        }

        public float widthMultiplier
        {
            get { return m_WidthMultiplier; }
            set { m_WidthMultiplier = value; }
        }

        public Gradient colorGradient
        {
            get { return m_ColorGradient; }
            set { m_ColorGradient = value; }
        }

        public Color startColor
        {
            get { return m_StartColor; }
            set { m_StartColor = value; }
        }

        public Color endColor
        {
            get { return m_EndColor; }
            set { m_EndColor = value; }
        }
    }
}
