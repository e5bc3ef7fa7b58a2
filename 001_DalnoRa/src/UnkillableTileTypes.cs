/*
 * Two unkillable tile shapes: Quad at 0 and Triangle at 1.
 */
using UnityEngine;

public enum UnkillableTileTypes
{
    Quad,
    Triangle,
}
