using UnityEngine;

/// <summary>
/// The splash scene keeps a reference to this component; it has no behaviour of its own.
/// </summary>
public class Screenshot : MonoBehaviour
{
}
