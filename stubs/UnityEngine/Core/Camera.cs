// Stand-in for Unity's UnityEngine.Camera (headless engine stand-in: an orthographic camera over Screen).
using System.Linq;

namespace UnityEngine
{
    public sealed class Camera : Behaviour
    {
        public float orthographicSize { get; set; } = 5f;

        public static Camera main
        {
            get
            {
                Camera[] all = FindObjectsOfType<Camera>();
                // Falls back to any camera when none is tagged MainCamera, where Unity gives null.
                return all.FirstOrDefault(c => c.CompareTag("MainCamera")) ?? all.FirstOrDefault();
            }
        }

        float UnitsPerPixel
        {
            get { return 2f * orthographicSize / Screen.height; }
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 local = position - transform.position;
            return new Vector3(local.x / UnitsPerPixel + Screen.width / 2f, local.y / UnitsPerPixel + Screen.height / 2f, local.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            Vector3 p = transform.position;
            return new Vector3((position.x - Screen.width / 2f) * UnitsPerPixel + p.x, (position.y - Screen.height / 2f) * UnitsPerPixel + p.y, position.z + p.z);
        }
    }
}
