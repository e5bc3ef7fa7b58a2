/*
 * Three hit sides, ordered left, middle and right as 0, 1 and 2.
 */
using UnityEngine;

public enum HitSidePositions
{
    left,
    middle,
    right,
}
