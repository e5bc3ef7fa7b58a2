/*
 * Sizes a tile's sprite, collider and optional under-tile to the grid cell resolution, then scales
 * them and pulses the under-tile. Init must run before SetupScale, because SetupScale multiplies
 * the sizes Init has set. AnimateScale tweens the under-tile out to a peak and back to
 * underTileScaleMin of its base size.
 */
using System;
using DG.Tweening;
using UnityEngine;
using Random = UnityEngine.Random;


public class LineTile : BaseObstacleTile
{
    Vector2 sizeBase;

    Sequence sequence;

    Vector2 currentSize;

    Vector2 sizeStart;
    Vector2 sizeEnd;

    public override void Init(BaseObstacleStructure structure)
    {
        base.Init(structure);
        // This runs after base.Init, so these sizes replace whatever the base set. The collider
        // gets a fixed depth of 0.2.
        tileSpriteRenderer.size = new Vector2(structure.FillingSpaceComponent.GetResolutionX, structure.FillingSpaceComponent.GetResolutionY);
        tileCollider.size = new Vector3(structure.FillingSpaceComponent.GetResolutionX, structure.FillingSpaceComponent.GetResolutionY,0.2f);
        if (underTile != null)
            underTile.size = new Vector2(structure.FillingSpaceComponent.GetResolutionX, structure.FillingSpaceComponent.GetResolutionY);
    }

    protected override void SetupScale(Vector3 scaleVector)
    {
        tileSpriteRenderer.size = tileSpriteRenderer.size * scaleVector;
        if (underTile != null)
        {
            underTile.size = underTile.size * scaleVector;
            sizeBase = underTile.size;
            currentSize = sizeBase;
        }
        sizeStart = new Vector2(underTileScaleMin,underTileScaleMin);
        // The peak grows each axis by (underTileScaleMax - 1) units. For example, with max 1.5 and
        // a base height of 1, the multiplier is 1.5 and the peak height is 1.5.
        sizeEnd = new Vector2(1 + (underTileScaleMax - 1) / sizeBase.x, 1 + (underTileScaleMax - 1) / sizeBase.y);
    }

    protected override void AnimateScale()
    {
        if (underTile != null)
        {
            // Any earlier pulse is killed so that only one sequence drives currentSize. The
            // onUpdate callback then pushes that value to the renderer each step, skipping it once
            // the under-tile is gone.
            sequence?.Kill();
            sequence = DOTween.Sequence();
            sequence.Append(DOTween.To(() => currentSize, x => currentSize = x, sizeBase * sizeEnd, 0.1f).SetEase(Ease.OutCubic));
            sequence.Append(DOTween.To(() => currentSize, x => currentSize = x, sizeBase * sizeStart, 0.1f).SetEase(Ease.OutCubic));
            sequence.onUpdate = () =>
            {
                if (underTile != null)
                    underTile.size = currentSize;
            };
        }
    }
}
