using System;

namespace TeldeVo.Geometry
{
    /// <summary>
    /// A pair of floats: a texture coordinate (s, t), a (max, min) pair or a polygon offset
    /// (factor, units). Only X and Y are stored, in that order.
    /// </summary>
    [Serializable]
    public struct Vector2F
    {
        /// <summary>First value</summary>
        public float X;

        /// <summary>Second value</summary>
        public float Y;

        /// <summary>
        /// Create a pair from its values
        /// </summary>
        /// <param name="x">First value</param>
        /// <param name="y">Second value</param>
        public Vector2F(float x, float y)
        {
            X = x;
            Y = y;
        }
    }
}
