// Part of the engine stand-in for Unity (not Unity itself): random numbers from one shared,
// seedable generator.
namespace UnityEngine
{
    public static class Random
    {
        private static readonly object gate = new object();
        private static System.Random generator = new System.Random();

        public static void InitState(int seed)
        {
            lock (gate)
            {
                generator = new System.Random(seed);
            }
        }

        // Whole number from min up to but not including max; min itself when the two are equal.
        public static int Range(int min, int max)
        {
            lock (gate)
            {
                if (min == max)
                {
                    return min;
                }
                return max > min ? generator.Next(min, max) : generator.Next(max + 1, min + 1);
            }
        }

        // Number between min and max, both included.
        public static float Range(float min, float max)
        {
            const int steps = 1 << 24;
            lock (gate)
            {
                return min + (max - min) * (generator.Next(0, steps + 1) / (float)steps);
            }
        }
    }
}
