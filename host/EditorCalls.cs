// The editor's persistent listeners: the UI callbacks that the inspector wires to a prefab's sliders and
// buttons. Unity copies them with the prefab; here a component on the control adds the call to each copy
// when it wakes (a listener added to the prefab itself is not copied).
using DalnoRa.Core;
using UnityEngine;
using UnityEngine.UI;

namespace DalnoRa.Host
{
    /// A slider whose change of value calls the public method of that name on target (a component of the
    /// same prefab, so the copy's own).
    public class SliderCall : MonoBehaviour
    {
        public MonoBehaviour target;
        public string method;

        void Awake()
        {
            GetComponent<Slider>().onValueChanged.AddListener(value => target.GetType().GetMethod(method).Invoke(target, null));
        }
    }

    /// A button of the language popup: its click calls LangManager.changeLanguage with its language.
    public class LanguageButton : MonoBehaviour
    {
        public string language;

        void Awake()
        {
            GetComponent<AnimatedButton>().onClick.AddListener(() => LangManager.Instance.changeLanguage(language));
        }
    }
}
