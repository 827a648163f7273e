/*
 * Polygon meshes whose vertices each carry a scalar value, drawn as a contour by turning each
 * value into a one-dimensional texture coordinate through a color ramp. PolygonsWithContour keeps
 * the values in _values, parallel to the base vertex arrays, so vertex k of polygon p has its
 * value at GetObjectStart(p) + k. SolidsWithContour adds _endPolygon, which groups runs of
 * consecutive polygons into solids. Values enter through the AddVertex/AddPolygon overloads or
 * SetContourValueAt, which raises _contourValueChanged; GenerateContour with the matching ramp
 * must then run to rebuild the texture coordinates that RenderContour draws. Clipping against a
 * plane builds new entities of these types, and cut solids are closed by a cap polygon built in
 * GenerateCap.
 */
using System;
using System.Collections.Generic;
using System.Drawing; using System.Windows.Forms;
using TeldeVo.Geometry;
using TeldeVo.Utilities;
using TeldeVo.Widgets;
using TeldeVo.IO;
using Core;

using System.ComponentModel;
using System.IO;

namespace TeldeVo.Entities
{
    /// <summary>
    /// The polygons in this container can show contour
    /// </summary>
    [Serializable]
    public class PolygonsWithContour : Polygons, IContourable
    {
        /// <summary>
        /// OpenGL enum values passed to the native calls below; they equal the OpenGL constants of
        /// the same names.
        /// </summary>
        private const int GL_ARRAY_BUFFER = 34962;
        private const int GL_STATIC_DRAW = 35044;
        private const int GL_VERTEX_ARRAY = 32884;
        private const int GL_NORMAL_ARRAY = 32885;
        private const int GL_COLOR_ARRAY = 32886;
        private const int GL_TEXTURE_COORD_ARRAY = 32888;
        private const int GL_UNSIGNED_BYTE = 5121;
        private const int GL_FLOAT = 5126;

        /// <summary>
        /// A flag which indicates the contour value is changed.
        /// </summary>
        protected bool _contourValueChanged;

        /// <summary>
        /// Checked by RenderContour and reported through IsTextureShown; the constructor sets it
        /// true.
        /// </summary>
        private bool _showContour;
        /// <summary>
        /// ID of the color ramp this entity belongs to; GenerateContour and RenderContour do
        /// nothing when handed a different ramp ID.
        /// </summary>
        private uint _colorRamp;
        
        ///<summary>Contructor </summary> 
        public PolygonsWithContour()
            : base()
		{
		    // Marks texture 1 as present, the slot that _texCoord1 fills, and contour display
		    // starts switched on.
		    _hasTexture1 = true;
		    _showContour = true;
	    }
        /// <summary>
        /// Add one point into this container.
        /// </summary>
        /// <param name="v">A vertex to be added!</param>
        /// <param name="value"></param>
        public virtual void AddVertex(Vector v, float value) {

            // The base call appends the vertex, so its index is _nVertex - 1 right afterwards;
            // storing the value at that same index keeps _values parallel to the vertices.
            base.AddVertex (v);
            SetValueAt(_nVertex - 1, value); 
		}
        /// <summary>
        /// Add one point into this container.
        /// </summary>
        /// <param name="v">A vertex to be added!</param>
        /// <param name="value"></param>
        public virtual void AddVertex(Vector v, float value, Vector normal) {

            // Same indexing as the overload above, with a per-vertex normal passed to the base.
            base.AddVertex(v, normal); 
            SetValueAt(_nVertex - 1, value); 
		}
       
        /// <summary>
        /// Add one polygon into this container
        /// </summary>
        /// <param name="vertices">vertex array, 0 --> 1 --> 2 ... is the one direction of the polygon</param>
        /// <param name="values">Scalar values for the vertices</param> 
        public virtual void AddPolygon(Vector[] vertices, float[] values) {

            // The base adds the polygon as the last object and colors it black, so its index is
            // _nObject - 1 below.
            base.AddPolygon(vertices, Color.Black);

		    // First vertex index of the new polygon; values[i] goes to vertex start + i, so values
		    // needs at least vertices.Length entries or the loop throws IndexOutOfRangeException.
		    int start = GetObjectStart(_nObject-1);
		    for(int i=0; i<vertices.Length; i++)
			    SetValueAt(i+start, values[i]);
	    }

        /// <summary>
        /// Each vertex has color too!
        /// </summary>
        /// <param name="vertices"></param>
        /// <param name="normals"></param>
        /// <param name="values"></param>
        public virtual void AddPolygon(Vector[] vertices, Vector[] normals, float[] values, RGBA color) {
		    // Adds the polygon with one normal per vertex through the inherited overload; the
		    // values are then placed exactly as in the overload above.
		    AddPolygon(vertices, color, normals);

		    int start = GetObjectStart(_nObject-1);
		    for(int i=0; i<vertices.Length; i++)
			    SetValueAt(i+start, values[i]);
	    }

