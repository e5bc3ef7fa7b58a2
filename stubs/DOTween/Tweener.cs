// Stand-in for DOTween's DG.Tweening.Tweener (a tween of one value from its start to an end value).
using System;

namespace DG.Tweening
{
    public abstract class Tweener : Tween
    {
        internal UnityEngine.Object target;

        internal Tweener(float duration, UnityEngine.Object target) : base(Ease.OutQuad)
        {
            this.duration = duration;
            this.target = target;
            TweenManager.Add(this);
        }

        internal override bool HasMissingTarget()
        {
            return !ReferenceEquals(target, null) && target == null;
        }
    }

    // A tweener over a getter/setter pair; the start value is read when the tween first plays unless given.
    internal sealed class ValueTweener<T> : Tweener
    {
        readonly DOGetter<T> getter;
        readonly DOSetter<T> setter;
        readonly Func<T, T, float, T> lerp;
        readonly T endValue;
        readonly bool startGiven;
        T startValue;

        public ValueTweener(DOGetter<T> getter, DOSetter<T> setter, Func<T, T, float, T> lerp, T endValue,
            float duration, UnityEngine.Object target) : base(duration, target)
        {
            this.getter = getter;
            this.setter = setter;
            this.lerp = lerp;
            this.endValue = endValue;
        }

        public ValueTweener(DOSetter<T> setter, Func<T, T, float, T> lerp, T startValue, T endValue,
            float duration, UnityEngine.Object target) : this(null, setter, lerp, endValue, duration, target)
        {
            this.startValue = startValue;
            startGiven = true;
        }

        internal override void Startup()
        {
            if (!startGiven)
                startValue = getter();
        }

        internal override void Render(float progress)
        {
            setter(lerp(startValue, endValue, progress));
        }
    }
}
