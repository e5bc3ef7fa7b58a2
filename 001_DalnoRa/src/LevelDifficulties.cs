/*
 * Difficulty tiers first to third; None, at 0, is the default.
 */
using UnityEngine;

public enum LevelDifficulties
{
    None,
    first,
    second,
    third
}
