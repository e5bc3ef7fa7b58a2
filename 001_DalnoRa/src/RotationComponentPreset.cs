using UnityEngine;

/// <summary>
/// The rotation settings an obstacle type may carry.
/// </summary>
public class RotationComponentPreset : ScriptableObject
{
}
