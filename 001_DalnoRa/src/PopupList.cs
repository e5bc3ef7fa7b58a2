using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The popup prefabs that the popup manager can open, found by their names.
/// </summary>
[CreateAssetMenu(fileName = "PopupList", menuName = "PopupList")]
public class PopupList : ScriptableObject
{
    public List<GameObject> Popups;
}
