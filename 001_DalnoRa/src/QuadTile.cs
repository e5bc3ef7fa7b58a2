/*
 * Square obstacle tile that sizes its sprite, box collider and under tile to the structure's
 * FillingSpaceComponent resolution, then scales them and pulses the under tile like the other
 * obstacle tiles.
 */
using DG.Tweening;
using UnityEngine;

public class QuadTile : BaseObstacleTile
{
    #region Private Variables

    private Vector2 sizeBase;

    private Sequence sequence;
    private Vector2 currentSize;
    private Vector2 sizeStart;
    private Vector2 sizeEnd;

    #endregion

    #region Public methods

    public override void Init(BaseObstacleStructure structure)
    {
        base.Init(structure);

        // Sprite, collider and under tile all take the same resolution. The collider is cast to
        // BoxCollider, so any other collider type throws InvalidCastException, and it gets a fixed
        // depth of 0.2.
        tileSpriteRenderer.size = new Vector2(structure.FillingSpaceComponent.GetResolutionX,
            structure.FillingSpaceComponent.GetResolutionY);

        ((BoxCollider) tileCollider).size = new Vector3(structure.FillingSpaceComponent.GetResolutionX,
            structure.FillingSpaceComponent.GetResolutionY, 0.2f);

        if (underTile != null)
        {
            underTile.size = new Vector2(structure.FillingSpaceComponent.GetResolutionX,
                structure.FillingSpaceComponent.GetResolutionY);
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
        // The peak adds underTileScaleMax - 1 to each side: a base of 3 by 1 with
        // underTileScaleMax 1.3 peaks at 3.3 by 1.3.
        sizeEnd = new Vector2(1 + (underTileScaleMax - 1) / sizeBase.x, 1 + (underTileScaleMax - 1) / sizeBase.y);
    }

    protected override void AnimateScale()
    {
        if (underTile != null)
        {
            sequence?.Kill();
            sequence = DOTween.Sequence();

            // Each call kills the running pulse and restarts from currentSize, so a pulse cut
            // short grows again from where it stopped.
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

    #endregion
}
