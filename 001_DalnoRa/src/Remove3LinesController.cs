/*
 * Stretches the sprite across the grid's width, then grows the object vertically from zero to full
 * height over 0.2 s. For example, bounds at x = -3 and x = 3 give a width of 6.
 */
using DG.Tweening;
using UnityEngine;

public class Remove3LinesController : MonoBehaviour
{
    [SerializeField] private SpriteRenderer sprite;
    // Start is called before the first frame update
    void Start()
    {
        GridBounds gridBounds = GridController.GridBounds;
        sprite.size = new Vector2(-gridBounds.leftBound.x+gridBounds.rightBound.x, sprite.size.y);
        transform.localScale = new Vector2(transform.localScale.x, 0f);
        transform.DOScaleY(1f,0.2f);
    }
}
