/*
 * Three hand placements; None, at 0, is the default value.
 */
using UnityEngine;

public enum HandPosition
{
    None,
    Slider,
    Scene
}
