/*
 * Three turn options, valued 0 to 2, with PaidOnly as the default.
 */
using UnityEngine;

public enum TurnType
{
    PaidOnly,
    Both,
    advertising
}
