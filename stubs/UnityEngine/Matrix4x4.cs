// Stand-in for Unity's UnityEngine.Matrix4x4 (column vectors, as Unity uses them).
using System;

namespace UnityEngine
{
    [Serializable]
    public struct Matrix4x4
    {
        /// <summary>
        /// The elements are private fields here and can be reached only through the indexer, while
        /// Unity's Matrix4x4 exposes m00 to m33 as public fields.
        /// </summary>
        private float m00;
        private float m01;
        private float m02;
        private float m03;
        private float m10;
        private float m11;
        private float m12;
        private float m13;
        private float m20;
        private float m21;
        private float m22;
        private float m23;
        private float m30;
        private float m31;
        private float m32;
        private float m33;

        public float this[int row, int column]
        {
            get
            {
                // Here and in the setter, only row*4+column is checked, so a pair that is out of
                // range but still lands in 0..15 works; for example (0, 5) gives 5 and reads m11.
                // Unity computes row + column*4, which gives 20 for that pair, and throws.
                switch (row * 4 + column)
                {
                    case 0: return m00;
                    case 1: return m01;
                    case 2: return m02;
                    case 3: return m03;
                    case 4: return m10;
                    case 5: return m11;
                    case 6: return m12;
                    case 7: return m13;
                    case 8: return m20;
                    case 9: return m21;
                    case 10: return m22;
                    case 11: return m23;
                    case 12: return m30;
                    case 13: return m31;
                    case 14: return m32;
                    case 15: return m33;
                    default: throw new IndexOutOfRangeException("Invalid matrix index!");
                }
            }
            set
            {
                switch (row * 4 + column)
                {
                    case 0: m00 = value; break;
                    case 1: m01 = value; break;
                    case 2: m02 = value; break;
                    case 3: m03 = value; break;
                    case 4: m10 = value; break;
                    case 5: m11 = value; break;
                    case 6: m12 = value; break;
                    case 7: m13 = value; break;
                    case 8: m20 = value; break;
                    case 9: m21 = value; break;
                    case 10: m22 = value; break;
                    case 11: m23 = value; break;
                    case 12: m30 = value; break;
                    case 13: m31 = value; break;
                    case 14: m32 = value; break;
                    case 15: m33 = value; break;
                    default: throw new IndexOutOfRangeException("Invalid matrix index!");
                }
            }
        }

        public static Matrix4x4 identity
        {
            get
            {
                var m = new Matrix4x4();
                for (var i = 0; i < 4; i++)
                    m[i, i] = 1f;
                return m;
            }
        }

        public static Matrix4x4 TRS(Vector3 pos, Quaternion q, Vector3 s)
        {
            var m = new Matrix4x4();
            float x = q.x, y = q.y, z = q.z, w = q.w;
            m[0, 0] = (1f - 2f * (y * y + z * z)) * s.x;
            m[1, 0] = 2f * (x * y + w * z) * s.x;
            m[2, 0] = 2f * (x * z - w * y) * s.x;
            m[0, 1] = 2f * (x * y - w * z) * s.y;
            m[1, 1] = (1f - 2f * (x * x + z * z)) * s.y;
            m[2, 1] = 2f * (y * z + w * x) * s.y;
            m[0, 2] = 2f * (x * z + w * y) * s.z;
            m[1, 2] = 2f * (y * z - w * x) * s.z;
            m[2, 2] = (1f - 2f * (x * x + y * y)) * s.z;
            m[0, 3] = pos.x;
            m[1, 3] = pos.y;
            m[2, 3] = pos.z;
            m[3, 3] = 1f;
            return m;
        }

        public static Matrix4x4 operator *(Matrix4x4 a, Matrix4x4 b)
        {
            var m = new Matrix4x4();
            for (var r = 0; r < 4; r++)
                for (var c = 0; c < 4; c++)
                {
                    var sum = 0f;
                    for (var k = 0; k < 4; k++)
                        sum += a[r, k] * b[k, c];
                    m[r, c] = sum;
                }
            return m;
        }

        public Vector3 MultiplyPoint(Vector3 v)
        {
            var w = this[3, 0] * v.x + this[3, 1] * v.y + this[3, 2] * v.z + this[3, 3];
            var p = MultiplyPoint3x4(v);
            // When w is zero, this stub returns the point undivided, while Unity always multiplies
            // by 1/w, so that point comes out infinite or NaN there.
            return w == 0f || w == 1f ? p : p / w;
        }

        private Vector3 MultiplyPoint3x4(Vector3 v)
        {
            return MultiplyVector(v) + new Vector3(this[0, 3], this[1, 3], this[2, 3]);
        }

        private Vector3 MultiplyVector(Vector3 v)
        {
            return new Vector3(
                this[0, 0] * v.x + this[0, 1] * v.y + this[0, 2] * v.z,
                this[1, 0] * v.x + this[1, 1] * v.y + this[1, 2] * v.z,
                this[2, 0] * v.x + this[2, 1] * v.y + this[2, 2] * v.z);
        }

        // Gauss-Jordan elimination; a singular matrix gives the zero matrix, as Unity does.
        public Matrix4x4 inverse
        {
            get
            {
                var a = new double[4, 8];
                for (var r = 0; r < 4; r++)
                {
                    for (var c = 0; c < 4; c++)
                        a[r, c] = this[r, c];
                    a[r, r + 4] = 1.0;
                }
                for (var c = 0; c < 4; c++)
                {
                    var pivot = c;
                    for (var r = c + 1; r < 4; r++)
                        if (Math.Abs(a[r, c]) > Math.Abs(a[pivot, c]))
                            pivot = r;
                    if (Math.Abs(a[pivot, c]) < 1e-12)
                        return new Matrix4x4();
                    for (var k = 0; k < 8; k++)
                    {
                        var t = a[c, k];
                        a[c, k] = a[pivot, k];
                        a[pivot, k] = t;
                    }
                    var p = a[c, c];
                    for (var k = 0; k < 8; k++)
                        a[c, k] /= p;
                    for (var r = 0; r < 4; r++)
                        if (r != c)
                        {
                            var f = a[r, c];
                            for (var k = 0; k < 8; k++)
                                a[r, k] -= f * a[c, k];
                        }
                }
                var m = new Matrix4x4();
                for (var r = 0; r < 4; r++)
                    for (var c = 0; c < 4; c++)
                        m[r, c] = (float) a[r, c + 4];
                return m;
            }
        }
    }
}
