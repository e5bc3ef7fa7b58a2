using UnityEngine;

/// <summary>
/// A popup of the GUI; GUIManager looks popups up by their type.
/// </summary>
public class BaseGUIPopup : BaseGUIControl
{
    [SerializeField] private PopupTypes popupType;

    public PopupTypes PopupType => popupType;
}
