/*
 * Pairs a level number with its LevelTutorial settings.
 */
using UnityEngine;

[System.Serializable]
public struct LevelsTutorial
{
    [Header("Настройки одного уровня")]
    [SerializeField] public int Level;
    [SerializeField] public LevelTutorial Data;    
}
