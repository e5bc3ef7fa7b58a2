using UnityEngine;
using DG.Tweening;

namespace DalnoRa.Game.Common
{
    /// <summary>
    /// This class represents the splash scene at the beginning of the game. It takes
    /// care of instantiating the required managers for the game.
    /// </summary>
    public class Loader : MonoBehaviour
    {
        [SerializeField] private PopupManager popupManager;
        [SerializeField] private PuzzleMatchManager gameManager;
        [SerializeField] private WhenOpenPopup whenOpenPopup;
        [SerializeField] private Initialization initialization;
        
        [SerializeField] private GDRP gdrp;
        
        [SerializeField] private Screenshot screen;
        
        
        
        /// <summary>
        /// Each manager is created only when no instance exists yet, so coming back to this scene
        /// does not make duplicates.
        /// </summary>
        private void Awake()
        {
            // The prefabs are expected to register their static instance when they are
            // instantiated.
            if (PopupManager.Instance == null)
            {
                Instantiate(popupManager);
            }
            if (PuzzleMatchManager.instance == null)
            {
                Instantiate(gameManager);
            }
            if (Initialization.instance == null)
            {
                Instantiate(initialization);
            }
            if (GDRP.instance == null)
            {
                Instantiate(gdrp);
            }
            if (WhenOpenPopup.instance == null)
            {
                Instantiate(whenOpenPopup);
            }
        }
    }
}
