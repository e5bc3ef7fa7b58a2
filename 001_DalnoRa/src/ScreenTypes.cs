/*
 * Four screen kinds; None, at 0, is the default.
 */
using UnityEngine;

public enum ScreenTypes
{
    None,
    MainMenu,
    Game,
    Settings,
}
