using DalnoRa.Core;
using UnityEngine;

namespace DalnoRa.Game.Common
{
    /// <summary>
    /// Asks the player once for consent to the data use (GDPR). Until it is accepted the window
    /// stays over the game and the home screen's visit is not reported.
    /// </summary>
    public class GDRP : MonoBehaviour
    {
        public static GDRP instance;

        [SerializeField] private GameObject window;
        [SerializeField] private AnimatedButton acceptButton;

        private void Awake()
        {
            if (instance == null)
            {
                instance = this;
                DontDestroyOnLoad(gameObject);
            }
            else if (instance != this)
            {
                Destroy(gameObject);
            }
            acceptButton.onClick.AddListener(OnAcceptButtonPressed);
        }

        private void Start()
        {
            window.SetActive(!Variables.GDRPToAccept);
        }

        public void OnAcceptButtonPressed()
        {
            Variables.GDRPToAccept = true;
            window.SetActive(false);
        }
    }
}
