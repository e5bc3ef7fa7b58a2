using DalnoRa.Core;
using UnityEngine;
using UnityEngine.UI;

namespace DalnoRa.Game.UI
{
    /// <summary>
    /// Holds a button reference and has no behaviour.
    /// </summary>
    public class ExitExitButton : MonoBehaviour
    {
        [SerializeField] private GameObject button;

        // Start is called before the first frame update
        void Start()
        {
        }
    }
}