        /// <summary>
        /// Add one polygons with constant normal
        /// </summary>
        /// <param name="vertices"></param>
        /// <param name="normal"></param>
        /// <param name="values"></param>
        /// <param name="color"></param>
        public virtual void AddPolygon(Vector[] vertices, Vector normal, float[] values, RGBA color)
        {
		    base.AddPolygon(vertices, color, normal);
		    int start = GetObjectStart(_nObject-1);
		    // Copies values.Length entries into _values starting at the polygon's first vertex
		    // slot, so values should hold one entry per vertex.
		    Array.Copy(values, 0, _values, start, values.Length);
        }
        /// <summary>
        /// Get the bound of the values!
        /// </summary>
        /// <returns>x-- the maximum value. y -- the minimum value</returns>
        public Vector2F GetMaxMinValue() {
            // Called first so the loop sees _values as ClipArray leaves it.
            ClipArray();

            // X starts at negative infinity and Y at positive infinity, so any finite value
            // replaces both; with no values the pair comes back unchanged, and NaN values never
            // win a comparison. Example: values {2, -1, 5} give X = 5 and Y = -1.
            Vector2F minMax = new Vector2F( float.NegativeInfinity,
                                            float.PositiveInfinity);
            foreach (float value in _values) {
                if (minMax.X < value)
                    minMax.X = value;
                if (minMax.Y > value)
                    minMax.Y = value;

            }
            return minMax;
        }

        #region IContourable Members
        /// <summary>
        /// A flag which indicates the contour value is changed.
        /// Application must call "GenerateContour" to update the texture and
        /// reset this flag to false.
        /// </summary>
        public bool IsContourValueChanged() {
            return _contourValueChanged;
        }

        /// <summary>
        /// set the colorramp ID
        /// </summary>
        /// <param name="index"></param>
        public void SetColorRampID(uint index) {
            // Changing the ramp marks the entity for update through _updateRequired but leaves
            // _contourValueChanged untouched.
            _colorRamp = index;
            _updateRequired = true; 
        }

        /// <summary>
        /// Get the colorramp ID
        /// </summary>
        /// <returns></returns>
        public uint GetColorRampID() {
            return _colorRamp;
        }

        /// <summary>
        /// This function is used to generate the contour. Each vertex might be
        /// assigned a scalar value.
        /// </summary>
        public void GenerateContour(ColorRamp colorRamp) {

            // Every entity may be handed every ramp; only entities bound to this ramp's ID rebuild
            // their coordinates.
            if (_colorRamp != colorRamp.ID)
                return;

            // One float texture coordinate per vertex, taken from the ramp for that vertex's
            // value; the array is rebuilt on each call.
            _texCoord1 = new float[VertexCount];
            for (int i = 0; i < _texCoord1.Length; i++)
                _texCoord1[i] = colorRamp.GenerateTexture(_values[i]);

            // With vertex buffer objects the coordinates are also uploaded to _vboTexture1, sized
            // VertexCount * 4 bytes because each coordinate is a 4-byte float; without VBOs
            // RenderContour reads _texCoord1 directly.
            if (ViewerControl.UsingVBO())
            {
                OpenGlNativeMethods.glBindBuffer(GL_ARRAY_BUFFER, _vboTexture1);
                OpenGlNativeMethods.glBufferData(GL_ARRAY_BUFFER, VertexCount * 4, _texCoord1, GL_STATIC_DRAW);
            }

            // Cleared only after the coordinates exist, so IsContourValueChanged stays true until
            // a matching ramp has been applied.
            _contourValueChanged = false;

        }

