// Stand-in for UnityEngine's Random: Range over ints (max excluded) and floats (max included).
using System;

namespace UnityEngine
{
    public static class Random
    {
        static readonly System.Random s_Random = new System.Random();

        public static int Range(int minInclusive, int maxExclusive)
        {
            if (minInclusive >= maxExclusive)
            {
                return minInclusive;
            }
            lock (s_Random)
            {
                return s_Random.Next(minInclusive, maxExclusive);
            }
        }

        public static float Range(float minInclusive, float maxInclusive)
        {
            lock (s_Random)
            {
                // Unlike Unity, maxInclusive comes only from float rounding, as NextDouble stays
                // below 1.
                return minInclusive + (float)s_Random.NextDouble() * (maxInclusive - minInclusive);
            }
        }
    }
}
