using System;
using DG.Tweening;
using UnityEngine;

/// <summary>
/// One ball of a volley. PhysicsBalls moves it; when it lands on the bottom border, or has been
/// called home, it asks to be taken back (OnNeedDespawn), then slides to the launcher and goes
/// back to the pool.
/// </summary>
public class Ball : PoolableObject
{
    [SerializeField] private SphereCollider ballCircleCollider;
    [SerializeField] private SpriteRenderer ballSpriteRenderer;
    [SerializeField] private float despawnTime = 0.3f;

    /// <summary>
    /// Set once the ball has landed or is called home: PhysicsBalls no longer moves it.
    /// </summary>
    public bool isYminToDestroy;

    public event Action<Ball> OnNeedDespawn;

    private Tweener moveTween;

    public SphereCollider BallCircleCollider => ballCircleCollider;
    public SpriteRenderer BallSpriteRenderer => ballSpriteRenderer;
    public Transform BallTransform => ObjectTransform;

    /// <summary>
    /// The ball touched the bottom border.
    /// </summary>
    public void OnNeedDown()
    {
        OnNeedDespawn?.Invoke(this);
    }

    /// <summary>
    /// Flies the ball to position over time, then asks to be taken back.
    /// </summary>
    public void ReturnToHome(Vector2 position, float time)
    {
        LeavePlay();
        moveTween = BallTransform.DOMove(position, time).OnComplete(() => OnNeedDespawn?.Invoke(this));
    }

    public void Despawn(BallsObjectPool pool, Vector2 position)
    {
        LeavePlay();
        if (moveTween != null)
        {
            moveTween.Kill();
        }
        moveTween = BallTransform.DOMove(position, despawnTime).OnComplete(() => pool.ReturnObject(this));
    }

    /// <summary>
    /// Out of play until the pool takes it back: it stays where PhysicsBalls left it, and its
    /// sweep, with no direction, meets nothing.
    /// </summary>
    private void LeavePlay()
    {
        isYminToDestroy = true;
        GetComponent<BallData>().data.Direction = Vector3.zero;
    }
}