        /// <summary>
        /// Render this instance only the contour part. This function might be useful
        /// with save/restore state when sequencial images are generated.
        /// </summary>
        public void RenderContour(ViewerControl viewer, uint colorRampID) {
            // The checks run in order: wrong ramp, failed Validate, contour hidden, then
            // BeginRendering refusing; any of them skips drawing before any client state is
            // enabled.
            if (_colorRamp != colorRampID)
                return;

            if (!Validate())
                return;

            if (!_showContour)
                return;

            if (!_att.BeginRendering(viewer, Picked))
                return;

            // Normals, per-vertex colors, one-component texture coordinates and positions are
            // enabled for Draw, and each is disabled again after drawing.
            OpenGlNativeMethods.glEnableClientState(GL_NORMAL_ARRAY);
            OpenGlNativeMethods.glEnableClientState(GL_COLOR_ARRAY);
            OpenGlNativeMethods.glEnableClientState(GL_TEXTURE_COORD_ARRAY);
            OpenGlNativeMethods.glEnableClientState(GL_VERTEX_ARRAY);

            if (ViewerControl.UsingVBO())
            {
                // In VBO mode each pointer is a zero offset into the buffer bound just before it,
                // so every bind must come before its pointer call.
                OpenGlNativeMethods.glBindBuffer(GL_ARRAY_BUFFER, _vboNormal);
                OpenGlNativeMethods.glNormalPointer(GL_FLOAT, 0, null);

                OpenGlNativeMethods.glBindBuffer(GL_ARRAY_BUFFER, _vboTex1Color);
                // Colors are 4 unsigned bytes per vertex, texture coordinates 1 float and
                // positions 3 floats, all tightly packed with stride 0.
                OpenGlNativeMethods.glColorPointer(4, GL_UNSIGNED_BYTE, 0, null);

                OpenGlNativeMethods.glBindBuffer(GL_ARRAY_BUFFER, _vboTexture1);
                OpenGlNativeMethods.glTexCoordPointer(1, GL_FLOAT, 0, null);

                OpenGlNativeMethods.glBindBuffer(GL_ARRAY_BUFFER, _vboVertex);
                OpenGlNativeMethods.glVertexPointer(3, GL_FLOAT, 0, null);
            }
            else
            {
                // Without VBOs the same layouts are read straight from the managed arrays.
                OpenGlNativeMethods.glNormalPointer(GL_FLOAT, 0, _normals);
                OpenGlNativeMethods.glColorPointer(4, GL_UNSIGNED_BYTE, 0, _text1Colors);
                OpenGlNativeMethods.glTexCoordPointer(1, GL_FLOAT, 0, _texCoord1);
                OpenGlNativeMethods.glVertexPointer(3, GL_FLOAT, 0, _vertices);
            }

            Draw(viewer);

            OpenGlNativeMethods.glDisableClientState(GL_VERTEX_ARRAY);
            OpenGlNativeMethods.glDisableClientState(GL_TEXTURE_COORD_ARRAY);
            OpenGlNativeMethods.glDisableClientState(GL_COLOR_ARRAY);
            OpenGlNativeMethods.glDisableClientState(GL_NORMAL_ARRAY);

            // Unbinding the array buffer restores plain client-array addressing, since while a
            // buffer is bound any later pointer argument is taken as an offset into it.
            if (ViewerControl.UsingVBO())
                OpenGlNativeMethods.glBindBuffer(GL_ARRAY_BUFFER, 0);

            // Pairs with the successful BeginRendering above.
            _att.EndRendering(viewer);
        }


        protected internal override bool IsTextureShown()
        {
            // The texture is shown exactly when contour display is on.
            return ShowContour;
        }
        #endregion
        /// <summary>
        /// Get the value at a spatial position
        /// </summary>
        /// <param name="pos"></param>
        /// <returns></returns>
        public float GetContourValueAt(Vector pos) {
            // This overload resolves no position and always returns NaN, the value used here to
            // mean unknown.
            return float.NaN;
        }

        /// <summary>
        /// Get the value at a vertex
        /// </summary>
        /// <param name="vertex"></param>
        /// <returns></returns>
        public float GetContourValueAt(int vertex)
        {
            return _values[vertex];
        }

        /// <summary>
        /// Set the contour value of the vertex
        /// </summary>
        /// <param name="vertex"></param>
        /// <param name="value"></param>
        public void SetContourValueAt (int vertex, float value)
        {
            // Marks the contour stale so GenerateContour rebuilds the texture; the AddVertex and
            // AddPolygon overloads store through SetValueAt instead.
            _values[vertex] = value;
            _contourValueChanged = true;
        }        
        /// <summary>
        /// Get the contour values of given object
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public float[] GetContourValues(int localObj) {
            // Copies the values of polygon localObj in the polygon's vertex order; the returned
            // array is separate from _values.
            int start = GetObjectStart(localObj);
            int size = GetObjectSize(localObj);
            float[] values = new float[size];

            Array.Copy(_values, start, values, 0, size);
            return values;
        }

