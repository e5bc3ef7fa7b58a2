/*
 * Four round states; None, at 0, is the default value.
 */
using UnityEngine;

public enum RoundStates
{
    None,
    Start,
    End,
    moveBack
}
