using System;
using System.IO;

namespace TeldeVo.Geometry
{
    /// <summary>
    /// A point or direction in 3D space.
    /// </summary>
    /// <remarks>
    /// Only the three floats X, Y, Z are stored, in that order: a Vector is handed by reference to
    /// glVertex3fv/glNormal3fv and arrays of it are uploaded as 12 bytes per point.
    /// </remarks>
    [Serializable]
    public struct Vector
    {
        /// <summary>X coordinate</summary>
        public float X;

        /// <summary>Y coordinate</summary>
        public float Y;

        /// <summary>Z coordinate</summary>
        public float Z;

        /// <summary>
        /// The invalid vector (all coordinates NaN), returned when there is no hit or no result.
        /// </summary>
        public static readonly Vector NotValid = new Vector(float.NaN, float.NaN, float.NaN);

        /// <summary>
        /// Create a vector from its coordinates
        /// </summary>
        /// <param name="x">X coordinate</param>
        /// <param name="y">Y coordinate</param>
        /// <param name="z">Z coordinate</param>
        public Vector(float x, float y, float z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        /// <summary>
        /// Create the point at fraction t on the way from a to b: a + (b - a) * t
        /// </summary>
        /// <param name="a">Start point (t = 0)</param>
        /// <param name="b">End point (t = 1)</param>
        /// <param name="t">Fraction along ab</param>
        public Vector(Vector a, Vector b, float t)
        {
            X = a.X + (b.X - a.X) * t;
            Y = a.Y + (b.Y - a.Y) * t;
            Z = a.Z + (b.Z - a.Z) * t;
        }

        /// <summary>
        /// Whether the vector holds numbers (it is not NotValid)
        /// </summary>
        /// <returns>true if no coordinate is NaN</returns>
        public bool IsValid()
        {
            return !(float.IsNaN(X) || float.IsNaN(Y) || float.IsNaN(Z));
        }

        /// <summary>
        /// Set the vector to (0, 0, 0)
        /// </summary>
        public void Zero()
        {
            X = 0.0f;
            Y = 0.0f;
            Z = 0.0f;
        }

        /// <summary>
        /// Scale the vector to unit length. A zero vector stays zero.
        /// </summary>
        public void Unit()
        {
            float mag = Mag();
            if (mag > 0.0f)
            {
                X /= mag;
                Y /= mag;
                Z /= mag;
            }
        }

        /// <summary>
        /// Length of the vector
        /// </summary>
        /// <returns>the length</returns>
        public float Mag()
        {
            return (float)Math.Sqrt(X * X + Y * Y + Z * Z);
        }

        /// <summary>
        /// The unsigned angle between two vectors
        /// </summary>
        /// <param name="a">First vector</param>
        /// <param name="b">Second vector</param>
        /// <returns>angle in radians, 0 to Pi; 0 when either vector has zero length</returns>
        public static double AngleBetweenTwoVectors(Vector a, Vector b)
        {
            double mags = (double)a.Mag() * b.Mag();
            if (mags == 0.0)
            {
                return 0.0;
            }
            double cos = (a | b) / mags;
            // Rounding can take the cosine just outside [-1, 1].
            if (cos > 1.0) cos = 1.0;
            if (cos < -1.0) cos = -1.0;
            return Math.Acos(cos);
        }

        /// <summary>
        /// Write the vector to a binary stream
        /// </summary>
        /// <param name="bw">The writer</param>
        public void Save(BinaryWriter bw)
        {
            bw.Write(X);
            bw.Write(Y);
            bw.Write(Z);
        }

        /// <summary>
        /// Read the vector from a binary stream, as written by Save
        /// </summary>
        /// <param name="br">The reader</param>
        public void Restore(BinaryReader br)
        {
            X = br.ReadSingle();
            Y = br.ReadSingle();
            Z = br.ReadSingle();
        }

        /// <summary>Sum of two vectors</summary>
        public static Vector operator +(Vector a, Vector b)
        {
            return new Vector(a.X + b.X, a.Y + b.Y, a.Z + b.Z);
        }

        /// <summary>Difference of two vectors</summary>
        public static Vector operator -(Vector a, Vector b)
        {
            return new Vector(a.X - b.X, a.Y - b.Y, a.Z - b.Z);
        }

        /// <summary>Opposite vector</summary>
        public static Vector operator -(Vector a)
        {
            return new Vector(-a.X, -a.Y, -a.Z);
        }

        /// <summary>Vector scaled by a number</summary>
        public static Vector operator *(Vector a, float s)
        {
            return new Vector(a.X * s, a.Y * s, a.Z * s);
        }

        /// <summary>Vector divided by a number</summary>
        public static Vector operator /(Vector a, float s)
        {
            return new Vector(a.X / s, a.Y / s, a.Z / s);
        }

        /// <summary>Cross product a x b</summary>
        public static Vector operator &(Vector a, Vector b)
        {
            return new Vector(a.Y * b.Z - a.Z * b.Y,
                              a.Z * b.X - a.X * b.Z,
                              a.X * b.Y - a.Y * b.X);
        }

        /// <summary>Dot product a . b</summary>
        public static float operator |(Vector a, Vector b)
        {
            return a.X * b.X + a.Y * b.Y + a.Z * b.Z;
        }

        /// <summary>Exact equality of the coordinates</summary>
        public static bool operator ==(Vector a, Vector b)
        {
            return a.X == b.X && a.Y == b.Y && a.Z == b.Z;
        }

        /// <summary>Inequality of the coordinates</summary>
        public static bool operator !=(Vector a, Vector b)
        {
            return !(a == b);
        }

        /// <summary>
        /// See Object.Equals
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj is Vector && this == (Vector)obj;
        }

        /// <summary>
        /// See Object.GetHashCode
        /// </summary>
        public override int GetHashCode()
        {
            return X.GetHashCode() ^ (Y.GetHashCode() << 7) ^ (Z.GetHashCode() << 14);
        }
    }
}