        /// <summary>
        /// Get the contour values at one position of given polgon. We do this by
        /// barycentric method!
        /// </summary>
        /// <param name="pos"></param>
        /// <param name="localPick"></param>
        /// <returns></returns>
        public virtual float GetContourValueAt(Vector pos, int localPick) {
            // Invalid positions and polygons with fewer than three vertices give NaN, meaning no
            // value.
            if (!pos.IsValid()) return float.NaN;
            int size = GetObjectSize(localPick);
            if (size < 3) return float.NaN;

            // First pass: the centroid of the vertices and the mean of their values, which act as
            // an extra vertex at the hub of a triangle fan.
            Vector center = new Vector(0, 0, 0);
            int start = GetObjectStart(localPick);
            float val = 0;
            int i;
            for (i = 0; i < size; i++) {
                center = center + GetVertexAt(start + i);
                val += _values[start + i];
            }
            center = center / size;
            val = val / size;


            // Plane normal that turns each cross product below into a signed area, so the sign
            // tells which side of an edge pos lies on.
            Vector normal = GetPlaneNormal(localPick);

            int iVertex1;
            Vector v1, v2;
            float val1, val2;

            float a, b, c; //These are the areas

            // Second pass: for each edge v1 to v2, wrapping from the last vertex to the first,
            // test whether pos lies in the fan triangle (center, v1, v2).
            for (i = 0; i < size; i++) {
                iVertex1 = (i + 1) % size;
                v1 = GetVertexAt(start + i);
                v2 = GetVertexAt(start + iVertex1);
                val1 = _values[start + i];
                val2 = _values[start + iVertex1];

                // a, b and c are twice the signed areas of the sub-triangles pos forms with the
                // edges center to v1, v1 to v2 and v2 to center, measured against the plane
                // normal.
                a = ((pos - center) & (v1 - center)) | normal;
                b = ((pos - v1) & (v2 - v1)) | normal;
                double temp;
                temp = a * b;
                // pos is inside, or on the boundary, when a, b and c share a sign; the !(temp < 0)
                // tests let zero products pass, so points on an edge count as inside.
                if (!(temp < 0)) {
                    c = (pos - v2) & (center - v2) | normal;
                    temp = a * c;
                    if (!(temp < 0)) {

                        // Barycentric interpolation: each corner value is weighted by the area
                        // opposite it. Example: pos at the center makes a = 0 and c = 0, so the
                        // result is val * b / b, the mean value.
                        return (val * b + val1 * c + val2 * a) / (a + b + c);
                    }
                }
            }

            // Reached when pos falls in no fan triangle, for instance outside the polygon.
            return float.NaN; //Return unknown value
        }

        internal override Vector GetPickInfo(ViewerControl viewer, Point location, int localPick, Widget3D widget, List<string> info)
        {
            // The base supplies the picked position and its own lines; a value line is added only
            // when interpolation gives a number.
            Vector pos = base.GetPickInfo (viewer, location, localPick, widget, info);
            float val = this.GetContourValueAt(pos, localPick);
            if (!float.IsNaN(val))
                info.Add(ResourceHolder.jp(1514) + val.ToString());
            return pos;   
        }

        /// <summary>
        /// Get all the contour values at the vertices of the given polygon.
        /// </summary>
        /// <param name="localPick"></param>
        /// <returns></returns>
        public float[] GetVertexValues(int localObj)
        {
            // Same result as GetContourValues, built through a list.
            int start = GetObjectStart(localObj);
            int end = start + GetObjectSize(localObj);

            List<float> list = new List<float>();
            for (int i = start; i < end; i++)
                list.Add (this._values[i]);

            return list.ToArray();
        }
        #region VTPObject
        public override void Clear()
        {
            base.Clear();
            // The values are dropped together with the base data.
            _values = null;
        }

        public override void Copy(VTPObject source)
        {
            base.Copy(source);
            PolygonsWithContour poly = (PolygonsWithContour)source;
            // A new array, so the copy shares no values with the source.
            _values = new float[poly.Values.Length];
            Array.Copy(poly.Values,0, _values, 0, _values.Length);
            _showContour = poly.ShowContour;
            _colorRamp = poly.GetColorRampID();

            // Texture coordinates are not copied; the flag asks GenerateContour to rebuild them
            // from the copied values.
            _contourValueChanged = true;
        }

        public override VTPObject Clone()
        {
            PolygonsWithContour poly = new PolygonsWithContour();
            poly.Copy(this);
            return poly;
        }

        public override void Save(BinaryWriter bw)
        {
            base.Save(bw);
            // After the base data come a vertex count, that many floats, the show flag and the
            // ramp ID; Restore reads the same order, so the count written must equal the number of
            // floats written for the stream to stay aligned.
            bw.Write(VertexCount);
            foreach (float value in this._values)
                bw.Write(value);

            //texture 1 will not be saved!!
            bw.Write(_showContour);
            bw.Write(_colorRamp);
        }

        public override void Restore(BinaryReader br)
        {
            base.Restore(br);
            // The count read sizes _values directly, mirroring Save.
            _values = new float[br.ReadInt32()];
            for (int i = 0; i < _values.Length; i++)
                _values[i] = br.ReadSingle();

            _showContour = br.ReadBoolean();
            _colorRamp = br.ReadUInt32();

            // Texture coordinates are not in the stream, so the flag is set for GenerateContour to
            // rebuild them.
            _contourValueChanged = true;
        }


        public override void SaveDXF(TextWriter tw)
        {
            ViewerControl.EnsureInitialized();
            Color color = Color.Black;
            int i, j;
            for (i = 0; i < _nObject; i++)
            {
                int size = GetObjectSize(i);
                color = this.GetPolygonColor(i).ToColor ();
                Vector[] vertices;
                // Triangles and quads become one 3D face each; polygons with fewer than three
                // vertices write nothing.
                if (size == 3 || size == 4)
                {
                    vertices = GetVertices(i);
                    DXFExporter.Write3DFace(vertices, color, this.Name, tw);
                }
                else if (size > 4)
                {
                    vertices = GetVertices(i);
                    // Larger polygons are fanned from vertex 0 into size - 2 triangles; a hexagon
                    // gives faces (0,1,2), (0,2,3), (0,3,4) and (0,4,5).
                    for (j = 1; j < size - 1; j++)
                    {
                        Vector[] v = { vertices[0], vertices[j], vertices[j + 1] };
                        DXFExporter.Write3DFace(v, color, this.Name, tw);
                    }
                }
            }


        }
        #endregion

