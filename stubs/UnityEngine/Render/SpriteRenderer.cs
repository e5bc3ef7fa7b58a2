// Stand-in for Unity's UnityEngine.SpriteRenderer (headless engine stand-in; members the game uses; nothing is drawn).
using System;

namespace UnityEngine
{
    public sealed class SpriteRenderer : Component
    {
        [SerializeField]
        Sprite m_Sprite;

        [SerializeField]
        Color m_Color = Color.white;

        [SerializeField]
        Vector2 m_Size = new Vector2(1f, 1f);

        public Sprite sprite
        {
            get { return m_Sprite; }
            set { m_Sprite = value; }
        }

        public Color color
        {
            get { return m_Color; }
            set { m_Color = value; }
        }

        public Vector2 size
        {
            get { return m_Size; }
            set { m_Size = value; }
        }

        // World box around the sprite's rectangle (size, centred on the object) as the transform places it.
        public Bounds bounds
        {
            get
            {
                // Takes the box from size whatever the sprite, unlike Unity, whose simple draw
                // mode takes it from the sprite itself.
                float hx = m_Size.x * 0.5f, hy = m_Size.y * 0.5f;
                Vector3 min = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue);
                Vector3 max = new Vector3(float.MinValue, float.MinValue, float.MinValue);
                foreach (Vector3 corner in new[] { new Vector3(-hx, -hy, 0f), new Vector3(hx, -hy, 0f), new Vector3(-hx, hy, 0f), new Vector3(hx, hy, 0f) })
                {
                    Vector3 p = transform.TransformPoint(corner);
                    min = new Vector3(Math.Min(min.x, p.x), Math.Min(min.y, p.y), Math.Min(min.z, p.z));
                    max = new Vector3(Math.Max(max.x, p.x), Math.Max(max.y, p.y), Math.Max(max.z, p.z));
                }
                return new Bounds((min + max) * 0.5f, max - min);
            }
        }
    }
}
