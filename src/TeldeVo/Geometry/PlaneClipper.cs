using System;
using System.Collections.Generic;

namespace TeldeVo.Geometry
{
    /// <summary>
    /// Cuts segments and polygons by a plane. The plane is given by a point on it (origin) and its
    /// normal; a point v is on the front side when (v - origin) | normal &gt;= 0.
    /// </summary>
    public static class PlaneClipper
    {
        /// <summary>
        /// The part of segment ab on the front side of the plane
        /// </summary>
        /// <param name="a">Start of the segment</param>
        /// <param name="b">End of the segment</param>
        /// <param name="origin">A point on the plane</param>
        /// <param name="normal">Normal of the plane</param>
        /// <returns>the two end points of the front part, in the direction a to b; null if no part
        /// of the segment of non-zero length lies in front</returns>
        public static Vector[] PlaneCut(Vector a, Vector b, Vector origin, Vector normal)
        {
            float da = (a - origin) | normal;
            float db = (b - origin) | normal;
            bool aFront = da >= 0.0f;
            bool bFront = db >= 0.0f;

            if (aFront && bFront)
            {
                return new Vector[] { a, b };
            }
            if (!aFront && !bFront)
            {
                return null;
            }

            Vector cross = Crossing(a, b, da, db);
            Vector[] part = aFront ? new Vector[] { a, cross } : new Vector[] { cross, b };
            // A segment that only touches the plane from behind has no front part.
            if (part[0] == part[1])
            {
                return null;
            }
            return part;
        }

        /// <summary>
        /// The point where segment ab crosses the plane
        /// </summary>
        /// <param name="a">Start of the segment</param>
        /// <param name="b">End of the segment</param>
        /// <param name="origin">A point on the plane</param>
        /// <param name="normal">Normal of the plane</param>
        /// <returns>the crossing point; Vector.NotValid when a and b are on the same side</returns>
        public static Vector PlaneCross(Vector a, Vector b, Vector origin, Vector normal)
        {
            float da = (a - origin) | normal;
            float db = (b - origin) | normal;
            if ((da >= 0.0f) == (db >= 0.0f))
            {
                return Vector.NotValid;
            }
            return Crossing(a, b, da, db);
        }

        /// <summary>
        /// The part of a polygon, with its vertex normals, on the front side of the plane
        /// </summary>
        /// <param name="vertices">Polygon vertices</param>
        /// <param name="normals">Vertex normals (may be null)</param>
        /// <param name="origin">A point on the plane</param>
        /// <param name="normal">Normal of the plane</param>
        /// <param name="verticesOut">Vertices of the front part</param>
        /// <param name="normalsOut">Normals of the front part (null if normals is null)</param>
        /// <returns>true if the front part is a polygon (three vertices or more)</returns>
        public static bool Clip(Vector[] vertices, Vector[] normals, Vector origin, Vector normal,
            out Vector[] verticesOut, out Vector[] normalsOut)
        {
            float[] valuesOut;
            return ClipPolygon(vertices, normals, null, origin, normal, out verticesOut, out normalsOut, out valuesOut);
        }

        /// <summary>
        /// The segment where a polygon meets the plane
        /// </summary>
        /// <param name="vertices">Polygon vertices</param>
        /// <param name="origin">A point on the plane</param>
        /// <param name="normal">Normal of the plane</param>
        /// <param name="segment">The two end points of the cut</param>
        /// <returns>true if the plane cuts the polygon</returns>
        public static bool Clip(Vector[] vertices, Vector origin, Vector normal, out Vector[] segment)
        {
            float[] segmentValues;
            return CutPolygon(vertices, null, origin, normal, out segment, out segmentValues);
        }

        /// <summary>
        /// The part of a polygon, with its vertex normals and contour values, on the front side of
        /// the plane. Normals and values of new vertices are interpolated along the cut edges.
        /// </summary>
        /// <param name="vertices">Polygon vertices</param>
        /// <param name="normals">Vertex normals (may be null)</param>
        /// <param name="values">Contour values of the vertices</param>
        /// <param name="origin">A point on the plane</param>
        /// <param name="normal">Normal of the plane</param>
        /// <param name="verticesOut">Vertices of the front part</param>
        /// <param name="normalsOut">Normals of the front part (null if normals is null)</param>
        /// <param name="valuesOut">Contour values of the front part</param>
        /// <returns>true if the front part is a polygon (three vertices or more)</returns>
        public static bool OnPlaneFrontSide(Vector[] vertices, Vector[] normals, float[] values,
            Vector origin, Vector normal,
            out Vector[] verticesOut, out Vector[] normalsOut, out float[] valuesOut)
        {
            return ClipPolygon(vertices, normals, values, origin, normal, out verticesOut, out normalsOut, out valuesOut);
        }