        #region Properties
        /// <summary>
        /// Determines whether contour is shown on current instance or not
        /// </summary>
        [Description("Determines whether contour is shown on current instance or not")]
        public bool ShowContour
        {
            get { return _showContour; }
            set { _showContour = value; }
        }

        #endregion

        #region Clipping
        public override Entity OnPlaneFrontSide(Vector origin, Vector normal)
        {
            // When nothing lies behind the plane the entity itself is returned, not a copy.
            if (IsAllFrontSide(origin, normal))
                return this;            

            PolygonsWithContour pwc = new PolygonsWithContour ();

            // Each polygon is clipped together with its normals and values, and the clipped piece
            // keeps the source polygon's color.
            for(int i=0; i<_nObject; i++)
            {
                Vector[] vs = this.GetVertices(i);
                Vector[] vn = this.GetVertexNormals(i);
                float[] val = this.GetContourValues (i);

                Vector[] vIn, vnIn;
                float[] valIn;
                if (PlaneClipper.OnPlaneFrontSide(vs, vn, val, origin, normal, 
                    out vIn, out vnIn, out valIn))
                {
                    pwc.AddPolygon(vIn, vnIn, valIn, this.GetObjectColor (i));
                }
            }

            // A result is returned only when some polygon survives, carrying the same ramp ID so
            // it is contoured along with the source; otherwise null.
            if (pwc.PolygonCount > 0)
            {
                pwc.SetColorRampID (this._colorRamp);
                return pwc;
            }
            return null;

        }
        public override Entity OnPlane(Vector origin, Vector normal)
        {
            // Cutting the polygons by the plane gives line segments with values from PlaneClipper,
            // collected into a LinesWithContour.
            LinesWithContour lwc = new LinesWithContour();

            for (int i = 0; i < _nObject; i++)
            {
                Vector[] vs = this.GetVertices(i);
                float[] val = this.GetContourValues(i);

                Vector[] vIn;
                float[] valIn;
                if (PlaneClipper.OnPlane(vs, val, origin, normal, out vIn, out valIn))
                {
                    lwc.AddLine(vIn, valIn, this.GetObjectColor(i));
                }
            }

            if (lwc.LineCount > 0)
            {
                lwc.SetColorRampID (_colorRamp);
                return lwc;
            }
            return null;
        }
        #endregion

    }

    /// <summary>
    /// The polygons in this container can show contours!
    /// NOTICE! SolidsWithContour are designed for watching 3D problems!
    /// </summary>
    [Serializable]
    public partial class SolidsWithContour : PolygonsWithContour
    {
		/// <summary>
		/// _endPolygon[i] is one past the last polygon of solid i, so solid i covers polygons
		/// _endPolygon[i-1] through _endPolygon[i] - 1, starting from 0 for the first solid.
		/// Example: {4, 10} makes solid 1 start at 4 with 6 polygons, the last being 9.
		/// </summary>
		private int[]       _endPolygon;
        /// <summary>
        /// Number of marked solids; ClipArray trims _endPolygon to this many entries.
        /// </summary>
        private int         _nSolid;
        private Color       _innerColor;

        ///<summary>Contructor </summary> 
        public SolidsWithContour():base (){
            _nSolid = 0;
            _innerColor = Color.White;
        }

        /// <summary>
        /// Mark one solid!
        /// </summary>
        /// <returns>Start point at the last polygon</returns>
        public int MarkSolid(Color color)
        {            
            // The returned polygon count of the new solid is the test here; recoloring happens
            // only when it exceeds three.
            int start = this.MarkSolid();
            if (start > 3)
            {
                RGBA rgba = new RGBA(color);
                // _nSolid - 1 is the solid just marked.
                int iStart = this.GetSolidStart(_nSolid - 1);
                int iSize = this.GetSolidSize(_nSolid - 1);
                int end = iStart + iSize;
                for (int i = iStart; i < end; i++)
                    this.SetPolygonColor(i, rgba);

            }
            return start;
        }

        /// <summary>
        /// Close the polygons added since the last mark into one solid.
        /// </summary>
        /// <returns>The number of polygons in the new solid, 0 if none was added since the last mark</returns>
        public int MarkSolid()
        {
            // GetSolidStart(_nSolid) is the end of the last marked solid, or 0 when none is
            // marked, so size counts the polygons added since; with none, no empty solid is
            // recorded.
            int size = PolygonCount - GetSolidStart(_nSolid);
            if (size <= 0)
                return 0;

            // Push stores the end (one past the last polygon) at _nSolid and counts the solid.
            ArrayHelper<int>.Push(PolygonCount, ref _endPolygon, ref _nSolid);
            return size;
        }

