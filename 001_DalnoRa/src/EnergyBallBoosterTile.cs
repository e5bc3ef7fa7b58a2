/*
 * Booster obstacle tile that, when destroyed, plays an explosion effect at its position and raises
 * OnEnergyBallExplosion with the coordinates of its grid cell. It also scales its sprites and
 * under tile to the grid. It pulses the under tile with a two-step DOTween sequence that writes
 * currentSize into the renderer on every update. ExecuteInEditMode makes Start recolour the
 * protection text in the editor too.
 */
using System;
using DG.Tweening;
using UnityEngine;

[ExecuteInEditMode]
public class EnergyBallBoosterTile : BaseObstacleTile
{
    #region Public Static Events

    public static event Action<int, int> OnEnergyBallExplosion;

    #endregion

    #region Inspector Variables

    [SerializeField] private ParticleSystem explosionEffectPrefab;
    [SerializeField] private SpriteRenderer boster;
    [SerializeField] private SpriteRenderer bosterWhite;
    [SerializeField] private Color protectionLevelTextColor;

    #endregion

    #region Private Variables

    private ParticleSystem explosion;
    private Vector2 sizeBase;

    private Sequence sequence;
    private Vector2 currentSize;
    private Vector2 sizeStart;
    private Vector2 sizeEnd;

    #endregion

    #region Public methods

    private void Start()
    {
        if (ProtectionLevelText != null)
        {
            ProtectionLevelText.color = protectionLevelTextColor;
        }
    }

    #endregion

    #region Private methods

    private void CheckDestroyingObjects()
    {
        // With a null parent the effect is not removed with the tile; it takes the cell's scale
        // and the tile's world position.
        explosion = Instantiate(explosionEffectPrefab, null);
        explosion.gameObject.AddComponent<StopEffectsOnMoveBack>();
        explosion.Play();
        explosion.transform.localScale = GridCell.transform.localScale;
        explosion.transform.position = transform.position;

        // The cell is found two levels up the hierarchy, so the tile must sit under a child of its
        // GridCell.
        var gridCell = gameObject.transform.parent.parent.GetComponent<GridCell>();
        OnEnergyBallExplosion?.Invoke(gridCell.X, gridCell.Y);
    }

    #endregion

    #region Public Methods

    public override void OnTileDestroy()
    {
        CheckDestroyingObjects();
        base.OnTileDestroy();
    }

    #endregion

    protected override void SetupScale(Vector3 scaleVector)
    {
        tileSpriteRenderer.size *= scaleVector;
        boster.size *= scaleVector;
        bosterWhite.size *= scaleVector;

        if (underTile != null)
        {
            underTile.size *= scaleVector;
            sizeBase = underTile.size;
            currentSize = sizeBase;
        }

        sizeStart = new Vector2(underTileScaleMin, underTileScaleMin);
        // sizeEnd is a factor on sizeBase that adds underTileScaleMax - 1 in absolute size. With a
        // base width of 2 and underTileScaleMax 1.2, x is 1 + 0.2 / 2 = 1.1 and the peak width is
        // 2.2. sizeStart is a plain factor.
        sizeEnd = new Vector2(1 + (underTileScaleMax - 1) / sizeBase.x, 1 + (underTileScaleMax - 1) / sizeBase.y);
    }

    protected override void AnimateScale()
    {
        if (underTile != null)
        {
            // Grows to the peak, then shrinks to the minimum in 0.1 s each. The first pulse starts
            // from the base size.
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
}
