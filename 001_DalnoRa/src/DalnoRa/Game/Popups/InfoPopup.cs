/*
 * Shows an info popup whose two buttons open the conditions and policy links stored on
 * PuzzleMatchManager, and whose close button closes it.
 */
using DalnoRa.Core;
using DalnoRa.Game.Common;
using DalnoRa.Game.Scenes;
using UnityEngine;
using UnityEngine.UI;

namespace DalnoRa.Game.Popups {

	/// <summary>
	/// This class represents the info popup.
	/// </summary>
	public class InfoPopup : Popup {

		public void OnConditionsButtonPressed() {
			OpenURL.openURL (PuzzleMatchManager.instance.conditionsURL);
		}
		public void OnPolicyButtonPressed() {
			OpenURL.openURL (PuzzleMatchManager.instance.policyURL);
		}

		public void OnCloseButtonPressed () {
			Close(true);
		}
	}

}
