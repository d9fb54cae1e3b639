// Stand-in for UnityEngine.Random: a seedable pseudo-random source (Range with int max exclusive, float max inclusive).
namespace UnityEngine
{
    public static class Random
    {
        static System.Random s_Random = new System.Random();

        public static void InitState(int seed) { s_Random = new System.Random(seed); }

        // A float in [0, 1], both ends included.
        public static float value
        {
            get { return (float)(s_Random.Next(0, 0x1000001) / (double)0x1000000); }
        }

        public static int Range(int min, int max)
        {
            if (min == max) return min;
            if (min > max) return s_Random.Next(max + 1, min + 1);
            return s_Random.Next(min, max);
        }

        public static float Range(float min, float max)
        {
            return min + (max - min) * value;
        }
    }
}
