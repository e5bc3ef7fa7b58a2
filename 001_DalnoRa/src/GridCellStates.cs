/*
 * Two cell states; None, at 0, is the default value.
 */
using UnityEngine;

public enum GridCellStates
{
    None,
    Danger,
}
