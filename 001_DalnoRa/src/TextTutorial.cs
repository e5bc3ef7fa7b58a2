/*
 * Tutorial text keys; None, at 0, is the default value.
 */
using UnityEngine;

public enum TextTutorial
{
    None,
    L1n1,
    L1n2,
    L2n1,
    L3n1,
    L6n1,
    L6c1n1,
    L10n1,
}
