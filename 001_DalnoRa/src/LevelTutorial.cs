/*
 * Serializable tutorial settings for one level: switches for hand, red point, trajectory and
 * accuracy check, position data for hand and red point, dialog entries and extra Vector2 points.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public struct LevelTutorial
{
    [SerializeField] public bool hand;
    [SerializeField] public HandPosition handPosition;
    [SerializeField] public bool redPoint;
    [SerializeField] public RedPointPosition redPointPosition;
    [Header("Диалог")]
    [SerializeField] public List<TextBox> textBox;
    [SerializeField] public bool trajectory;
    [Tooltip("Серединные точки")]
    [SerializeField] public List<Vector2> addPoint;
    [Tooltip("Проверить меткость")]
    [SerializeField] public bool checkAccuracy;
}