        /// <summary>
        /// The segment where a polygon meets the plane, with contour values interpolated at its
        /// end points
        /// </summary>
        /// <param name="vertices">Polygon vertices</param>
        /// <param name="values">Contour values of the vertices</param>
        /// <param name="origin">A point on the plane</param>
        /// <param name="normal">Normal of the plane</param>
        /// <param name="segment">The two end points of the cut</param>
        /// <param name="segmentValues">The contour values at the two end points</param>
        /// <returns>true if the plane cuts the polygon</returns>
        public static bool OnPlane(Vector[] vertices, float[] values, Vector origin, Vector normal,
            out Vector[] segment, out float[] segmentValues)
        {
            return CutPolygon(vertices, values, origin, normal, out segment, out segmentValues);
        }

        /// <summary>
        /// Point where ab crosses the plane, from the signed distances of a and b
        /// </summary>
        private static Vector Crossing(Vector a, Vector b, float da, float db)
        {
            return new Vector(a, b, da / (da - db));
        }

        /// <summary>
        /// Sutherland-Hodgman clip of one polygon against the front side of the plane.
        /// </summary>
        private static bool ClipPolygon(Vector[] vertices, Vector[] normals, float[] values,
            Vector origin, Vector normal,
            out Vector[] verticesOut, out Vector[] normalsOut, out float[] valuesOut)
        {
            int n = vertices.Length;
            List<Vector> vOut = new List<Vector>(n + 1);
            List<Vector> nOut = normals != null ? new List<Vector>(n + 1) : null;
            List<float> valOut = values != null ? new List<float>(n + 1) : null;

            float[] d = new float[n];
            for (int i = 0; i < n; i++)
            {
                d[i] = (vertices[i] - origin) | normal;
            }

            // Edge j->i for every vertex i, j being the previous vertex.
            int j = n - 1;
            for (int i = 0; i < n; i++)
            {
                bool jFront = d[j] >= 0.0f;
                bool iFront = d[i] >= 0.0f;
                // A front end point lying on the plane is itself the crossing and is added as a
                // vertex, so no second copy is made.
                if (jFront != iFront && d[j] != 0.0f && d[i] != 0.0f)
                {
                    float t = d[j] / (d[j] - d[i]);
                    vOut.Add(new Vector(vertices[j], vertices[i], t));
                    if (nOut != null)
                    {
                        Vector vn = new Vector(normals[j], normals[i], t);
                        vn.Unit();
                        nOut.Add(vn);
                    }
                    if (valOut != null)
                    {
                        valOut.Add(values[j] + (values[i] - values[j]) * t);
                    }
                }
                if (iFront)
                {
                    vOut.Add(vertices[i]);
                    if (nOut != null) nOut.Add(normals[i]);
                    if (valOut != null) valOut.Add(values[i]);
                }
                j = i;
            }

            if (vOut.Count < 3)
            {
                verticesOut = null;
                normalsOut = null;
                valuesOut = null;
                return false;
            }
            verticesOut = vOut.ToArray();
            normalsOut = nOut != null ? nOut.ToArray() : null;
            valuesOut = valOut != null ? valOut.ToArray() : null;
            return true;
        }

        /// <summary>
        /// The first two points where the edges of a polygon cross the plane.
        /// </summary>
        private static bool CutPolygon(Vector[] vertices, float[] values, Vector origin, Vector normal,
            out Vector[] segment, out float[] segmentValues)
        {
            int n = vertices.Length;
            Vector[] points = new Vector[2];
            float[] pointValues = new float[2];
            int found = 0;

            int j = n - 1;
            for (int i = 0; i < n && found < 2; i++)
            {
                float dj = (vertices[j] - origin) | normal;
                float di = (vertices[i] - origin) | normal;
                if ((dj >= 0.0f) != (di >= 0.0f))
                {
                    float t = dj / (dj - di);
                    points[found] = new Vector(vertices[j], vertices[i], t);
                    if (values != null)
                    {
                        pointValues[found] = values[j] + (values[i] - values[j]) * t;
                    }
                    found++;
                }
                j = i;
            }

            // Two distinct points make a cut; a polygon touching the plane in one point does not.
            if (found < 2 || points[0] == points[1])
            {
                segment = null;
                segmentValues = null;
                return false;
            }
            segment = points;
            segmentValues = values != null ? pointValues : null;
            return true;
        }
    }
}
