// Stand-in for Unity's UnityEngine.Mathf.
using System;

namespace UnityEngine
{
    public static class Mathf
    {
        public const float PI = (float) Math.PI;
        public const float Infinity = float.PositiveInfinity;
        public const float Deg2Rad = PI / 180f;
        public const float Rad2Deg = 180f / PI;
        public const float Epsilon = float.Epsilon;

        public static float Abs(float f) { return Math.Abs(f); }
        public static int Abs(int value) { return Math.Abs(value); }
        public static float Sin(float f) { return (float) Math.Sin(f); }
        public static float Pow(float f, float p) { return (float) Math.Pow(f, p); }
        public static float Round(float f) { return (float) Math.Round(f, MidpointRounding.ToEven); }
        public static int RoundToInt(float f) { return (int) Math.Round(f, MidpointRounding.ToEven); }
        public static int FloorToInt(float f) { return (int) Math.Floor(f); }
        public static int CeilToInt(float f) { return (int) Math.Ceiling(f); }
        public static float Sign(float f) { return f >= 0f ? 1f : -1f; }
        public static float Min(float a, float b) { return a < b ? a : b; }
        public static int Min(int a, int b) { return a < b ? a : b; }
        public static float Max(float a, float b) { return a > b ? a : b; }
        public static int Max(int a, int b) { return a > b ? a : b; }

        public static float Max(params float[] values)
        {
            var max = values.Length == 0 ? 0f : values[0];
            foreach (var v in values)
                max = v > max ? v : max;
            return max;
        }

        public static int Min(params int[] values)
        {
            var min = values.Length == 0 ? 0 : values[0];
            foreach (var v in values)
                min = v < min ? v : min;
            return min;
        }

        public static float Clamp(float value, float min, float max) { return value < min ? min : value > max ? max : value; }
        public static int Clamp(int value, int min, int max) { return value < min ? min : value > max ? max : value; }
        public static float Clamp01(float value) { return Clamp(value, 0f, 1f); }
        public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp01(t); }

        public static bool Approximately(float a, float b)
        {
            return Abs(b - a) < Max(1E-06f * Max(Abs(a), Abs(b)), Epsilon * 8f);
        }
    }
}
