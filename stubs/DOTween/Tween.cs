// Stand-in for DOTween's DG.Tweening.Tween (base of tweeners and sequences: time, loops, ease, callbacks).
using System;

namespace DG.Tweening
{
    public abstract class Tween
    {
        const double Epsilon = 1e-5;

        public TweenCallback onUpdate;
        public TweenCallback onComplete;

        public bool active { get; internal set; } = true;

        internal float duration;
        internal int loops = 1;
        internal LoopType loopType = LoopType.Restart;
        internal Ease easeType;
        internal Sequence owner;
        internal bool started;
        internal bool isComplete;
        internal double elapsed;
        double lastTime = -1;
        int lastLoop = -1;

        internal Tween(Ease defaultEase)
        {
            easeType = defaultEase;
        }

        // Captures the start values the first time the tween plays.
        internal abstract void Startup();

        // Shows the tween at an eased progress of one loop (0 = start, 1 = end).
        internal abstract void Render(float progress);

        // True when the object the tween drives has been destroyed.
        internal abstract bool HasMissingTarget();

        // Length of all loops; infinite loops count once inside a sequence.
        internal double FullDuration
        {
            get { return loops < 0 ? double.PositiveInfinity : (double)duration * loops; }
        }

        internal double NestedDuration
        {
            get { return (double)duration * Math.Max(1, loops); }
        }

        // Top-level frame step (called by TweenManager).
        internal void Update(float deltaTime)
        {
            if (!active || owner != null)
                return;
            try
            {
                if (HasMissingTarget())
                {
                    KillNow();
                    return;
                }
                elapsed += deltaTime;
                Goto(elapsed, false, true);
                if (isComplete)
                    KillNow();
            }
            catch (Exception e)
            {
                UnityEngine.Debug.LogException(e);
                KillNow();
            }
        }

        // Moves the tween to a time counted over all its loops, firing onUpdate and, at the end, onComplete.
        internal void Goto(double time, bool forceComplete, bool alwaysUpdate)
        {
            if (!started)
            {
                started = true;
                Startup();
            }
            else if (!alwaysUpdate && !forceComplete && time == lastTime)
                return;
            lastTime = time;
            int loopCount = owner != null ? Math.Max(1, loops) : loops;
            int loop;
            double inLoop;
            bool done;
            if (duration <= 0f)
            {
                done = forceComplete || loopCount > 0;
                loop = Math.Max(0, loopCount - 1);
                inLoop = 0;
            }
            else
            {
                double total = loopCount > 0 ? (double)duration * loopCount : double.PositiveInfinity;
                double k = Math.Round(time / duration);
                if (Math.Abs(time - k * duration) < Epsilon)
                    time = k * duration;
                done = forceComplete || time >= total;
                if (done)
                {
                    loop = Math.Max(0, (int)Math.Ceiling(Math.Min(time, total) / duration) - 1);
                    inLoop = duration;
                }
                else
                {
                    loop = (int)Math.Floor(time / duration);
                    inLoop = time - loop * (double)duration;
                }
            }
            if (lastLoop >= 0 && loop > lastLoop)
                RenderLoop(lastLoop, duration);
            RenderLoop(loop, inLoop);
            lastLoop = loop;
            onUpdate?.Invoke();
            if (done && !isComplete)
            {
                isComplete = true;
                onComplete?.Invoke();
            }
            else if (!done)
                isComplete = false;
        }

        void RenderLoop(int loop, double inLoop)
        {
            float fraction = duration <= 0f ? 1f : (float)(inLoop / duration);
            if (loopType == LoopType.Yoyo && loop % 2 == 1)
                fraction = 1f - fraction;
            Render(EaseCurves.Evaluate(easeType, fraction));
        }

        // Jumps to the end (the end of the current loop for infinite loops) and fires onComplete.
        internal void Complete()
        {
            if (isComplete)
                return;
            double end;
            if (loops > 0 || duration <= 0f)
                end = (double)duration * Math.Max(1, loops);
            else
                end = (Math.Floor(elapsed / duration) + 1) * duration;
            elapsed = end;
            Goto(end, true, true);
        }

        internal virtual void KillNow()
        {
            active = false;
            TweenManager.Remove(this);
        }
    }
}
