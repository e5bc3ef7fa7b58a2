/*
 * Declares a popup with no behaviour beyond what Popup provides.
 */
using DalnoRa.Core;
using UnityEngine;
using UnityEngine.UI;

namespace DalnoRa.Game.Popups
{
    public class LoadingPopup : Popup
    {
    }
}
