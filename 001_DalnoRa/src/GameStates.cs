/*
 * Five game states; None, at 0, is the default field value.
 */
using UnityEngine;

public enum GameStates
{
    None,
    Menu,
    Started,
    Pause,
    GameOver,
}
