using UnityEngine;

namespace Assets.Evtedor.Utils
{
    /// <summary>
    /// Parabolas through three points, as height over one horizontal axis: abc holds the a, b and
    /// c of y = a*s*s + b*s + c, and w tells which axis s is (0 for x, 1 for z), the one along
    /// which the points are spread the most.
    /// </summary>
    public static class ParabolicUtils
    {
        public static Vector4 GetParabolicAbc(Vector3 start, Vector3 middle, Vector3 end)
        {
            float axis = Mathf.Abs(end.x - start.x) >= Mathf.Abs(end.z - start.z) ? 0f : 1f;
            float s1 = Along(start, axis);
            float s2 = Along(middle, axis);
            float s3 = Along(end, axis);

            float denom = (s1 - s2) * (s1 - s3) * (s2 - s3);
            if (Mathf.Abs(denom) < float.Epsilon)
            {
                // The points stand over one spot: a flat line at the start's height.
                return new Vector4(0f, 0f, start.y, axis);
            }

            float a = (s3 * (middle.y - start.y) + s2 * (start.y - end.y) + s1 * (end.y - middle.y)) / denom;
            float b = (s3 * s3 * (start.y - middle.y) + s2 * s2 * (end.y - start.y) + s1 * s1 * (middle.y - end.y)) / denom;
            float c = (s2 * s3 * (s2 - s3) * start.y + s3 * s1 * (s3 - s1) * middle.y + s1 * s2 * (s1 - s2) * end.y) / denom;
            return new Vector4(a, b, c, axis);
        }

        /// <summary>
        /// The point length units along the straight line from start to end, lifted onto the
        /// parabola.
        /// </summary>
        public static Vector3 GetParabolicPosByLength(Vector3 start, Vector3 end, Vector4 abc, float length)
        {
            Vector3 dir = (end - start).normalized;
            return GetParabolicPosByLength(start + dir * length, abc);
        }

        /// <summary>
        /// The given point with its height taken from the parabola.
        /// </summary>
        public static Vector3 GetParabolicPosByLength(Vector3 pos, Vector4 abc)
        {
            float s = Along(pos, abc.w);
            pos.y = abc.x * s * s + abc.y * s + abc.z;
            return pos;
        }

        private static float Along(Vector3 pos, float axis)
        {
            return axis < 0.5f ? pos.x : pos.z;
        }
    }
}
