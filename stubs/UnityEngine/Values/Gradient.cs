// Stand-in for Unity's UnityEngine.Gradient (headless engine stand-in; the game only holds it in a field and hands it to a LineRenderer).
using System;

namespace UnityEngine
{
    [Serializable]
    public class Gradient
    {
    }
}
