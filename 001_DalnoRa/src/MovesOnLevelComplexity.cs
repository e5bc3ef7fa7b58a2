/*
 * Serializable wrapper holding a single move-count integer.
 */
using UnityEngine;

[System.Serializable]
public struct MovesOnLevelComplexity
{
    [Tooltip("Количкство попыток прохождения на уровень")]
    [SerializeField] public int moves;
}