        /// <summary>
        /// Return the color of the given solid
        /// </summary>
        /// <param name="localSolid"></param>
        /// <returns></returns>
        public RGBA GetSolidColor(int localSolid)
        {
            int start = this.GetSolidStart(localSolid);
            // A solid's color is read from its first polygon.
            return this.GetPolygonColor(start);
        }

        /// <summary>
        /// Set the color of one solid!
        /// </summary>
        /// <param name="localSolid"></param>
        /// <param name="color"></param>
        public void SetSolidColor(int localSolid, Color color)
        {
            int start = this.GetSolidStart(localSolid);
            // GetSolidEnd is inclusive, hence <= in the loop.
            int end = this.GetSolidEnd(localSolid);
            for (int i = start; i <= end; i++)
                this.SetPolygonColor(i, color);
        }

        /// <summary>
        /// Return the start face of given solid!
        /// </summary>
        /// <param name="localSolid"></param>
        /// <returns></returns>
		public virtual int GetSolidStart(int localSolid) {
            if (localSolid > 0)
				return _endPolygon[localSolid - 1];
			else
				return 0;
		}
        /// <summary>
        /// Return the number of faces of one solid
        /// </summary>
        /// <param name="localSolid"></param>
        /// <returns></returns>
		public virtual int GetSolidSize(int localSolid) {
			int size = _endPolygon[localSolid];
			if (localSolid > 0)
				size -= _endPolygon[localSolid-1];
            return size;
		}
        /// <summary>
        /// Return the last face of given solid
        /// </summary>
        /// <param name="localSolid"></param>
        /// <returns></returns>
        protected int GetSolidEnd(int localSolid)
        {
            // Minus one turns the exclusive end into the index of the last polygon.
            return this._endPolygon [localSolid] - 1;
        }
        /// <summary>
        /// Return the number of solids
        /// </summary>
        /// <returns></returns>
        public virtual int GetSolidCount()
        {
            return this._nSolid;
        }
		public override void RemoveObjectAt(int index){
			// The solid's polygons are deleted one at a time at the same position, since each
			// deletion moves the following polygons down.
			int start = GetSolidStart(index);
			int size  = GetSolidSize(index);
			for(int i=0; i<size; i++)
				DeleteObject(start);

			// Later solids now start size polygons earlier, so their end indices shift down before
			// this solid's entry is removed.
			for(int i=index+1; i<_endPolygon.Length; i++)
				_endPolygon[i]-= size;

			ArrayHelper<int>.DeleteElement(index, ref _endPolygon, ref _nSolid);
		}
		public override void RemoveObjectRange(int start, int count){
			// Polygons from the first solid's start through the last solid's inclusive end go as
			// one block. Example: ends {4, 10, 13}, start 0, count 2 give iStart 0, iEnd 9 and
			// size 10, and the remaining end becomes 3.
			int iStart = GetSolidStart(start);
			int iEnd   = GetSolidEnd  (start+count-1);
			int size   = iEnd-iStart+1;

			DeleteObjectRange(iStart, size);

			for(int i=start+count; i<_endPolygon.Length; i++)
				_endPolygon[i]-=size;

			// _nSolid is passed by value here, so the count is reduced separately on the next
			// line.
			ArrayHelper<int>.DeleteElement(start,count, ref _endPolygon, _nSolid);
			_nSolid-=count;
		}
		protected override void ClipArray() {
			base.ClipArray ();
			// Applies the same clipping to _endPolygon, limited to _nSolid entries.
			ArrayHelper<int>.ClipArray(ref _endPolygon, _nSolid);
        }

        #region Interaction with other objects!
        internal override Vector GetPickInfo(ViewerControl viewer, Point location, int localPick, Widget3D widget, List<string> info)
        {
            Vector pos = base.GetPickInfo (viewer, location, localPick, widget, info);

            // localPick is a polygon index; a linear search finds the solid whose range holds it,
            // and the line is added only when one does.
            int solid = -1;
            for (int i = 0; i < this.GetSolidCount(); i++)
            {
                int start = this.GetSolidStart(i);
                int end = start + this.GetSolidSize(i);
                if (localPick >= start && localPick < end)
                {
                    solid = i;
                    break;
                
                }
            
            }

            if (solid > -1)
                info.Add(ResourceHolder.jp(785) + solid.ToString());
            return pos;                        
        }
        #endregion

        #region VTPObject
        public override void Clear()
        {
            base.Clear();
            // The solid table is dropped with the polygons so the two stay consistent.
            _endPolygon = null;
            _nSolid = 0;
        }

