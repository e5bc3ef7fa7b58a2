using UnityEngine;

namespace DalnoRa.Core
{
    public class SetFps : MonoBehaviour
    {


        /// <summary>
        /// Applied once in Start, so changing it later has no effect until the object starts again.
        /// </summary>
        public int fps = 60;
        // Start is called before the first frame update
        void Start()
        {
            Application.targetFrameRate = fps;
        }


    }
}
