/*
 * Shows and hides a panel through its CanvasGroup, either at once or over a 0.5 s DOTween fade.
 * The running tween is kept so that a new call can stop it. Activate marks the control active and
 * raises alpha to 1 through FadeOut. Deactivate marks it inactive and drops alpha to 0 through
 * FadeIn. IsActive changes at the start of the call, before any fade ends.
 */
using System;
using DG.Tweening;
using UnityEngine;

public class BaseGUIControl : MonoBehaviour
{
    #region Properties

    public Camera GuiCamera { get; set; }
    public bool IsActive { get; private set; }

    #endregion Properties

    #region Inspector Variables

    [SerializeField] private CanvasGroup canvasGroup;

    private Tween fade;

    #endregion Inspector Variables

    #region Public methods

    public virtual void Init()
    {
    }

    public virtual void Activate(bool isImmediately = false, Action callback = null)
    {
        IsActive = true;
        FadeOut(isImmediately, callback);
    }

    public virtual void Deactivate(bool isImmediately = false, Action callback = null)
    {
        IsActive = false;
        FadeIn(isImmediately, callback);
    }

    public virtual void FadeOut(bool isImmediately = false, Action callback = null)
    {
        // A fade still running from an earlier call is stopped, so it cannot finish over this one.
        fade.Kill();
        if (isImmediately)
        {
            canvasGroup.blocksRaycasts = true;
            canvasGroup.alpha = 1;
            callback?.Invoke();
        }
        else
        {
            fade = canvasGroup
                .DOFade(1, 0.5f)
                .OnComplete(() =>
                {
                    // Input is enabled only after the fade to 1 completes, so the panel takes no
                    // clicks while it is still appearing.
                    canvasGroup.blocksRaycasts = true;
                    callback?.Invoke();
                });
        }
    }

    public virtual void FadeIn(bool isImmediately = false, Action callback = null)
    {
        // Input is cut before the fade starts, so a hiding panel stops taking clicks at once.
        canvasGroup.blocksRaycasts = false;
        fade.Kill();

        if (isImmediately)
        {
            canvasGroup.alpha = 0;
            callback?.Invoke();
        }
        else
        {
            fade = canvasGroup
                .DOFade(0, 0.5f)
                .OnComplete(() => { callback?.Invoke(); });
        }
    }

    #endregion Public methods
}