        public override void Copy(VTPObject source)
        {
            base.Copy(source);
            SolidsWithContour swc = (SolidsWithContour)source;
            // EndPolygonIndices clips the source array first, and exactly SolidCount entries are
            // copied.
            _nSolid = swc.SolidCount;
            _endPolygon = new int[swc.SolidCount];
            Array.Copy(swc.EndPolygonIndices,0, _endPolygon, 0, swc.SolidCount);
        }

        public override VTPObject Clone()
        {
            SolidsWithContour swc = new SolidsWithContour();
            swc.Copy(this);
            return swc;
        }

        public override void Save(BinaryWriter bw)
        {
            base.Save(bw);
            // After the base data: the solid count, then one end index per solid; Restore reads
            // them in this order and takes the count as _nSolid.
            bw.Write (this.GetSolidCount ());
            for (int i = 0; i < this.GetSolidCount (); i++)
                bw.Write(_endPolygon[i]);
        }

        public override void Restore(BinaryReader br)
        {
            base.Restore(br);
            _endPolygon = new int[br.ReadInt32()];
            _nSolid = _endPolygon.Length;
            for (int i = 0; i < _endPolygon.Length; i++)
                _endPolygon[i] = br.ReadInt32();
        }
        #endregion

        #region Properties
        /// <summary>
        /// The count of solids
        /// </summary>
        [Description("The count of solids")]
        public int SolidCount
        {
            get { return this.GetSolidCount (); }
        }

        [Browsable(false)]
        public int[] EndPolygonIndices
        {
            // ClipArray runs first so callers see the array after clipping to the solid count.
            get { this.ClipArray(); return _endPolygon; }
        }
        #endregion

        #region Clipping
        public override Entity OnPlaneFrontSide(Vector origin, Vector normal)
        {
            // As in the base class, an entity lying wholly in front is returned unchanged.
            if (IsAllFrontSide(origin, normal))
                return this;

            SolidsWithContour swc = new SolidsWithContour();

            // Each source solid is rebuilt separately: its clipped polygons, then a cap across the
            // cut, then MarkSolid groups them into one solid of the result.
            for (int iSolid = 0; iSolid < this._nSolid; iSolid++)
            {
                int iStart = GetSolidStart(iSolid);
                int iEnd = GetSolidEnd(iSolid);
                bool onePolygonInFront = false;
                for (int i = iStart; i <= iEnd; i++)
                {
                    Vector[] vs = this.GetVertices(i);
                    Vector[] vn = this.GetVertexNormals(i);
                    float[] val = this.GetContourValues(i);

                    Vector[] vIn, vnIn;
                    float[] valIn;
                    if (PlaneClipper.OnPlaneFrontSide(vs, vn, val, origin, normal, 
                        out vIn, out vnIn, out valIn))
                    {
                        swc.AddPolygon(vIn, vnIn, valIn, this.GetPolygonColor(i));
                        onePolygonInFront = true;
                    }
                }

                // Solids with nothing in front are dropped entirely, and no empty solid is marked
                // for them.
                if (onePolygonInFront)
                {
                    //Now we generate cap for such ones!
                    List<Vector[]> capVector = new List<Vector[]>();
                    List<float[]> capVal = new List<float[]>();

                    for (int i = iStart; i <= iEnd; i++)
                    {
                        Vector[] vs = this.GetVertices(i);
                        float[] val = this.GetContourValues(i);

                        Vector[] vIn;
                        float[] valIn;
                        // Each face crossing the plane yields a segment along the cut with its two
                        // interpolated values.
                        if (PlaneClipper.OnPlane(vs, val, origin, normal, out vIn, out valIn))
                        {
                            capVector.Add(vIn);
                            capVal.Add(valIn);

                        }
                    }
                    // A cap needs at least three segments; fewer cuts leave the solid open.
                    if (capVector.Count > 2)
                    {

                        
                        Vector[] vIn;
                        float[] valIn;
                        if (GenerateCap(capVector, capVal, normal, out vIn, out valIn))
                        {
                            // The cap's normal is -normal, and it takes the color of the solid's
                            // first polygon.
                            swc.AddPolygon(vIn, -normal, valIn, this.GetPolygonColor(iStart));
                        }
                    }
                    // Marking after the cap makes the cap part of this solid.
                    swc.MarkSolid();
                }                
            }
            if (swc.SolidCount > 0)
            {
                swc.SetColorRampID (GetColorRampID());
                return swc;
            }
            return null;
        }
        public override Entity OnPlane(Vector origin, Vector normal)
        {
            // Only the caps are kept: each solid cut by the plane yields at most one flat polygon
            // here, and solids without a cap add nothing.
            PolygonsWithContour pwc = new PolygonsWithContour ();
            for (int iSolid = 0; iSolid < this._nSolid; iSolid++)
            {
                int iStart = GetSolidStart(iSolid);
                int iEnd = GetSolidEnd(iSolid);
                List<Vector[]> capVector = new List<Vector[]>();
                List<float[]> capVal = new List<float[]>();
                for (int i = iStart; i <= iEnd; i++)
                {
                    Vector[] vs = this.GetVertices(i);
                    float[] val = this.GetContourValues(i);

                    Vector[] vIn;
                    float[] valIn;
                    if (PlaneClipper.OnPlane(vs, val, origin, normal, out vIn, out valIn))
                    {
                        capVector.Add(vIn);
                        capVal.Add(valIn);
                    }
                }
                if (capVector.Count > 2)
                {


                    Vector[] vIn;
                    float[] valIn;
                    if (GenerateCap(capVector, capVal, normal, out vIn, out valIn))
                    {
                        pwc.AddPolygon(vIn, -normal, valIn, this.GetPolygonColor(iStart));
                    }
                }
            }
            if (pwc.PolygonCount > 0)
            {
                pwc.SetColorRampID(GetColorRampID());
                return pwc;
            }
            return null;
        }

