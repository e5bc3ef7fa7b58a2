/*
 * Plus-shaped obstacle tile. SetupScale multiplies both sprite sizes by the scale and stores the
 * under-tile base size and relative pulse bounds; AnimateScale tweens a shared currentSize up to a
 * peak and back to a minimum, copying it into the under-tile on each update. Border scales pieces
 * through the base class, then places indices 0 to 11 around the cross.
 */
using DG.Tweening;
using UnityEngine;

public class PlusTile : BaseObstacleTile
{
    private Vector2 sizeBase;
    private Sequence sequence;
    private Vector2 currentSize;
    private Vector2 sizeStart;
    private Vector2 sizeEnd;

    protected override void SetupScale(Vector3 scaleVector)
    {
        // SpriteRenderer.size is a Vector2, so the Vector3 is converted and only x and y are
        // scaled.
        tileSpriteRenderer.size *= scaleVector;
        if (underTile != null)
        {
            underTile.size *= scaleVector;
            sizeBase = underTile.size;
            currentSize = sizeBase;
        }

        sizeStart = new Vector2(underTileScaleMin, underTileScaleMin);
        // A relative factor, so the peak adds underTileScaleMax minus 1 absolute units; for
        // example base 2 and max 1.5 give 1 + 0.5 / 2 = 1.25, a peak of 2 × 1.25 = 2.5.
        sizeEnd = new Vector2(1 + (underTileScaleMax - 1) / sizeBase.x, 1 + (underTileScaleMax - 1) / sizeBase.y);
    }

    protected override void AnimateScale()
    {
        if (underTile != null)
        {
            // Killing the previous sequence stops overlapping pulses from fighting over
            // currentSize.
            sequence?.Kill();
            sequence = DOTween.Sequence();

            sequence.Append(
                DOTween.To(
                    () => currentSize,
                    x => currentSize = x,
                    sizeBase * sizeEnd,
                    0.1f).SetEase(Ease.OutCubic)
            );

            sequence.Append(
                DOTween.To(
                    () => currentSize,
                    x => currentSize = x,
                    sizeBase * sizeStart,
                    0.1f).SetEase(Ease.OutCubic)
            );
            // The tweens change only currentSize; this callback pushes it to the renderer and
            // skips the write once the under-tile is gone.
            sequence.onUpdate = () =>
            {
                if (underTile != null)
                {
                    underTile.size = currentSize;
                }
            };
        }
    }

    public override void Border(BaseObstacleStructure structure, float scale)
    {
        BorderScale(scale);
        BorderTransform();
    }

    private void BorderTransform()
    {
        float height = tileSpriteRenderer.size.y;
        float width = tileSpriteRenderer.size.x;

        // Points run clockwise from the top: index 0 at top centre, 3 at right, 6 at bottom, 9 at
        // left, with inner corners at thirds and sixths; for example width 6 and height 6 put
        // index 1 at (1, 2).
        for (int i = 0; i < border.Count; i++)
        {
            if (i == 0 || i == 6)
            {
                if (i == 0)
                    border[i].transform.localPosition = new Vector3(0, height / 2, 0);
                else
                    border[i].transform.localPosition = new Vector3(0, -height / 2, 0);

            }
            else if (i == 3 || i == 9)
            {
                if (i == 3)
                    border[i].transform.localPosition = new Vector3(width / 2, 0, 0);
                else
                    border[i].transform.localPosition = new Vector3(-width / 2, 0, 0);
            }
            else if (i == 1 || i == 11)
            {
                if (i == 1)
                    border[i].transform.localPosition = new Vector3(width / 6, height / 3, 0);
                else
                    border[i].transform.localPosition = new Vector3(-width / 6, height / 3, 0);
            }
            else if (i == 5 || i == 7)
            {
                if (i == 5)
                    border[i].transform.localPosition = new Vector3(width / 6, -height / 3, 0);
                else
                    border[i].transform.localPosition = new Vector3(-width / 6, -height / 3, 0);
            }
            else if (i == 2 || i == 4)
            {
                if (i == 2)
                    border[i].transform.localPosition = new Vector3(width / 3, height / 6, 0);
                else
                    border[i].transform.localPosition = new Vector3(width / 3, -height / 6, 0);
            }
            else if (i == 8 || i == 10)
            {
                // Here index 10 is tested first, placing it above 8 to keep the clockwise order.
                if (i == 10)
                    border[i].transform.localPosition = new Vector3(-width / 3, height / 6, 0);
                else
                    border[i].transform.localPosition = new Vector3(-width / 3, -height / 6, 0);
            }
        }
    }
}
