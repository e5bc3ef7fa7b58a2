/*
 * Booster tile that, when a ball touches it, reports a horizontal, vertical or two-way laser at
 * its grid cell and can draw laser lines across the whole grid. A hit raises the static
 * OnLaserBoosterTile event with the cell coordinates and direction. It also marks the tile for
 * removal, which happens when BallsSpawner reports the round has ended. Init sets up the layout
 * objects, the two line instances, the collider shape and the idle effect. Each effect object is
 * created at most once and reused when the tile is initialised again.
 */
using System;
using DG.Tweening;
using DalnoRa.Core;
using UnityEngine;
using Random = UnityEngine.Random;

public class LaserBoosterTile : BaseBoosterTile
{
    [SerializeField] private ParticleSystem hLaserEffect;
    [SerializeField] private ParticleSystem vLaserEffect;
    [SerializeField] private ParticleSystem hvLaserEffect;
    [SerializeField] private GameObject idleHEffect;
    [SerializeField] private GameObject idleVEffect;
    [SerializeField] private GameObject idleVHEffect;
    /// <summary>
    /// Scene instances of the idle prefabs above, one per direction, each created on first need.
    /// </summary>
    private GameObject IdleHEffect;
    private GameObject IdleVEffect;
    private GameObject IdleVHEffect;

    private ParticleSystem effectH;
    private ParticleSystem effectV;
    private ParticleSystem effectHV;

    [SerializeField] private Transform horizontalLayout;
    [SerializeField] private Transform verticalLayout;

    [SerializeField] private LaserLine laserPrefab;
    /// <summary>
    /// Both lines are created for every direction. ActivateEffect uses only the ones the direction
    /// calls for.
    /// </summary>
    private LaserLine verticalLaser;
    private LaserLine horizontalLaser;

    /// <summary>
    /// True only while the OnLaserBoosterTile handlers run inside ActivateLaser.
    /// </summary>
    public bool IsActivated { get; set; } = false;
    public LaserBoosterTile DefiantTile { get; private set; } = null;

    /// <summary>
    /// Reset in OnEnable so a re-enabled tile does not carry over a pending removal from its last
    /// use.
    /// </summary>
    private bool isNeedToDestroy;

    private BoxCollider additionalCollider;
    [SerializeField] private LaserActivateUpdate laserActivateUpdate;
    public static event Action<int, int, BoosterDirections> OnLaserBoosterTile;


    private void OnEnable()
    {
        isNeedToDestroy = false;
        BallsSpawner.OnRoundChangeState += BallsSpawnerOnOnRoundChangeState;
    }

    private void OnDisable()
    {
        BallsSpawner.OnRoundChangeState -= BallsSpawnerOnOnRoundChangeState;
    }
    
    /// <summary>
    /// Any trigger contact activates the laser; the collision data is not read.
    /// </summary>
    public override void OnTriggerHit(prilabex.Collision collision)
    {
        ActivateLaser();
    }

    private void ActivateLaser()
    {
        isNeedToDestroy = true;
        IsActivated = true;
        laserActivateUpdate.Status(true);
        // Handlers run synchronously here, so any handler that checks IsActivated sees it true.
        OnLaserBoosterTile?.Invoke(GridCell.X, GridCell.Y, boosterDirection);

        IsActivated = false;
    }

    public void ActivateEffect()
    {
        var shit = GridController.GridBounds;

        if (boosterDirection == BoosterDirections.Horizontal || boosterDirection == BoosterDirections.Both)
        {
            // The line spans the grid at the tile's height. A tile at y 3, with left and right
            // bounds at x -4 and 4, gives a line from (-4, 3, 0) to (4, 3, 0).
            horizontalLaser.Activate(new[]
            {
                new Vector3(shit.leftBound.x, transform.position.y, 0f),
                new Vector3(shit.rightBound.x, transform.position.y, 0f)
            });
        }

        if (boosterDirection == BoosterDirections.Vertical || boosterDirection == BoosterDirections.Both)
        {
            // Vertical line at the tile's x, from the bottom bound to the top bound.
            verticalLaser.Activate(new[]
            {
                new Vector3(transform.position.x, shit.bottomBound.y, 0f),
                new Vector3(transform.position.x, shit.upBound.y, 0f)
            });
        }
    }

    public void ActivateSounds()
    {
        SoundManager.instance.PlaySound(touchSound, false);
    }

    
    public override void Init(BaseObstacleStructure structure)
    {
        base.Init(structure);

        InitLayout();
        InitLasers();
        InitCollider();
        InitIdleEffect(boosterDirection);
    }

    /// <summary>
    /// Empty override, so value changes never recolour this tile.
    /// </summary>
    public override void UpdateTileColor(int value)
    {
    }

