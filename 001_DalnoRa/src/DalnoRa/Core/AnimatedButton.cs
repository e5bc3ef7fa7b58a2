using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace DalnoRa.Core
{
    /// <summary>
    /// A button that plays a press animation on its object: a click calls onClick while it is
    /// interactable.
    /// </summary>
    public class AnimatedButton : MonoBehaviour, IPointerClickHandler
    {
        public bool interactable = true;

        public UnityEvent onClick = new UnityEvent();

        private Animator animator;

        private void Awake()
        {
            animator = GetComponent<Animator>();
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            if (!interactable)
            {
                return;
            }
            if (animator != null)
            {
                animator.Play("Pressed");
            }
            onClick.Invoke();
        }
    }
}
