using UnityEngine;
using UnityEngine.Events;

namespace DalnoRa.Core
{
    /// <summary>
    /// The base class of every popup. A popup is opened by its parent scene and, once closed, is
    /// handed back to the popup manager to be reused.
    /// </summary>
    public class Popup : MonoBehaviour
    {
        [HideInInspector] public BaseScene parentScene;

        /// <summary>
        /// Runs once after the popup has closed; the listeners are removed after each close.
        /// </summary>
        public UnityEvent onClose = new UnityEvent();

        protected virtual void Awake()
        {
        }

        public virtual void Start()
        {
        }

        protected virtual void OnEnable()
        {
        }

        protected virtual void OnDisable()
        {
        }

        public void Close()
        {
            Close(false);
        }

        /// <summary>
        /// Closes the popup; the button sound is played when asked for.
        /// </summary>
        public void Close(bool playSound)
        {
            if (playSound)
            {
                SoundManager.instance.PlaySound("Button", false);
            }
            if (parentScene != null)
            {
                parentScene.ClosePopup();
            }
            PopupManager.Instance.Popup(gameObject);
            onClose.Invoke();
            onClose.RemoveAllListeners();
        }
    }
}
