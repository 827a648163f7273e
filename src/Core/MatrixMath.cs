using System;
using TeldeVo.Geometry;

namespace Core
{
    /// <summary>
    /// 4x4 matrix and quaternion helpers. Matrices are float[16] in OpenGL order (column-major:
    /// element at row r, column c is m[c * 4 + r]), as glMultMatrixf takes and glGetFloatv gives.
    /// Quaternions are float[4] {x, y, z, w}.
    /// </summary>
    public static class MatrixMath
    {
        /// <summary>
        /// Transform a point by a matrix (translation included): m * (v, 1)
        /// </summary>
        /// <param name="m">The matrix</param>
        /// <param name="v">The point</param>
        /// <returns>the transformed point</returns>
        public static Vector Multiply(float[] m, Vector v)
        {
            float x = m[0] * v.X + m[4] * v.Y + m[8] * v.Z + m[12];
            float y = m[1] * v.X + m[5] * v.Y + m[9] * v.Z + m[13];
            float z = m[2] * v.X + m[6] * v.Y + m[10] * v.Z + m[14];
            float w = m[3] * v.X + m[7] * v.Y + m[11] * v.Z + m[15];
            if (w != 1.0f && w != 0.0f)
            {
                return new Vector(x / w, y / w, z / w);
            }
            return new Vector(x, y, z);
        }

        /// <summary>
        /// Product a * b, as glMultMatrixf(b) does to a current matrix a: b acts first on points.
        /// </summary>
        /// <param name="a">Left matrix</param>
        /// <param name="b">Right matrix</param>
        /// <returns>the product</returns>
        public static float[] MultiplyMatrix(float[] a, float[] b)
        {
            float[] r = new float[16];
            for (int c = 0; c < 4; c++)
            {
                for (int row = 0; row < 4; row++)
                {
                    r[c * 4 + row] = a[row] * b[c * 4]
                                   + a[4 + row] * b[c * 4 + 1]
                                   + a[8 + row] * b[c * 4 + 2]
                                   + a[12 + row] * b[c * 4 + 3];
                }
            }
            return r;
        }

        /// <summary>
        /// The matrix of a translation, as glTranslatef builds it
        /// </summary>
        /// <param name="x">Move along x</param>
        /// <param name="y">Move along y</param>
        /// <param name="z">Move along z</param>
        /// <returns>the translation matrix</returns>
        public static float[] TranslationMatrix(float x, float y, float z)
        {
            float[] m = new float[16];
            m[0] = m[5] = m[10] = m[15] = 1.0f;
            m[12] = x;
            m[13] = y;
            m[14] = z;
            return m;
        }

        /// <summary>
        /// The shortest rotation that turns one direction onto another
        /// </summary>
        /// <param name="from">Direction to turn</param>
        /// <param name="to">Direction to reach</param>
        /// <returns>the rotation as a unit quaternion {x, y, z, w}</returns>
        public static float[] RotationArcBetweenVectors(Vector from, Vector to)
        {
            from.Unit();
            to.Unit();
            float d = from | to;

            if (d < -0.999999f)
            {
                // Opposite directions: half a turn about any axis perpendicular to from.
                Vector axis = new Vector(1, 0, 0) & from;
                if (axis.Mag() < 0.000001f)
                {
                    axis = new Vector(0, 1, 0) & from;
                }
                axis.Unit();
                return new float[] { axis.X, axis.Y, axis.Z, 0.0f };
            }

            Vector c = from & to;
            float s = (float)Math.Sqrt((1.0f + d) * 2.0f);
            return new float[] { c.X / s, c.Y / s, c.Z / s, s / 2.0f };
        }

        /// <summary>
        /// Set m to the rotation matrix of a unit quaternion
        /// </summary>
        /// <param name="m">The matrix to fill (16 floats)</param>
        /// <param name="q">The quaternion {x, y, z, w}</param>
        public static void SetQuaternion(ref float[] m, float[] q)
        {
            float x = q[0], y = q[1], z = q[2], w = q[3];

            m[0] = 1.0f - 2.0f * (y * y + z * z);
            m[1] = 2.0f * (x * y + z * w);
            m[2] = 2.0f * (x * z - y * w);
            m[3] = 0.0f;

            m[4] = 2.0f * (x * y - z * w);
            m[5] = 1.0f - 2.0f * (x * x + z * z);
            m[6] = 2.0f * (y * z + x * w);
            m[7] = 0.0f;

            m[8] = 2.0f * (x * z + y * w);
            m[9] = 2.0f * (y * z - x * w);
            m[10] = 1.0f - 2.0f * (x * x + y * y);
            m[11] = 0.0f;

            m[12] = 0.0f;
            m[13] = 0.0f;
            m[14] = 0.0f;
            m[15] = 1.0f;
        }

