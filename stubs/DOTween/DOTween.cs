// Stand-in for DOTween's DG.Tweening.DOTween (the static entry points the game calls).
using UnityEngine;

namespace DG.Tweening
{
    public static class DOTween
    {
        public static void SetTweensCapacity(int tweenersCapacity, int sequencesCapacity)
        {
            // Sums both counts into one reservation, whereas DOTween sizes tweener and sequence
            // capacity separately.
            TweenManager.Reserve(tweenersCapacity + sequencesCapacity);
        }

        public static Sequence Sequence()
        {
            return new Sequence();
        }

        public static Tweener To(DOGetter<Vector2> getter, DOSetter<Vector2> setter, Vector2 endValue, float duration)
        {
            return new ValueTweener<Vector2>(getter, setter, Vector2.LerpUnclamped, endValue, duration, null);
        }
    }
}
