/*
 * Serializable red-point placement: grid cell x and y, a cell side, and two fractional offsets.
 */
using System;
using UnityEngine;

[System.Serializable]
public struct RedPointPosition
{

    [Header("Настройки позиции красной точки")]
    [SerializeField]
    [Tooltip("Кординаты ячейки для плитки")]
    public int x;
    [SerializeField]
    [Tooltip("Кординаты ячейки для плитки")]
    public int y;
    [SerializeField]
    [Tooltip("Сторона ячейки")]
    public Direction direction;
    /// <summary>
    /// Range limits only drive Inspector sliders; values assigned from code are not clamped.
    /// </summary>
    [SerializeField]
    [Tooltip("Сдвиг в сторону direction от центра")]
    [Range(0, 1)]
    public float shiftDirection;
    [SerializeField]
    [Tooltip("Сдвиг в сторону относительно предыдущего сдвига относительно середины")]
    [Range(-1, 1)]
    public float shift;
}
