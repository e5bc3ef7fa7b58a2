/*
 * Its only member is None, which is also the default value.
 */
using UnityEngine;

public enum PopupTypes
{
    None,
}
