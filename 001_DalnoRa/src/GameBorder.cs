using UnityEngine;

/// <summary>
/// One border of the playing field. The balls bounce off it (PhysicsBalls reflects them); the
/// bottom one, DownGameBorder, is where they land.
/// </summary>
public class GameBorder : MonoBehaviour
{
    [SerializeField] private SpriteRenderer borderSpriteRenderer;

    private Transform borderTransform;

    public Transform BorderTransform
    {
        get
        {
            if (borderTransform == null)
            {
                borderTransform = transform;
            }
            return borderTransform;
        }
    }

    public SpriteRenderer BorderSpriteRenderer => borderSpriteRenderer;

    public bool DownGameBorder { get; set; }

    /// <summary>
    /// The bounce is PhysicsBalls' work and the landing the ball's; the border itself has nothing to do.
    /// </summary>
    public void OnCollisionHit(prilabex.Collision collision)
    {
    }
}
