/*
 * Serializable wrapper around one list of MovesOnLevelComplexity move counts.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public struct LevelComplexity
{
    [Tooltip("Список по уровню опыта игрока, от Профи до Новичка")]
    [SerializeField] public List<MovesOnLevelComplexity> userStatus;
}
