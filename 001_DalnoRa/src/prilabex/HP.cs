/*
 * Serializable snapshot of current and new HP plus a GridController.WhereKick value.
 */
using System;
using UnityEngine;

namespace prilabex
{
    [Serializable]
    public struct HP
    {
        public int currentHP;
        public int newHP;
        public GridController.WhereKick whereKick;
    }
}
