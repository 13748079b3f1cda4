// Stand-in for Unity's UnityEngine.Random.
namespace UnityEngine
{
    public sealed class Random
    {
        private static readonly System.Random Generator = new System.Random();

        public static float Range(float min, float max)
        {
            return min + (float) Generator.NextDouble() * (max - min);
        }

        // The maximum is excluded, as in Unity.
        public static int Range(int min, int max)
        {
            return max <= min ? min : Generator.Next(min, max);
        }
    }
}
