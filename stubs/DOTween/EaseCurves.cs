// Part of the DOTween stand-in: the ease curves (maps elapsed fraction 0..1 to progress 0..1).
namespace DG.Tweening
{
    internal static class EaseCurves
    {
        public static float Evaluate(Ease ease, float t)
        {
            if (t <= 0f)
                return 0f;
            if (t >= 1f)
                return 1f;
            float u = 1f - t;
            switch (ease)
            {
                case Ease.OutQuad:
                    return 1f - u * u;
                case Ease.OutCubic:
                    return 1f - u * u * u;
                default:
                    return t;
            }
        }
    }
}
