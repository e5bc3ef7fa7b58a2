using DG.Tweening;
using UnityEngine;

/// <summary>
/// A shadow effect for futures balls
/// </summary>
public class PreviewBall : PoolableObject
{
    [SerializeField] private float speed = 0.01f;
    [SerializeField] private SpriteRenderer spriteRenderer;

    private Transform ballTransform;    //the transform

    /// <summary>
    /// Cached reference to the transform component
    /// </summary>
    public Transform BallTransform
    {
        get
        {
            if (ballTransform == null)
                ballTransform = gameObject.GetComponent<Transform>();

            return ballTransform;
        }
    }

    private float colorValue;
    private float alpha;

    private Tweener fadeIn;
    private Tweener fadeOut;

    public void SetValue(int number, int count)
    {
        
    }

    /// <summary>
    /// Activate fade out effect
    /// </summary>
    public void FadeOut()
    {
        // Any running fade is killed first so two fades never drive the alpha together. Despite
        // its name, this one fades up to fully opaque.
        if (fadeIn != null && fadeIn.active)
        {
            fadeIn.Kill();
        }
        if (fadeOut != null && fadeOut.active)
        {
            fadeOut.Kill();
        }
        fadeOut = spriteRenderer.DOFade(1, 0.5f);
        fadeOut.onUpdate = () =>
        {
            alpha = spriteRenderer.color.a;
        };
    }

    /// <summary>
    /// Activate fade in effect
    /// </summary>
    public void FadeIn()
    {
        if (fadeOut != null && fadeOut.active)
        {
            fadeOut.Kill();
        }
        if (fadeIn != null && fadeIn.active)
        {
            fadeIn.Kill();
        }
        // Fades to transparent over 0.5 s, then deactivates the object, unless FadeOut kills it
        // first.
        fadeIn = spriteRenderer.DOFade(0, 0.5f);
        fadeIn.onUpdate = () =>
        {
            alpha = spriteRenderer.color.a;
        };
        fadeIn.onComplete = () => gameObject.SetActive(false);
    }
}
