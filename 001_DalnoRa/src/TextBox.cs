/*
 * Serializable wrapper holding one TextTutorial key per dialog entry.
 */
using System;
using UnityEngine;

[System.Serializable]
public struct TextBox
{
    [SerializeField] public TextTutorial text;
}
