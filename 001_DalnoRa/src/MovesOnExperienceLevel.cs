/*
 * Serializable array of added move counts, indexed by experience level.
 */
using UnityEngine;

[System.Serializable]
public struct MovesOnExperienceLevel
{
    [Tooltip("Добавляемые ходы / С новичка до проффи")]
    [SerializeField] public int[] moves;
}
