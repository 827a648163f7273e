using System;
using TeldeVo.Geometry;

namespace Core {
    internal class MathConstants {
        public const double Pi = 3.141592653589793;
        public const double TwoPi = 6.283185307179586;
        public const float Epsilon = 0.0001f;
        public enum SignedOffset {
            MinusTwo = -2,
            MinusOne = -1,
            Zero = 0,
            PlusOne = 1,
            PlusTwo = 2
        }
        /// <summary>
        /// Converts degrees to radians: Pi / 180.
        /// </summary>
        private const double DegreesToRadians = 0.017453292519943295;
        private const double RadiansToDegrees = 57.29577951308232;

        /// <summary>
        /// Face normal of the triangle abc (counter-clockwise winding), not scaled to unit length.
        /// </summary>
        /// <param name="a">First vertex</param>
        /// <param name="b">Second vertex</param>
        /// <param name="c">Third vertex</param>
        /// <returns>(b - a) x (c - a)</returns>
        public static Vector TriangleNormal(Vector a, Vector b, Vector c) {
            return (b - a) & (c - a);
        }

        /// <summary>
        /// Distance from a point to the segment ab.
        /// </summary>
        /// <param name="a">Start of the segment</param>
        /// <param name="b">End of the segment</param>
        /// <param name="p">The point</param>
        /// <returns>the distance from p to the nearest point of ab</returns>
        public static float DistanceToLine(Vector a, Vector b, Vector p) {
            Vector ab = b - a;
            float length2 = ab | ab;
            if (length2 == 0.0f) {
                return (p - a).Mag();
            }
            // Fraction along ab of the foot of the perpendicular, held to the segment.
            float t = ((p - a) | ab) / length2;
            t = Math.Max(0.0f, Math.Min(1.0f, t));
            return (p - new Vector(a, b, t)).Mag();
        }
    }
}
