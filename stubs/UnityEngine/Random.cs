// Stand-in for UnityEngine (engine host): Random over System.Random.
using System;

namespace UnityEngine
{
    public static class Random
    {
        private static readonly object gate = new object();
        private static System.Random rng = new System.Random();

        public static void InitState(int seed)
        {
            lock (gate)
            {
                rng = new System.Random(seed);
            }
        }

        // Between 0 and 1, both included.
        public static float value
        {
            get { return Range(0f, 1f); }
        }

        // A float in [min, max] (either order).
        public static float Range(float minInclusive, float maxInclusive)
        {
            lock (gate)
            {
                double t = Math.Min(1.0, rng.NextDouble() * (1.0 + 1e-7));
                return (float)(minInclusive + (maxInclusive - minInclusive) * t);
            }
        }

        // An int in [min, max); min when the range is empty; for max < min a value in (max, min].
        public static int Range(int minInclusive, int maxExclusive)
        {
            lock (gate)
            {
                if (minInclusive == maxExclusive)
                {
                    return minInclusive;
                }
                if (minInclusive < maxExclusive)
                {
                    long span = (long)maxExclusive - minInclusive;
                    return (int)(minInclusive + (long)(rng.NextDouble() * span));
                }
                long back = (long)minInclusive - maxExclusive;
                return (int)(minInclusive - (long)(rng.NextDouble() * back));
            }
        }
    }
}
