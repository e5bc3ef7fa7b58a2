/*
 * Plain struct pairing a LayerMask with a BallData value; within prilabex, this name hides
 * UnityEngine.Collision.
 */
using UnityEngine;

namespace prilabex
{
    public struct Collision
    {
        public LayerMask layerMask;
        public BallData ballData;
    }
}