        /// <summary>
        /// The inverse of a matrix
        /// </summary>
        /// <param name="m">The matrix</param>
        /// <returns>the inverse</returns>
        public static float[] Invert(float[] m)
        {
            // Cofactor expansion in double precision; the layout does not matter, since the
            // inverse of the transpose is the transpose of the inverse.
            double[] inv = new double[16];

            inv[0] = (double)m[5] * m[10] * m[15] - (double)m[5] * m[11] * m[14] - (double)m[9] * m[6] * m[15]
                   + (double)m[9] * m[7] * m[14] + (double)m[13] * m[6] * m[11] - (double)m[13] * m[7] * m[10];
            inv[4] = -(double)m[4] * m[10] * m[15] + (double)m[4] * m[11] * m[14] + (double)m[8] * m[6] * m[15]
                   - (double)m[8] * m[7] * m[14] - (double)m[12] * m[6] * m[11] + (double)m[12] * m[7] * m[10];
            inv[8] = (double)m[4] * m[9] * m[15] - (double)m[4] * m[11] * m[13] - (double)m[8] * m[5] * m[15]
                   + (double)m[8] * m[7] * m[13] + (double)m[12] * m[5] * m[11] - (double)m[12] * m[7] * m[9];
            inv[12] = -(double)m[4] * m[9] * m[14] + (double)m[4] * m[10] * m[13] + (double)m[8] * m[5] * m[14]
                    - (double)m[8] * m[6] * m[13] - (double)m[12] * m[5] * m[10] + (double)m[12] * m[6] * m[9];
            inv[1] = -(double)m[1] * m[10] * m[15] + (double)m[1] * m[11] * m[14] + (double)m[9] * m[2] * m[15]
                   - (double)m[9] * m[3] * m[14] - (double)m[13] * m[2] * m[11] + (double)m[13] * m[3] * m[10];
            inv[5] = (double)m[0] * m[10] * m[15] - (double)m[0] * m[11] * m[14] - (double)m[8] * m[2] * m[15]
                   + (double)m[8] * m[3] * m[14] + (double)m[12] * m[2] * m[11] - (double)m[12] * m[3] * m[10];
            inv[9] = -(double)m[0] * m[9] * m[15] + (double)m[0] * m[11] * m[13] + (double)m[8] * m[1] * m[15]
                   - (double)m[8] * m[3] * m[13] - (double)m[12] * m[1] * m[11] + (double)m[12] * m[3] * m[9];
            inv[13] = (double)m[0] * m[9] * m[14] - (double)m[0] * m[10] * m[13] - (double)m[8] * m[1] * m[14]
                    + (double)m[8] * m[2] * m[13] + (double)m[12] * m[1] * m[10] - (double)m[12] * m[2] * m[9];
            inv[2] = (double)m[1] * m[6] * m[15] - (double)m[1] * m[7] * m[14] - (double)m[5] * m[2] * m[15]
                   + (double)m[5] * m[3] * m[14] + (double)m[13] * m[2] * m[7] - (double)m[13] * m[3] * m[6];
            inv[6] = -(double)m[0] * m[6] * m[15] + (double)m[0] * m[7] * m[14] + (double)m[4] * m[2] * m[15]
                   - (double)m[4] * m[3] * m[14] - (double)m[12] * m[2] * m[7] + (double)m[12] * m[3] * m[6];
            inv[10] = (double)m[0] * m[5] * m[15] - (double)m[0] * m[7] * m[13] - (double)m[4] * m[1] * m[15]
                    + (double)m[4] * m[3] * m[13] + (double)m[12] * m[1] * m[7] - (double)m[12] * m[3] * m[5];
            inv[14] = -(double)m[0] * m[5] * m[14] + (double)m[0] * m[6] * m[13] + (double)m[4] * m[1] * m[14]
                    - (double)m[4] * m[2] * m[13] - (double)m[12] * m[1] * m[6] + (double)m[12] * m[2] * m[5];
            inv[3] = -(double)m[1] * m[6] * m[11] + (double)m[1] * m[7] * m[10] + (double)m[5] * m[2] * m[11]
                   - (double)m[5] * m[3] * m[10] - (double)m[9] * m[2] * m[7] + (double)m[9] * m[3] * m[6];
            inv[7] = (double)m[0] * m[6] * m[11] - (double)m[0] * m[7] * m[10] - (double)m[4] * m[2] * m[11]
                   + (double)m[4] * m[3] * m[10] + (double)m[8] * m[2] * m[7] - (double)m[8] * m[3] * m[6];
            inv[11] = -(double)m[0] * m[5] * m[11] + (double)m[0] * m[7] * m[9] + (double)m[4] * m[1] * m[11]
                    - (double)m[4] * m[3] * m[9] - (double)m[8] * m[1] * m[7] + (double)m[8] * m[3] * m[5];
            inv[15] = (double)m[0] * m[5] * m[10] - (double)m[0] * m[6] * m[9] - (double)m[4] * m[1] * m[10]
                    + (double)m[4] * m[2] * m[9] + (double)m[8] * m[1] * m[6] - (double)m[8] * m[2] * m[5];

            double det = m[0] * inv[0] + m[1] * inv[4] + m[2] * inv[8] + m[3] * inv[12];

            float[] result = new float[16];
            for (int i = 0; i < 16; i++)
            {
                result[i] = (float)(inv[i] / det);
            }
            return result;
        }
    }
}