    /// <summary>
    /// Empty override, so damage never removes this tile. Removal comes from the round-end handler.
    /// </summary>
    public override void ApplyDamage(int damage = 1)
    {
    }

    private void InitIdleEffect(BoosterDirections boosterDirection)
    {
        // Stores the direction back into the field it was read from in Init.
        this.boosterDirection = boosterDirection;
        switch (boosterDirection)
        {
            case BoosterDirections.Horizontal:
                if (IdleHEffect == null)
                {
                    // Instantiate already parents the effect to this tile, and SetParent with true
                    // keeps its world position. On a later Init the existing instance is only
                    // moved to the tile.
                    IdleHEffect = Instantiate(idleHEffect, transform);
                    IdleHEffect.transform.SetParent(transform, true);
                }
                else
                    IdleHEffect.transform.position = transform.position;

                break;

            case BoosterDirections.Vertical:
                if (IdleVEffect == null)
                {
                    IdleVEffect = Instantiate(idleVEffect, transform);
                    IdleVEffect.transform.SetParent(transform, true);
                }
                else
                    IdleVEffect.transform.position =transform.position;

                break;
            case BoosterDirections.Both:
                if (IdleVHEffect == null)
                {
                    IdleVHEffect = Instantiate(idleVHEffect, transform);
                    IdleVHEffect.transform.SetParent(transform, true);
                }
                else
                    IdleVHEffect.transform.position = transform.position;

                break;
        }
    }

    private void PlayEffect()
    {
        if (boosterDirection == BoosterDirections.Horizontal)
        {
            if (effectH != null && effectH.transform != transform)
            {
                effectH.transform.position = transform.position;
            }
            else if (effectH == null)
            {
                effectH = Instantiate(hLaserEffect, transform);
            }

            effectH.Play();
        }

        if (boosterDirection == BoosterDirections.Vertical)
        {
            if (effectV != null && effectV.transform != transform)
            {
                effectV.transform.position = transform.position;
            }
            else if (effectV == null)
            {
                effectV = Instantiate(vLaserEffect, transform);
            }

            effectV.Play();
        }

        if (boosterDirection == BoosterDirections.Both)
        {
            if (effectHV != null && effectHV.transform != transform)
            {
                effectHV.transform.position = transform.position;
            }
            else if (effectHV == null)
            {
                effectHV = Instantiate(hvLaserEffect, transform);
            }

            effectHV.Play();
        }
    }

    private void InitLayout()
    {
        // Both turns on both layout objects.
        if (boosterDirection == BoosterDirections.Horizontal || boosterDirection == BoosterDirections.Both)
        {
            horizontalLayout.gameObject.SetActive(true);
        }

        if (boosterDirection == BoosterDirections.Vertical || boosterDirection == BoosterDirections.Both)
        {
            verticalLayout.gameObject.SetActive(true);
        }
    }

    private void InitLasers()
    {
        if (verticalLaser == null)
        {
            // Created without a parent, then attached keeping its world position, so each line
            // exists once per tile.
            verticalLaser = Instantiate(laserPrefab);
            verticalLaser.transform.SetParent(transform, true);
        }

        if (horizontalLaser == null)
        {
            horizontalLaser = Instantiate(laserPrefab);
            horizontalLaser.transform.SetParent(transform, true);
        }
    }

    private void OnDestroy()
    {
    }

    private void InitCollider()
    {
        // Both keeps the original collider and adds a second trigger shaped like the vertical one,
        // 0.45 wide and 1 tall, once per tile.
        if (boosterDirection == BoosterDirections.Both)
        {
            if (additionalCollider == null)
                additionalCollider = gameObject.AddComponent<BoxCollider>();
            additionalCollider.size = new Vector3(0.45f, 1f, 0.2f);
            additionalCollider.isTrigger = true;
        }
        else if (boosterDirection == BoosterDirections.Vertical)
        {
            // Requires tileCollider to be a BoxCollider. Horizontal leaves the collider as it is.
            var col = tileCollider as BoxCollider;
            col.size = new Vector3(0.45f, 1f, 0.2f);
        }
    }

    private void BallsSpawnerOnOnRoundChangeState(RoundStates obj)
    {
        if (obj == RoundStates.End)
        {
            if (isNeedToDestroy)
            {
                OnTileDestroy();
            }

            // DefiantTile is cleared at every round end, whether or not the tile was hit.
            DefiantTile = null;
        }
    }

    public override void StopEffects()
    {
        // Only particle systems that were created are stopped, before the base class cleanup runs.
        if (effectH != null)
        {
            effectH.Stop();
        }

        if (effectV != null)
        {
            effectV.Stop();
        }

        if (effectHV != null)
        {
            effectHV.Stop();
        }

        base.StopEffects();
    }
}