        /// <summary>
        /// Build one cap polygon out of the segments cut by a plane.
        /// </summary>
        /// <param name="segments">Cut segments, two points each</param>
        /// <param name="segmentValues">Contour values at the segment points</param>
        /// <param name="normal">Normal of the cutting plane</param>
        /// <param name="capVertices">Ordered vertices of the cap</param>
        /// <param name="capValues">Contour values of the cap vertices</param>
        /// <returns>true if a valid cap polygon was built</returns>
        private bool GenerateCap(List<Vector[]> segments, List<float[]> segmentValues, Vector normal,
            out Vector[] capVertices, out float[] capValues)
        {
            // One-element arrays so the out parameters are assigned on the early false return.
            capVertices = new Vector[1];
            capValues = new float[1];

            // The center is the mean of all segment endpoints, two per segment.
            Vector center = new Vector(0, 0, 0);
            foreach (Vector[] segment in segments)
                center = center + segment[0] + segment[1];
            center = center / (2 * segments.Count);

            //Pick one end point of each segment according to its orientation
            List<Vector> points = new List<Vector>();
            List<float> values = new List<float>();
            for (int i = 0; i < segments.Count; i++)
            {
                Vector first = segments[i][0];
                Vector direction = segments[i][1] - first;
                // orientation is the sine of the turn from the center-to-start direction to the
                // segment direction, signed by the plane normal, and it picks one endpoint per
                // segment by the sense in which that segment runs around the center. Example:
                // center at the origin, normal (0,0,1), start (1,0,0) and direction (0,1,0) give
                // 1, so the start point is taken.
                double orientation = ((first - center) & direction | normal)
                    / ((first - center).Mag() * direction.Mag());
                // Segments pointing almost straight toward or away from the center show no clear
                // sense and are skipped.
                if (Math.Abs(orientation) < 0.0001)
                    continue;

                int end = orientation > 0 ? 0 : 1;
                points.Add(segments[i][end]);
                values.Add(segmentValues[i][end]);
            }

            // Fewer than three points cannot form a polygon.
            if (points.Count < 3)
                return false;

            capVertices = new Vector[points.Count];
            capValues = new float[points.Count];

            // The walk starts from the last collected point, removed from the pool so it cannot be
            // chosen again.
            int last = points.Count - 1;
            Vector current = points[last];
            float currentValue = values[last];
            points.RemoveAt(last);
            values.RemoveAt(last);
            capVertices[0] = current;
            capValues[0] = currentValue;

            //Walk around the center, always taking the point with the smallest turn
            int index = 1;
            while (points.Count > 0)
            {
                // side lies in the plane 90 degrees ahead of the radial direction, so side ·
                // toPoint >= 0 keeps only points ahead in the turning direction. Example: radial
                // (1,0,0) and normal (0,0,1) give side (0,1,0), so (0,1,0) is a candidate and
                // (0,-1,0) is not.
                Vector radial = current - center;
                radial = radial / radial.Mag();
                Vector side = normal & radial;

                double bestCos = -1e+19;
                int bestIndex = -1;
                for (int i = 0; i < points.Count; i++)
                {
                    Vector toPoint = points[i] - center;
                    if ((side | toPoint) < 0)
                        continue;

                    toPoint = toPoint / toPoint.Mag();
                    // The largest cosine means the smallest angle ahead, so the nearest point in
                    // turning order is taken next.
                    double cos = radial | toPoint;
                    if (cos > bestCos)
                    {
                        bestIndex = i;
                        bestCos = cos;
                    }
                }
                // When no point lies ahead, the first remaining point is taken so the loop still
                // empties the pool.
                if (bestIndex < 0)
                    bestIndex = 0;

                current = points[bestIndex];
                currentValue = values[bestIndex];
                capVertices[index] = current;
                capValues[index] = currentValue;
                index++;
                points.RemoveAt(bestIndex);
                values.RemoveAt(bestIndex);
            }

            // Every point is placed once, so the length equals the point count, which is at least
            // three by this point.
            return capVertices.Length > 2;
        }
        #endregion
    }
}
