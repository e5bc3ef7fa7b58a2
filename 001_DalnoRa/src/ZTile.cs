/*
 * Z-shaped obstacle tile that takes its mirror state from a BaseFlippedStructure, sizes and pulses
 * its under tile like the other obstacle tiles, and lays out eight border pieces around its
 * outline. Border scales each piece by the grid scale, then places pieces 0 to 7 at fixed
 * fractions of the sprite's width and height.
 */
using DG.Tweening;
using UnityEngine;

public class ZTile : BaseObstacleTile
{
    #region Private Variables

    private bool isFlipped;
    private Vector2 sizeBase;

    private Sequence sequence;
    private Vector2 currentSize;
    private Vector2 sizeStart;
    private Vector2 sizeEnd;

    #endregion

    #region Public Properties

    public bool IsFlipped
    {
        get => isFlipped;
        // Only false negates x, and it negates the current scale: from x = 1, setting false gives
        // -1, and setting false again gives 1. Setting true leaves the scale as it is.
        set
        {
            isFlipped = value;
            transform.localScale = new Vector3(value ? transform.localScale.x : -transform.localScale.x,
                transform.localScale.y, transform.localScale.z);
        }
    }

    #endregion Public Properties

    #region Public methods

    public override void Init(BaseObstacleStructure structure)
    {
        base.Init(structure);

        // The cast throws InvalidCastException unless the structure is a BaseFlippedStructure.
        IsFlipped = ((BaseFlippedStructure) structure).IsFlip;
        if (IsFlipped is false && ProtectionLevelText != null)
        {
            // With the tile mirrored, a -1 x scale on the text cancels the parent's mirror so the
            // text reads unmirrored.
            ProtectionLevelText.transform.localScale = new Vector3(-1, 1, 1);
        }
    }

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
        sizeEnd = new Vector2(1 + (underTileScaleMax - 1) / sizeBase.x, 1 + (underTileScaleMax - 1) / sizeBase.y);
    }

    protected override void AnimateScale()
    {
        if (underTile != null)
        {
            // Two 0.1 s linear steps: up to the peak, then down to the minimum. The first pulse
            // starts from currentSize, which is the base size until a pulse has run.
            sequence?.Kill();
            sequence = DOTween.Sequence();

            sequence.Append(DOTween
                .To(() => currentSize, x => currentSize = x, sizeBase * sizeEnd, 0.1f)
                .SetEase(Ease.Linear));

            sequence.Append(DOTween
                .To(() => currentSize, x => currentSize = x, sizeBase * sizeStart, 0.1f)
                .SetEase(Ease.Linear));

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

    public override void BorderScale(float scale)
    {
        float k = 1 - scale;
        // Shrinks each side by k divided by SizeX or SizeY. Scale 0.9 with SizeX 3 gives k = 0.1
        // and x = 1 - 0.1 / 3 ≈ 0.967, and 1.005 then enlarges it by a further 0.5% to about 0.97.
        // The z of the Vector3 is dropped.
        Vector2 BorderSize = new Vector3(1 - k / SizeX, 1 - k / SizeY, 1);

        for (int i = 0; i < border.Count; i++)
        {
            border[i].size *= BorderSize * 1.005f;
        }
    }

    #endregion

    #region Private methods

    private void BorderTransform()
    {
        var height = tileSpriteRenderer.size.y;
        var width = tileSpriteRenderer.size.x;
        for (int i = 0; i < border.Count; i++)
        {
            // Positions are in sixths of the width and quarters of the height from the centre:
            // with width 3 and height 4, piece 0 sits at (-0.5, 2). Pieces past index 7 are left
            // where they are.
            if (i == 0)
            {
                border[i].transform.localPosition = new Vector3(-width / 6, height / 2, 0);
            }
            else if (i == 1)
            {
                border[i].transform.localPosition = new Vector3(width / 6, height / 4, 0);
            }
            else if (i == 2)
            {
                border[i].transform.localPosition = new Vector3(width / 3, 0, 0);
            }
            else if (i == 3)
            {
                border[i].transform.localPosition = new Vector3(width / 2, -height / 4, 0);
            }
            else if (i == 4)
            {
                border[i].transform.localPosition = new Vector3(width / 6, -height / 2, 0);
            }
            else if (i == 5)
            {
                border[i].transform.localPosition = new Vector3(-width / 6, -height / 4, 0);
            }
            else if (i == 6)
            {
                border[i].transform.localPosition = new Vector3(-width / 3, 0, 0);
            }
            else if (i == 7)
            {
                border[i].transform.localPosition = new Vector3(-width / 2, height / 4, 0);
            }
        }
    }

    #endregion
}
