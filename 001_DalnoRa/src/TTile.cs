/*
 * T-shaped obstacle tile with the same sprite scaling and under-tile pulse as the plus tile, but
 * with eight border positions, indices 0 to 7, around its outline. AnimateScale relies on the
 * sizeBase, sizeStart and sizeEnd values that SetupScale sets, so SetupScale has to run first.
 */
using DG.Tweening;
using UnityEngine;

public class TTile : BaseObstacleTile
{
    private Vector2 sizeBase;
    private Sequence sequence;
    private Vector2 currentSize;
    private Vector2 sizeStart;
    private Vector2 sizeEnd;

    protected override void SetupScale(Vector3 scaleVector)
    {
        tileSpriteRenderer.size *= scaleVector;
        if (underTile != null)
        {
            underTile.size *= scaleVector;
            sizeBase = underTile.size;
            currentSize = sizeBase;
        }

        sizeStart = new Vector2(underTileScaleMin, underTileScaleMin);
        // Without an underTile, sizeBase stays zero and these values go unused, because
        // AnimateScale then does nothing.
        sizeEnd = new Vector2(1 + (underTileScaleMax - 1) / sizeBase.x, 1 + (underTileScaleMax - 1) / sizeBase.y);
    }

    protected override void AnimateScale()
    {
        if (underTile != null)
        {
            sequence?.Kill();
            sequence = DOTween.Sequence();

            // Grows to the peak in 0.1 seconds, then the next step shrinks to sizeBase ×
            // underTileScaleMin, so the pulse ends at that minimum and returns to sizeBase only if
            // the minimum is 1.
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

        // Points run clockwise from the top left; for example width 4 and height 6 put index 0 at
        // (−1, 3), 1 at (0, 2), 2 at (1, 1), 3 at (2, 0), 6 at (−1, −3) and 7 at (−2, 0).
        for (int i = 0; i < border.Count; i++)
        {
            if (i == 0)
                border[i].transform.localPosition = new Vector3((-width) / 4 ,height / 2, 0);
            else if (i == 1)
                border[i].transform.localPosition = new Vector3(0, height / 3, 0);
            else if (i == 2)
                border[i].transform.localPosition = new Vector3(width / 4, height / 6, 0);
            else if (i == 3)
                border[i].transform.localPosition = new Vector3(width / 2, 0, 0);
            else if (i == 4)
                border[i].transform.localPosition = new Vector3(width/4, (-height) / 6, 0);
            else if (i == 5)
                border[i].transform.localPosition = new Vector3(0, (-height) / 3, 0);
            else if (i == 6)
                border[i].transform.localPosition = new Vector3((-width)/4, (-height) / 2, 0);
            else if (i == 7)
                border[i].transform.localPosition = new Vector3((-width) / 2, 0, 0);
        }
    }
}
