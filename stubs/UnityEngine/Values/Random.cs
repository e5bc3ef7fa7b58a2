// Stand-in for Unity's UnityEngine.Random (headless engine stand-in; members the game uses; seed 0).
namespace UnityEngine
{
    public static class Random
    {
        private static readonly System.Random generator = new System.Random(0);

        // max is excluded; when max equals min, min is returned.
        public static int Range(int min, int max)
        {
            if (min == max)
            {
                return min;
            }
            if (min < max)
            {
                return generator.Next(min, max);
            }
            return generator.Next(max + 1, min + 1);
        }

        // Both ends are included.
        public static float Range(float min, float max)
        {
            float t = (float)(generator.Next() / (double)(int.MaxValue - 1));
            return min + (max - min) * t;
        }
    }
}
