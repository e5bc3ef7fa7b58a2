// The editor's persistent onClick call of a button in a prefab (see EditorCalls.cs): Unity copies it with
// the prefab; here the component adds the call to each copy's AnimatedButton when it wakes.
using DalnoRa.Core;
using UnityEngine;

namespace DalnoRa.Host
{
    /// A button whose click calls the public method of that name on target (a component of the same
    /// prefab, so the copy's own).
    public class ClickCall : MonoBehaviour
    {
        public MonoBehaviour target;
        public string method;

        void Awake()
        {
            GetComponent<AnimatedButton>().onClick.AddListener(() => target.GetType().GetMethod(method).Invoke(target, null));
        }
    }
}
