/*
 * Stores an ordered vertex array and treats it as an open strip or a closed loop, keeping the
 * closed flag through Copy, Save and Restore. _nVertex counts the used slots of _vertices.
 * ClipArray applies that count to the array, and Validate and the Vertices and VertexCount getters
 * call it before reading Length. SnapToEdge finds the edge under the cursor by drawing each
 * segment in a colour built from its index and reading back one pixel. It then intersects the
 * mouse ray with that edge. OnPlaneFrontSide, OnPlane and SaveDXF walk the same segments, adding
 * the closing edge when the polyline is closed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using Core;
using TeldeVo;
using TeldeVo.Geometry;
using TeldeVo.Utilities;
using TeldeVo.IO;
using TeldeVo.Widgets;

namespace TeldeVo.Entities
{
    /// <summary>
    /// Polyline class
    /// </summary>
    [Serializable()]
    public class Polyline : Entity
    {
        #region data
        /// <summary>
        /// When true, the edge from the last vertex back to the first is included: RenderWire uses
        /// a line loop, SnapToEdge draws a wrap edge, and the plane methods and SaveDXF add that
        /// segment.
        /// </summary>
        private bool _closed;

        /// <summary>
        /// OpenGL enum values passed to the native calls in RenderWire and SnapToEdge.
        /// </summary>
        private const int GL_LINES = 0x0001;
        private const int GL_LINE_LOOP = 0x0002;
        private const int GL_LINE_STRIP = 0x0003;
        private const int GL_NORMALIZE = 0x0BA1;
        private const int GL_LIGHTING = 0x0B50;
        private const int GL_LINE_STIPPLE = 0x0B24;
        private const int GL_FRONT = 0x0405;
        private const int GL_PACK_ALIGNMENT = 0x0D05;
        private const int GL_RGB = 0x1907;
        private const int GL_UNSIGNED_BYTE = 0x1401;
        #endregion

        /// <summary>
        /// Number of used slots in _vertices, which can be longer. Loops run to this count, and
        /// Length is read only after ClipArray.
        /// </summary>
        protected int _nVertex;

        /// <summary>
        /// Constructor
        /// </summary>
        public Polyline()
        {
            _closed = false;
            _nVertex = 0;
            _att = new LineAttribute();
        }

        /// <summary>
        /// Create a polyline with specified vertices and color
        /// </summary>
        /// <param name="vertices">Array vertices</param>
        /// <param name="color">Color of custom drawn</param>
        public Polyline(Vector[] vertices, System.Drawing.Color color)
        {
            // The caller's array is copied, so later changes to it do not reach this polyline;
            // _closed keeps its default of false.
            _vertices = new Vector[vertices.Length];
            _nVertex = _vertices.Length;
            vertices.CopyTo(_vertices, 0);

            _att = new LineAttribute();
            _att.Color = color;
        }
        #region Methods
        /// <summary>
        /// Add a vertext
        /// </summary>
        /// <param name="pos">Position of the vertice</param>
        public virtual void AddVertex(Vector pos)
        {
            // The array and the count both go by reference, so the helper can replace the array
            // and advance _nVertex.
            ArrayHelper<Vector>.Push(pos, ref _vertices, ref _nVertex);
        }
        /// <summary>
        /// Adjusts the length of array
        /// </summary>
        protected virtual void ClipArray()
        {
            // Applies _nVertex to the array through ArrayHelper. Validate and the VertexCount and
            // Vertices getters call this before they read Length.
            ArrayHelper<Vector>.ClipArray(ref _vertices, _nVertex);
        }
        /// <summary>
        /// See Entity.Update
        /// </summary>
        public override void Update(ViewerControl viewer)
        {
            base.Update(viewer);
        }
        /// <summary>
        /// Draws the polyline as a line loop or a line strip
        /// </summary>
        internal override void RenderWire(ViewerControl viewer)
        {
            // Validate also trims the array and rejects fewer than two vertices, so the loops
            // below draw at least one segment.
            if (Validate() == false) return;

            if (_closed == true)
            {
                // A line loop makes OpenGL join the last vertex back to the first, so the closing
                // edge needs no extra vertex call.
                OpenGlNativeMethods.glBegin(GL_LINE_LOOP);
                for (int i = 0; i < _nVertex; i++)
                {
                    OpenGlNativeMethods.glVertex3fv(ref _vertices[i]);
                }
                OpenGlNativeMethods.glEnd();
            }
            else
            {
                OpenGlNativeMethods.glBegin(GL_LINE_STRIP);
                for (int i = 0; i < _nVertex; i++)
                {
                    OpenGlNativeMethods.glVertex3fv(ref _vertices[i]);
                }
                OpenGlNativeMethods.glEnd();
            }
        }

        internal override TeldeVo.Geometry.Vector SnapToEdge(ViewerControl viewer, System.Drawing.Point ptCursor, int tol, TeldeVo.Widgets.Widget3D outputPick)
        {
            // The viewport spans the whole control, so the cursor position maps directly to the
            // pixel that glReadPixels reads below.
            viewer.ChangeViewport(viewer.Width, viewer.Height);
            viewer.EnableSuppressedRenderer(true);
            viewer.EnableSuppressedSelectShown(true);
            viewer.BuffersSuppressedSelectShown(true);

            // color buffer is rendered
            viewer.ClearBuffers();

            if (outputPick != null)
            {
                outputPick.ApplyTransform();
            }


            // Lighting, normalization and stippling are switched off so each segment shows exactly
            // the flat colour from glColor3ub. This keeps the colour-to-index mapping exact and
            // the line unbroken under the cursor.
            OpenGlNativeMethods.glDisable(GL_NORMALIZE);
            OpenGlNativeMethods.glDisable(GL_LIGHTING);
            OpenGlNativeMethods.glDisable(GL_LINE_STIPPLE);

            int nv = _vertices.Length;
            // draw with color
            if (_closed == true)
            {
                // Each segment i is drawn as its own GL_LINES pair in a colour that encodes i, so
                // the pixel under the cursor identifies the segment. With four closed vertices,
                // segments 0 to 2 get indices 0 to 2, and the wrap edge 3→0 gets index 3.
                OpenGlNativeMethods.glBegin(GL_LINES);

                int i;
                for (i = 0; i < nv - 1; i++)
                {
                    System.Drawing.Color clr = RGBA.GetColorFromIndex(i);

                    OpenGlNativeMethods.glColor3ub(clr.R, clr.G, clr.B);

                    OpenGlNativeMethods.glVertex3f(_vertices[i].X, _vertices[i].Y, _vertices[i].Z);
                    OpenGlNativeMethods.glVertex3f(_vertices[i + 1].X, _vertices[i + 1].Y, _vertices[i + 1].Z);
                }

                // After the loop i equals nv-1, so the closing edge is coded with index nv-1;
                // nextCounter below wraps that index to vertex 0.
                System.Drawing.Color wrapClr = RGBA.GetColorFromIndex(i);

                OpenGlNativeMethods.glColor3ub(wrapClr.R, wrapClr.G, wrapClr.B);

                OpenGlNativeMethods.glVertex3f(_vertices[i].X, _vertices[i].Y, _vertices[i].Z);
                OpenGlNativeMethods.glVertex3f(_vertices[0].X, _vertices[0].Y, _vertices[0].Z);
            
                OpenGlNativeMethods.glEnd();
            }
            else
            {
                // An open polyline draws only segments 0 to nv-2, so no colour with index nv-1 is
                // drawn.
                OpenGlNativeMethods.glBegin(GL_LINES);
                int i;
                for (i = 0; i < nv - 1; i++)
                {
                    System.Drawing.Color clr = RGBA.GetColorFromIndex(i);

                    OpenGlNativeMethods.glColor3ub(clr.R, clr.G, clr.B);

                    OpenGlNativeMethods.glVertex3f(_vertices[i].X, _vertices[i].Y, _vertices[i].Z);
                    OpenGlNativeMethods.glVertex3f(_vertices[i + 1].X, _vertices[i + 1].Y, _vertices[i + 1].Z);
                }
                OpenGlNativeMethods.glEnd();
            }

            // read color at point
            byte[] data = new byte[3];

            // get to the correct buffer
            OpenGlNativeMethods.glReadBuffer(GL_FRONT);

            // Pack alignment 1 stops OpenGL from padding rows for the 3-byte read. The row is
            // flipped because window y grows downward and OpenGL y grows upward: with Height 600,
            // cursor y 10 reads row 589.
            OpenGlNativeMethods.glPixelStorei(GL_PACK_ALIGNMENT, 1);
            OpenGlNativeMethods.glReadPixels(ptCursor.X, viewer.Height - 1 - ptCursor.Y, 1, 1, GL_RGB, GL_UNSIGNED_BYTE, data);

            // Alpha is set to 0; only the three RGB bytes feed ToIndex.
            System.Drawing.Color newClr = System.Drawing.Color.FromArgb(0, data[0], data[1], data[2]);

            // convert the pixel value to GLushort
            RGBA rgba = new RGBA(newClr);
            int pickCounter = rgba.ToIndex();

            // The next vertex index wraps with modulo, which gives 0 for the closing edge of a
            // closed polyline. A picked index of nv or more returns NotValid.
            int nextCounter = (pickCounter + 1) % nv;
            if (nextCounter >= nv || pickCounter >= nv)
            {
                return TeldeVo.Geometry.Vector.NotValid;
            }

            Vector v1 = _vertices[pickCounter];
            Vector v2 = _vertices[nextCounter];

            Vector ptPick = TeldeVo.Geometry.Vector.NotValid;

            // collecting picking ray
            Vector o, p;
            o = new Vector();
            p = new Vector();

            // o and p are two points on the mouse ray; their difference, normalized, is the unit
            // direction d used by the formulas below.
            viewer.GetMouseRay(ref ptCursor, outputPick, out o, out p);

            Vector picked = p - o;
            picked.Unit();

            // d1 = v2 - v1
            float mag_d1 = (v2 - v1).Mag();
            // A zero-length segment from a repeated vertex has no direction, so nothing is picked.
            if( mag_d1 == 0 ) return ptPick;

            // N is the cross term of d and e = v2 - v1, divided by |e|. Its length falls below
            // 0.0001 when the ray runs nearly parallel to the segment, and the snap is abandoned.
            Vector N = (picked & (v2 - v1)) / mag_d1;

            float magN = N.Mag();
            if (magN < 0.0001) return ptPick;

            float d_p = picked | (v2 - v1);
            // d is |e|² − (d·e)², the denominator of the closest-point parameter; it is zero for a
            // parallel ray.
            float d = mag_d1 * mag_d1 - d_p * d_p;
            if (d == 0) return ptPick;

            // t locates the point on v1 + t·e that is closest to the ray o + s·d. Example: v1 =
            // (0,0,0), v2 = (2,0,0), o = (1,0,5), d = (0,0,-1). Then |e|² = 4, d·e = 0 and
            // (o−v1)·e = 2, so t = 2/4 = 0.5 and the snap point is (1,0,0).
            float t = (-(o - v1 | picked) * (v2 - v1 | picked) + (o - v1 | v2 - v1)) / d;

            // Only points strictly inside the segment count; t of exactly 0 or 1, or beyond either
            // end, leaves NotValid.
            if (0 < t && t < 1)
            {
                ptPick = v1 + (v2 - v1) * t;
            }

            return ptPick;
        }

        /// <summary>
        /// See Entity.Clear
        /// </summary>
        public override void Clear()
        {
            base.Clear();
            // With no array and a count of 0, Validate returns false, so rendering and the plane
            // methods skip this polyline until vertices are set again.
            _vertices = null;
            _nVertex = 0;
        }
        /// <summary>
        /// See Entity.Copy
        /// </summary>
        public override void Copy(VTPObject source)
        {
            base.Copy(source);
            // source must be a Polyline or a subclass, otherwise the cast throws
            // InvalidCastException; beyond base.Copy, only the closed flag is copied here.
            Polyline poly = (Polyline)source;
            _closed = poly.Closed;
        }

        /// <summary>
        /// See Entity.Clone
        /// </summary>
        public override VTPObject Clone()
        {
            Polyline polyline = new Polyline();
            // Copy fills the new instance, so the clone carries whatever base.Copy copies plus the
            // closed flag.
            polyline.Copy(this);
            return polyline;
        }

        /// <summary>
        /// See Entity.Save
        /// </summary>
        public override void Save(BinaryWriter bw)
        {
            base.Save(bw);
            // The closed flag is written after the base fields, and Restore reads it in the same
            // position, so the two methods must change together.
            bw.Write(this._closed);
        }
        /// <summary>
        /// See Entity.Restore
        /// </summary>
        public override void Restore(BinaryReader br)
        {
            base.Restore(br);
            _closed = br.ReadBoolean();
        }
        /// <summary>
        /// See Entity.Validate
        /// </summary>

        public override bool Validate()
        {
            // ClipArray runs first so the Length checks see only the used vertices.
            ClipArray();

            if (_vertices == null) return false;
            // A single vertex cannot form a segment, so fewer than two vertices fail validation.
            if (_vertices.Length < 2) return false;

            return true;
        }
        #endregion

        #region property

        /// <summary>
        /// Gets or sets closed or not
        /// </summary>
        [Description("Determines whether the polyline is closed or not")]
        public virtual bool Closed
        {
            get
            {
                return _closed;
            }
            set
            {
                if (_closed != value)
                {
                    _closed = value;
                }
            }
        }


        /// <summary>
        /// Gets count of vertices in this polyline
        /// </summary>
        [Description("The count of vertices of current instance")]
        public int VertexCount
        {
            get
            {
                // Trims the array first so that Length equals the used count.
                ClipArray();
                return _vertices.Length;
            }
        }

        /// <summary>
        /// Gets or sets array of vertices
        /// </summary>
        [Browsable(false)]
        public override Vector[] Vertices
        {
            get
            {
                // Returns the internal trimmed array, not a copy, so changing its elements changes
                // the polyline.
                ClipArray();
                return _vertices;
            }
            set
            {
                // The given array is stored without copying, and the count is taken from its whole
                // length.
                this._vertices = value;
                this._nVertex = value.Length;
            }
        }

        /// <summary>
        /// Gets or sets width of line
        /// </summary>
        [Description("The width of line")]
        public int Width
        {
            get
            {
                // Both constructors set _att to a LineAttribute, which this cast requires.
                return ((LineAttribute)_att).Width;
            }
            set
            {
                ((LineAttribute)_att).Width = value;
            }
        }

        /// <summary>
        /// Gets or sets style of line
        /// </summary>
        [Description("The style of line")]
        public DashStyle Style
        {
            get
            {
                return ((LineAttribute)_att).Style;
            }
            set
            {
                ((LineAttribute)_att).Style = value;
            }
        }

        #endregion

        /// <summary>
        /// See Entity.OnPlaneFrontSide
        /// </summary>
        public override Entity OnPlaneFrontSide(TeldeVo.Geometry.Vector origin, TeldeVo.Geometry.Vector normal)
        {
            // An entity lying wholly in front of the plane is returned as itself rather than as a
            // copy.
            if (!Validate()) return null;

            if (IsAllFrontSide(origin, normal)) return this;

            Lines line = new Lines();
            if (_closed == true)
            {
                // j trails i and starts at the last vertex, so the first pair is the closing edge.
                // With 4 vertices the pairs are (3,0), (0,1), (1,2), (2,3).
                int j = _nVertex - 1;
                for (int i = 0; i < _nVertex; i++)
                {
                    // A null result means nothing of the segment is kept; each surviving piece is
                    // added in this polyline's colour.
                    Vector[] s = PlaneClipper.PlaneCut(_vertices[j], _vertices[i], origin, normal);
                    if (s != null)
                    {
                        line.AddLine(s, _att.Color);
                    }
                    j = i;
                }
            }
            else
            {
                for (int i = 0; i < _nVertex - 1; i++)
                {
                    Vector[] s = PlaneClipper.PlaneCut(_vertices[i], _vertices[i + 1], origin, normal);
                    if (s != null)
                    {
                        line.AddLine(s, _att.Color);
                    }
                }
            }
            // Returns null rather than an empty Lines when every segment was cut away.
            if (line.LineCount == 0) return null;
            return line;
        }

        /// <summary>
        /// See Entity.OnPlane
        /// </summary>
        public override Entity OnPlane(TeldeVo.Geometry.Vector origin, TeldeVo.Geometry.Vector normal)
        {
            if (!Validate()) return null;

            VertexSet vert = new VertexSet();
            if (_closed == true)
            {
                // Uses the same trailing-index walk as OnPlaneFrontSide, so the closing edge is
                // tested first.
                int j = _nVertex - 1;
                for (int i = 0; i < _nVertex; i++)
                {
                    Vector v = PlaneClipper.PlaneCross(_vertices[j], _vertices[i], origin, normal);
                    // A segment that does not cross the plane yields an invalid vector and adds
                    // nothing.
                    if (v.IsValid())
                    {
                        vert.AddVertex(v, _att.Color);
                    }
                    j = i;
                }
            }
            else
            {
                for (int i = 0; i < _nVertex - 1; i++)
                {
                    Vector v = PlaneClipper.PlaneCross(_vertices[i], _vertices[i + 1], origin, normal);
                    if (v.IsValid())
                    {
                        vert.AddVertex(v, _att.Color);
                    }
                }
            }
            // No crossing at all gives null rather than an empty set.
            if (vert.VertexCount == 0) return null;
            return vert;
        }
        /// <summary>
        /// See Entity.SaveDXF
        /// </summary>
        public override void SaveDXF(TextWriter tw)
        {
            // Each segment becomes a separate DXF line between consecutive vertices, read through
            // the Vertices getter, which trims the array on each call.
            for (int i = 0; i < _nVertex - 1; i++)
            {
                DXFExporter.WriteLine(this.Vertices[i], this.Vertices[i + 1], Color, this.Name, tw);
            }
            if (_closed == true)
            {
                // The edge from the last vertex back to the first is written only for a closed
                // polyline.
                DXFExporter.WriteLine(this.Vertices[_nVertex - 1], this.Vertices[0], Color, this.Name, tw);
            }
        }
    }
}
