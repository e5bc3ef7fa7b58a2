using Unity.Mathematics;
using UnityEngine;

/// <summary>
/// A ball's place and heading, which PhysicsBalls reads and writes each step.
/// </summary>
public class BallData : MonoBehaviour
{
    public Data data;

    [System.Serializable]
    public struct Data
    {
        public float3 Transform;
        public float3 Direction;
    }
}
