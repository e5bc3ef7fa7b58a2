// Stand-in for DOTween's DG.Tweening.ShortcutExtensions (the Transform, SpriteRenderer, CanvasGroup and LineRenderer shortcuts the game uses).
using System;
using UnityEngine;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        static readonly Func<float, float, float, float> LerpFloat = (a, b, t) => a + (b - a) * t;
        static readonly Func<Vector3, Vector3, float, Vector3> LerpVector3 = (a, b, t) => a + (b - a) * t;

        public static Tweener DOMoveX(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return new ValueTweener<float>(
                () => target.position.x,
                x =>
                {
                    Vector3 p = target.position;
                    p.x = snapping ? (float)Math.Round(x) : x;
                    target.position = p;
                },
                LerpFloat, endValue, duration, target);
        }

        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration)
        {
            return new ValueTweener<Vector3>(() => target.position, p => target.position = p, LerpVector3, endValue, duration, target);
        }

        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration)
        {
            return new ValueTweener<Vector3>(() => target.localPosition, p => target.localPosition = p, LerpVector3, endValue, duration, target);
        }

        public static Tweener DOScaleY(this Transform target, float endValue, float duration)
        {
            return new ValueTweener<float>(
                () => target.localScale.y,
                y =>
                {
                    Vector3 s = target.localScale;
                    s.y = y;
                    target.localScale = s;
                },
                LerpFloat, endValue, duration, target);
        }

        /// <summary>
        /// pathType, pathMode and resolution are ignored: this stub always moves along straight
        /// segments, which DOTween does only for a Linear path type, not for curved ones.
        /// </summary>
        public static Tweener DOPath(this Transform target, Vector3[] path, float duration, PathType pathType,
            PathMode pathMode, int resolution)
        {
            return new PathTweener(target, path, duration);
        }

        public static Tweener DOFade(this SpriteRenderer target, float endValue, float duration)
        {
            return new ValueTweener<float>(
                () => target.color.a,
                a =>
                {
                    Color c = target.color;
                    c.a = a;
                    target.color = c;
                },
                LerpFloat, endValue, duration, target);
        }

        public static Tweener DOFade(this CanvasGroup target, float endValue, float duration)
        {
            return new ValueTweener<float>(() => target.alpha, a => target.alpha = a, LerpFloat, endValue, duration, target);
        }

        public static Tweener DOColor(this LineRenderer target, Color2 startValue, Color2 endValue, float duration)
        {
            return new ValueTweener<Color2>(
                c =>
                {
                    target.startColor = c.ca;
                    target.endColor = c.cb;
                },
                Color2.LerpUnclamped, startValue, endValue, duration, target);
        }
    }
}
