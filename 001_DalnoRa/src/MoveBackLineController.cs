using DG.Tweening;
using UnityEngine;

/// <summary>
/// The line that sweeps down over the board when a move is taken back.
/// </summary>
public class MoveBackLineController : MonoBehaviour
{
    public void AnimateEffect(Vector3 startPosition, Vector3 endPosition, float time)
    {
        transform.position = startPosition;
        transform.DOMove(endPosition, time);
    }
}
