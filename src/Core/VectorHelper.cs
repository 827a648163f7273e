using System;
using TeldeVo.Geometry;

namespace Core
{
    /// <summary>
    /// Conversions of directions: face normals to and from dip / dip direction.
    /// </summary>
    /// <remarks>
    /// The frame is x = east, y = north, z = up. Angles are in degrees: the dip is the tilt of the
    /// plane from the horizontal (0 to 90), the dip direction the azimuth of the downhill
    /// direction, clockwise from north (0 to 360).
    /// </remarks>
    public static class VectorHelper
    {
        /// <summary>
        /// Dip and dip direction of the plane with the given face normal
        /// </summary>
        /// <param name="normal">Face normal (any non-zero length)</param>
        /// <returns>X = dip, Y = dip direction (degrees), Z = 1 when the normal faces up (z &gt;= 0),
        /// -1 when it faces down</returns>
        public static Vector ConvertFaceN2DipDirectionDip(Vector normal)
        {
            normal.Unit();
            float facing = 1.0f;
            if (normal.Z < 0.0f)
            {
                // Dip and dip direction are those of the upward normal of the same plane.
                normal = -normal;
                facing = -1.0f;
            }

            double dip = Math.Acos(Math.Min(1.0, (double)normal.Z)) * 180.0 / Math.PI;
            double dipDirection = Math.Atan2(normal.X, normal.Y) * 180.0 / Math.PI;
            if (dipDirection < 0.0)
            {
                dipDirection += 360.0;
            }
            return new Vector((float)dip, (float)dipDirection, facing);
        }

        /// <summary>
        /// Unit face normal of the plane with the given dip and dip direction
        /// (the inverse of ConvertFaceN2DipDirectionDip)
        /// </summary>
        /// <param name="dip">Dip in degrees</param>
        /// <param name="dipDirection">Dip direction in degrees, clockwise from north</param>
        /// <param name="facing">Negative for a normal facing down, else up</param>
        /// <returns>the unit face normal</returns>
        public static Vector ConvertDipDirectionDip2FaceN(float dip, float dipDirection, float facing)
        {
            double d = dip * Math.PI / 180.0;
            double a = dipDirection * Math.PI / 180.0;
            Vector normal = new Vector((float)(Math.Sin(d) * Math.Sin(a)),
                                       (float)(Math.Sin(d) * Math.Cos(a)),
                                       (float)Math.Cos(d));
            if (facing < 0.0f)
            {
                normal = -normal;
            }
            return normal;
        }

        /// <summary>
        /// Direction in the global frame of a direction given in a widget's local frame, once the
        /// widget's rotation is applied (as Widget3D.GetLocalNormalOf does)
        /// </summary>
        /// <param name="direction">Direction with the widget's rotation applied</param>
        /// <returns>the unit direction in the global frame</returns>
        /// <remarks>
        /// A direction carries no translation, so after the rotation the frames differ only in
        /// scale: the result is the unit direction.
        /// </remarks>
        public static Vector LocalToGlobal(Vector direction)
        {
            direction.Unit();
            return direction;
        }
    }
}
