// Stand-in for DOTween's DG.Tweening.TweenExtensions (control calls on a tween).
namespace DG.Tweening
{
    public static class TweenExtensions
    {
        // Kill(true) first jumps to the end and fires OnComplete. A null or dead tween, or one nested in
        // a sequence, is left alone.
        public static void Kill(this Tween t, bool complete = false)
        {
            if (t == null || !t.active || t.owner != null)
                return;
            if (complete)
            {
                try
                {
                    t.Complete();
                }
                catch (System.Exception e)
                {
                    UnityEngine.Debug.LogException(e);
                }
            }
            t.KillNow();
        }
    }
}
