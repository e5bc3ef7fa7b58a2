/*
 * Four rotations; Base, at 0, is the default, followed by Left90, Right90 and Bottom180.
 */
using UnityEngine;

public enum RotationTypes
{
    Base,
    Left90,
    Right90,
    Bottom180
}
