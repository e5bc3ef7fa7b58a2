/*
 * Gives an obstacle tile a resizable under-tile that pulses when triggered, plus border pieces
 * placed at fixed fractions of the tile size. SetupScale must run before AnimateScale, because it
 * scales the sprites, records the under-tile's base size and precomputes the peak and rest
 * multipliers that the pulse tweens toward. Border applies the border scale and then places up to
 * six pieces using the tile sprite's current size.
 */
using DG.Tweening;
using TMPro;
using UnityEngine;
public class LTile : BaseObstacleTile
{
    Vector2 sizeBase;

    Sequence sequence;

    Vector2 currentSize;

    Vector2 sizeStart;
    Vector2 sizeEnd;

    protected override void SetupScale(Vector3 scaleVector)
    {
        tileSpriteRenderer.size = tileSpriteRenderer.size * scaleVector;
        if (underTile != null)
        {
            underTile.size = underTile.size * scaleVector;
            sizeBase = underTile.size;
            currentSize = sizeBase;
        }
        sizeStart = new Vector2(underTileScaleMin, underTileScaleMin);
        // The peak adds a fixed (underTileScaleMax - 1) units to each axis, whatever the size. For
        // example, with max 1.2 and a base width of 2 the multiplier is 1 + 0.2/2 = 1.1, so the
        // peak width is 2.2.
        sizeEnd = new Vector2(1 + (underTileScaleMax - 1) / sizeBase.x, 1 + (underTileScaleMax - 1) / sizeBase.y);
    }

    protected override void AnimateScale()
    {
        if (underTile != null)
        {
            // The sequence goes out to the peak, then back to underTileScaleMin of the base, 0.1 s
            // each; currentSize starts at the base size the first time.
            sequence?.Kill();
            // Killing the running sequence first stops two sequences from writing currentSize at
            // once. A retrigger therefore starts from wherever the last pulse left off.
            sequence = DOTween.Sequence();
            sequence.Append(DOTween.To(() => currentSize, x => currentSize = x, sizeBase * sizeEnd, 0.1f).SetEase(Ease.OutCubic));
            sequence.Append(DOTween.To(() => currentSize, x => currentSize = x, sizeBase * sizeStart, 0.1f).SetEase(Ease.OutCubic));
            // The tweens change only currentSize, and this callback copies it onto the renderer on
            // each step. The null check skips the write once the under-tile object is gone.
            sequence.onUpdate = () =>
            {
                if (underTile != null)
                    underTile.size = currentSize;
            };
        }
    }
    
    public override void Border(BaseObstacleStructure structure, float scale)
    {
        BorderScale(scale);
        BorderTransform();
    }
    /// <summary>
    /// Positions are set by list index, in units of the tile's width x and height y. For example,
    /// with x = 3 and y = 3, piece 0 sits at (-1, 1.5). Pieces past index 5 keep their current
    /// position, and a shorter list simply stops early.
    /// </summary>
    void BorderTransform()
    {
        float y = tileSpriteRenderer.size.y;
        float x = tileSpriteRenderer.size.x;
        for(int i = 0; i < border.Count; i++)
        {
            if (i == 0)
                border[i].transform.localPosition = new Vector3(-x / 3, y / 2, 0);
            else if (i == 1)
                border[i].transform.localPosition = new Vector3(-x / 6, y / 6, 0);
            else if (i == 2)
                border[i].transform.localPosition = new Vector3(x / 6, -y / 6, 0);
            else if (i == 3)
                border[i].transform.localPosition = new Vector3(x / 2, -y / 3, 0);
            else if (i == 4)
                border[i].transform.localPosition = new Vector3(0, -y / 2, 0);
            else if (i == 5)
                border[i].transform.localPosition = new Vector3(-x / 2, 0, 0);
        }
    }
}
