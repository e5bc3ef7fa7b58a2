/*
 * Four editor modes; None, at 0, is the default for fields.
 */
using UnityEngine;

public enum LevelEditorState
{
    None,
    Creating,
    Deleting,
    Changing
}
