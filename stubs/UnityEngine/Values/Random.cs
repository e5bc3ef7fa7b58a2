// Stand-in for Unity's UnityEngine.Random (headless engine stand-in; members the game uses; seeded from the clock).
namespace UnityEngine
{
    public static class Random
    {
        private static System.Random generator = new System.Random();

        public static void InitState(int seed)
        {
            generator = new System.Random(seed);
        }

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
