using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace DalnoRa.Core
{
    /// <summary>
    /// This script is used to change the sprite used by a UI element. This makes it
    /// possible to use graphics for enable/disable different states without the need
    /// to pack all graphics of the UI in sprite sheets.
    /// </summary>
    public class SpriteSwapper : MonoBehaviour
    {
        [SerializeField] private Sprite enabledSprite;
        [SerializeField] private Sprite disabledSprite;
        [SerializeField] private Image image;

        /// <summary>
        /// Get the UI image.
        /// </summary>
        public void Awake()
        {
            // Awake replaces any Image assigned in the Inspector with the one on this object, so
            // the sprite only changes if this object has an Image of its own.
            image = GetComponent<Image>();
        }

        /// <summary>
        /// Switch the sprite.
        /// </summary>
        public void SwapSprite()
        {
            // Any sprite other than enabledSprite, including one set elsewhere, swaps to
            // enabledSprite.
            image.sprite = image.sprite == enabledSprite ? disabledSprite : enabledSprite;
        }

        /// <summary>
        /// Sets the sprite to the enabled or disabled version.
        /// </summary>
        public void SetEnabled(bool spriteEnabled)
        {
            image.sprite = spriteEnabled ? enabledSprite : disabledSprite;
        }
    }
}
