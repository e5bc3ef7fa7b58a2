// Stand-in for Unity's UnityEngine.Collider2D (headless engine stand-in; the game names it only as a parameter type).
using System;

namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
    }
}
