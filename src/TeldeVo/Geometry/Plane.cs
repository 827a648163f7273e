using System;
using System.Drawing;
using TeldeVo.Widgets;

namespace TeldeVo.Geometry
{
    /// <summary>
    /// A plane given by its normal and one point on it.
    /// </summary>
    [Serializable]
    public class Plane
    {
        private Vector _normal;
        private Vector _point;

        /// <summary>
        /// Create a plane
        /// </summary>
        /// <param name="normal">Normal of the plane</param>
        /// <param name="point">A point on the plane</param>
        public Plane(Vector normal, Vector point)
        {
            _normal = normal;
            _point = point;
        }

        /// <summary>
        /// Where the mouse ray under a window point hits the plane
        /// </summary>
        /// <param name="viewer">The viewer that gives the mouse ray</param>
        /// <param name="p">Window point of the mouse</param>
        /// <param name="widget">The widget whose local frame the plane is given in, or null for the world frame</param>
        /// <returns>the hit point in the same frame as the plane; Vector.NotValid when the ray is
        /// parallel to the plane or the plane lies behind the viewer</returns>
        public Vector IntersectWith(ViewerControl viewer, Point p, Widget3D widget)
        {
            Vector near, far;
            viewer.GetMouseRay(ref p, widget, out near, out far);

            Vector direction = far - near;
            float denom = direction | _normal;
            if (denom == 0.0f)
            {
                return Vector.NotValid;
            }

            // Fraction along near->far where the ray meets the plane.
            float t = ((_point - near) | _normal) / denom;
            if (t < 0.0f || float.IsNaN(t) || float.IsInfinity(t))
            {
                return Vector.NotValid;
            }
            return new Vector(near, far, t);
        }
    }
}
