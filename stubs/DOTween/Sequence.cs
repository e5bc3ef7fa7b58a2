// Stand-in for DOTween's DG.Tweening.Sequence (plays its appended tweens one after another).
using System.Collections.Generic;

namespace DG.Tweening
{
    /// <summary>
    /// Offers only Append, so children play strictly one after another, whereas DOTween's Sequence
    /// also has Join, Insert, Prepend, callbacks and intervals.
    /// </summary>
    public sealed class Sequence : Tween
    {
        readonly List<Tween> children = new List<Tween>();
        readonly List<double> starts = new List<double>();
        double lastPosition;

        internal Sequence() : base(Ease.Linear)
        {
            TweenManager.Add(this);
        }

        public Sequence Append(Tween t)
        {
            if (t == null || !t.active || t.owner != null || t.started || started || t == this)
            {
                UnityEngine.Debug.LogWarning("DOTween: this tween can't be appended to the sequence (killed, nested, already playing, or the sequence has started)");
                return this;
            }
            t.owner = this;
            TweenManager.Remove(t);
            starts.Add(duration);
            children.Add(t);
            duration += (float)t.NestedDuration;
            return this;
        }

        internal override void Startup()
        {
        }

        internal override void Render(float progress)
        {
            double position = progress * (double)duration;
            bool backwards = position < lastPosition;
            lastPosition = position;
            for (int n = 0; n < children.Count; n++)
            {
                int i = backwards ? children.Count - 1 - n : n;
                Tween child = children[i];
                double local = position - starts[i];
                if (local < 0)
                {
                    if (child.started)
                        child.Goto(0, false, false);
                }
                else
                    child.Goto(System.Math.Min(local, child.NestedDuration), false, false);
            }
        }

        internal override bool HasMissingTarget()
        {
            foreach (Tween child in children)
                if (child.HasMissingTarget())
                    return true;
            return false;
        }

        internal override void KillNow()
        {
            base.KillNow();
            foreach (Tween child in children)
                child.KillNow();
        }
    }
}
