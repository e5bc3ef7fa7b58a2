using UnityEngine;

/// <summary>
/// The tutorial's mark on the board where the player should shoot.
/// </summary>
public class RedPoint : MonoBehaviour
{
    public void Init()
    {
        gameObject.SetActive(true);
    }
}
