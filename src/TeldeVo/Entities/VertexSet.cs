using System;
using System.Collections.Generic;
using Core;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.ComponentModel;
using TeldeVo.Geometry;
using TeldeVo.Utilities;
using TeldeVo.IO;
using TeldeVo.Widgets;


namespace TeldeVo.Entities
{
	/// <summary>
	/// The base class for all entities that has vertices, aka vertex sets. 
	/// </summary>
    [Serializable] 
    public class VertexSet : Entity   //this class encapsulate the setting of texture stage as well as its coordinates
	{
        private const int GL_POINTS = 0;
        private const int GL_BACK = 1029;
        private const int GL_PACK_ALIGNMENT = 3333;
        private const int GL_UNSIGNED_BYTE = 5121;
        private const int GL_FLOAT = 5126;
        private const int GL_RGB = 6407;
        private const int GL_VERTEX_ARRAY = 32884;
        private const int GL_COLOR_ARRAY = 32886;
        private const int GL_ARRAY_BUFFER = 34962;
        private const int GL_STATIC_DRAW = 35044;

		//Properties
        protected bool _hasTexture2;
        protected bool _hasTexture1;
        protected bool _hasNormal;

		/// <summary>The count of vertices. _vertices.Length is equal or greater than _nVertex.</summary>
		protected int _nVertex;
		/// <summary>The count of vertices in the local coordinates of 3D widgets (e.g. slicing widget) that the current part belongs to.</summary>
		protected int _nLocalVertex;

		/// <summary>The number of objectss in the entity. An vertexset is divided into several objects</summary>
		protected int _nObject;

		/// <summary>The extent of the vertex set.</summary>
        protected Cube _extent;

        protected Vector2F[] _texCoord2;
        protected float[] _texCoord1;
        protected float[] _values;
        protected Vector[] _normals;

        protected RGBA[] _pickedColors = null;

        /// <summary>The per-vertex colors used when rendering the 1D texture.</summary>
        protected RGBA[] _text1Colors;
        protected RGBA[] _colors;

		/// <summary>The end vertex index of different objects. _endVertex has _nObject elements.</summary>
		protected int[] _endVertex;

        //VBO variables
        private bool _vertbuffersValid = false;
        protected int _vboVertex;
        protected int _vboNormal;
        protected int _vboTexture1;
        protected int _vboTex1Color;
        protected int _vboTexture2;
        protected int _vboColor;
        protected int _vboPIndex;

		/// <summary>In MeshSet or some other entities, an object (i.e. vertex) may belong to several triangles, in this case, the extent may be wrong. The extent needs to be updated before performing any entity IO (i.e. save entity to a file) and several other cases.</summary>
		private bool _updateExtentRequired = false;
		/// <summary>Retuns a flag indicating whether the extent of current instance needs to be updated. The extent needs to be updated before performing any entity IO (i.e. save entity to a file) and several others.</summary>
		protected internal override bool IsExtentUpdateRequired()
		{
			return _updateExtentRequired;
		}

		/// <summary>Sets the flag indicating whether the extent of current instance needs to be updated for this loop.</summary>
		/// <param name="required">Flag for requiring extent updating.</param>
		protected internal override void SetExtentUpdateRequired(bool required)
		{
			base.SetExtentUpdateRequired(required);
			_updateExtentRequired = required;
		}

		/// <summary>Constructor.</summary>
		public VertexSet() 
		{
			_nVertex = 0;
			_nLocalVertex = 0;
			_nObject = 0;
			_extent = new Cube();
			_extent.Nothing();
			_updateExtentRequired = false;
            _att = new PointAttribute();
		}

        /// <summary>
        /// Initialize a generic set of vertices
        /// It almost only grabs some VBO names if viewer and card supports them
        /// </summary>
        /// <param name="viewer"></param>
        public override void Initialize(ViewerControl viewer)
        {
            base.Initialize(viewer);

            if (viewer.Initialize())
            {
                if (ViewerControl.UsingVBO())
                {
                    if (_vboVertex == 0)
                        _vboVertex = GenVBOBuffer();

                    if (_vboPIndex == 0)
                        _vboPIndex = GenVBOBuffer();

                    if (_vboColor == 0)
                        _vboColor = GenVBOBuffer();

                    if (_vboTexture2 == 0)
                        _vboTexture2 = GenVBOBuffer();

                    if (_vboTex1Color == 0)
                        _vboTex1Color = GenVBOBuffer();

                    if (_vboTexture1 == 0)
                        _vboTexture1 = GenVBOBuffer();

                    if (_vboNormal == 0)
                        _vboNormal = GenVBOBuffer();
                }
            }
        }

        /// <summary>
        /// Useful method - generates a Vertex Buffer Object (VBO) name for our use
        /// </summary>
        /// <returns>the new VBO name</returns>
        private int GenVBOBuffer()
        {
            int[] vboSet = new int[1];
            OpenGlNativeMethods.glGenBuffers(1, vboSet);
            return vboSet[0];
        }

		/// <summary>This is for point cloud only.</summary>
		/// <param name="vertex">The coordinates of the point.</param>
		public virtual void AddVertex(Vector vertex)
		{
			// Add grows the colour array too, so the new last index is valid here.
			Add(vertex);	//add to the end of array
			//Default color is black.
			SetColorAt(_nVertex - 1, Color.Black);

			int x = this.MarkObject();
		}

		/// <summary>Add vertex to vertices array</summary>
		/// <param name="vertex">Coordinates of the point</param>
		protected void Add(Vector vertex)
		{
			// The count is increased before the capacity check, so the new slot at _nVertex-1
			// already exists when it is written. The parallel arrays such as colours grow in the
			// same call, which lets SetColorAt right after Add index safely.
			_nVertex++;
			// Growth goes through EnsureArrayCapacity, which allocates missing arrays at the
			// default capacity.
			EnsureArrayCapacity(_nVertex);
			_vertices[_nVertex-1] = vertex;	//add to the end of array
			_extent.ResizeToInclude(vertex);
			_nLocalVertex++;
		}

		/// <summary>This is for point cloud only.</summary>
		/// <param name="v">The coordinates of the point.</param>
		/// <param name="color">The color of the point.</param>
		public virtual void AddVertex(Vector v, Color color)
		{
			Add(v);	//add to the end of array
			//Color
			SetColorAt(_nVertex - 1, color);
			int x = this.MarkObject();
		}

		/// <summary>This is for point cloud only</summary>
		/// <param name="v">The coordinates of the point</param>
		/// <param name="color">The color of the point</param>
		public virtual void AddVertex(Vector v, RGBA color)
		{
			Add(v);	//add to the end of array
			//Color
			SetColorAt(_nVertex - 1, color);
			int x = this.MarkObject();
		}

		/// <summary>Add multiple vertices, automatically call MarkObject at the end.</summary>
		/// <param name="vertices">The vertices to be added.</param>
		protected virtual void AddObject(Vector[] vertices)
		{
			foreach (Vector vertex in vertices)
			{
				Add(vertex);
			}
			int x = this.MarkObject();
		}

		/// <summary>Close the vertices added since the last mark into one object (appended to _endVertex).</summary>
		/// <returns>The count of vertices in the new object; 0 when no vertex was added since the last mark, and no object is made.</returns>
		protected int MarkObject()
		{
			int start = (_nObject > 0) ? _endVertex[_nObject - 1] : 0;
			int size = _nVertex - start;
			if (size <= 0)
				return 0;
			ArrayHelper<int>.Push(_nVertex, ref _endVertex, ref _nObject);
			_updateRequired = true;
			return size;
		}

		/// <summary>Return an RGBA value of the vertex within the current object.</summary>
		/// <param name="localObj">The vertex index with current object.</param>
		protected RGBA GetObjectColor(int localObj)
		{
			return _colors[GetObjectStart(localObj)];
		}

		/// <summary>Set color to the vertices of this object.</summary>
        /// <param name="localObj">The vertex index with current object.</param>
		/// <param name="color">Colors of the object</param>
		protected void SetObjectColor(int localObj, Color color)
		{
			int startIndex = GetObjectStart(localObj);
			int endInd = GetObjectEnd(localObj);
			for (int i = startIndex; i <= endInd; i++)
				this.SetColorAt(i, color);
		}

		/// <summary>Return the index of the vertex squence in the whole vertex squence which belongs to the verticies of the object.</summary>
		/// <param name="localObj">The index of the vertex within the object.</param>
		protected int GetObjectStart(int localObj)
		{
			if (localObj > 0)
				return _endVertex[localObj-1];
			return 0;
		}

		/// <summary>Return the count of vertices of the current object.</summary>
		/// <param name="localObj">The vertex index of current object.</param>
		protected int GetObjectSize(int localObj)
		{
			int size = _endVertex[localObj];
			if (localObj > 0)
				size -= _endVertex[localObj - 1];
			return size;
		}

		/// <summary>Return the end index of the vertices within the current object.</summary>
		/// <param name="localObj">The vertex index with current object.</param>
		protected int GetObjectEnd(int localObj)
		{
			return _endVertex[localObj] - 1;
		}

		/// <summary>Return the vertices of the current object.</summary>
		/// <param name="localObj">The vertex index with current object.</param>
		public Vector[] GetVertices(int localObj)
		{
			int start = GetObjectStart(localObj);
			int size = GetObjectSize(localObj);
			Vector[] verts = new Vector[size];
			Array.Copy(_vertices, start, verts, 0, size);
			return verts;
		}

		/// <summary>Trim the _vertices array, _endVertex and _colors array to match the count of vertices of current instance and the count of objects.</summary>
		protected virtual void ClipArray()
		{
			ArrayHelper<Vector>.ClipArray(ref _vertices, _nVertex);
			ArrayHelper<int>.ClipArray(ref _endVertex, _nObject);
			ArrayHelper<RGBA>.ClipArray(ref _colors, _nVertex);

			if (_hasNormal)
                ArrayHelper<Vector>.ClipArray(ref _normals, _nVertex);

			if (_hasTexture2)
                ArrayHelper<Vector2F>.ClipArray(ref _texCoord2, _nVertex);

			if (_hasTexture1)
            {
                ArrayHelper<float>.ClipArray(ref _values, _nVertex);
                ArrayHelper<float>.ClipArray(ref _texCoord1, _nVertex);
            }
		}

		/// <summary>Validate whether the data of the arrays are valid.</summary>
		public override bool Validate()
        {
            // The flag is set to true first and cleared on every failing check. After this call it
            // always reflects the latest validation.
            _vertbuffersValid = true;

            if ((_vertices == null) || (_colors == null))
            {
                _vertbuffersValid = false;
                return false;
            }

            // An empty vertex array counts as invalid, so drawing skips entities that have no
            // points.
            if (_vertices.Length == 0)
            {
                _vertbuffersValid = false;
                return false;
            }

			if (_hasNormal)
            {
                if (_normals == null)
                {
                    _vertbuffersValid = false;
                    return false;
                }
            }

			if (_hasTexture2)
            {
                if (_texCoord2 == null)
                {
                    _vertbuffersValid = false;
                    return false;
                }
            }

			if (_hasTexture1)
            {
                if ((_texCoord1 == null))
                {
                    _vertbuffersValid = false;
                    return false;
                }
            }
            return true;
        }

		/// <summary>Set vertex at a particular position.</summary>
		/// <param name="index">The index of the vertex to be set.</param>
		/// <param name="coord">The coordinates of the vertex.</param>
		protected void SetVertexAt(int index, Vector coord)
		{
			_vertices[index] = coord;
			_updateRequired = true;
		}

		/// <summary>Set color at a particular vertex.</summary>
		/// <param name="index">The index of the vertex.</param>
		/// <param name="color">Color to be set at the vertex.</param>
		protected void SetColorAt(int index, Color color)
		{
			_colors[index] = new RGBA(color);
			_updateRequired = true;
		}

        protected void SetColorAt(int index, RGBA color)
        {
            _colors[index] = color;
            _updateRequired = true;
        }

        protected void SetTexCoord2At(int index, Vector2F texCoord2)
        {
            _texCoord2[index] = texCoord2;
            _updateRequired = true;
        }

        protected void SetTexCoord1At(int index, float texCoord1)
        {
            _texCoord1[index] = texCoord1;
            _updateRequired = true;
        }

		/// <summary>Set normal at a particular vertex.</summary>
		/// <param name="index">The index of the vertex.</param>
		/// <param name="normal">Normal at the vertex.</param>
		protected void SetNormalAt(int index, Vector normal)
		{
			_normals[index] = normal;
			_updateRequired = true;
		}

		/// <summary>Set value at a particular vertex.</summary>
		/// <param name="index">The index of the vertex.</param>
		/// <param name="value">The value at the vertex.</param>
		protected void SetValueAt(int index, float value)
		{
			_values[index] = value;
			_updateRequired = true;
		}

		/// <summary>Set color to all vertices.</summary>
		/// <param name="color">Color.</param>
		/// <param name="count">Number of new colors.</param>
		protected void SetColor(Color color, int count)
		{
			RGBA c = new RGBA(color);
			// Only the last count vertices are coloured; earlier colours are left unchanged.
			int startInd = _nVertex - count;
			for (int i = startInd; i < _nVertex; i++)
			{
				_colors[i] = c;
			}
			_updateRequired = true;
		}

		/// <summary>Get the count of objects.</summary>
		protected int GetObjectCount()
		{
			return _nObject;
		}

		/// <summary>Ensure the capacity of the arrays. Enlarge the size of the arrays with $(defaultCapacity) if the capacity is smaller than current requirement.</summary>
		/// <param name="size">The expected size of arrays.</param>
		protected void EnsureArrayCapacity(int size)
		{
			//If it is null then initialize it
			if (_vertices == null)
				_vertices = new Vector[_defaultCapacity];
			// Each parallel array grows with _vertices to the same required size. Index i must be
			// valid in every array that is present.
			ArrayHelper<Vector>.EnsureArrayCapacity(size, ref _vertices);

			if (_colors == null)
				_colors = new RGBA[_defaultCapacity];
			ArrayHelper<RGBA>.EnsureArrayCapacity(size, ref _colors);

			if (_hasNormal)
            {
                if (_normals == null)
                    _normals = new Vector[_defaultCapacity];
                ArrayHelper<Vector>.EnsureArrayCapacity(size, ref _normals);
			}

			if (_hasTexture2)
            {
                if (_texCoord2 == null)
                    _texCoord2 = new Vector2F[_defaultCapacity];
                ArrayHelper<Vector2F>.EnsureArrayCapacity(size, ref _texCoord2);
			}

			if (_hasTexture1)
            {
                if ((_values == null))
                    _values = new float[_defaultCapacity];
                ArrayHelper<float>.EnsureArrayCapacity(size, ref _values);
                // _texCoord1 gets no null initialisation of its own here, unlike _values.
                ArrayHelper<float>.EnsureArrayCapacity(size, ref _texCoord1);
            }
		}

		/// <summary>Remove the vertex in the array. (It is NOT inlcuding MeshSet)</summary>
		/// <param name="index">The index of the vertex to be removed.</param>
		public virtual void RemoveObjectAt(int index)
		{
			this.DeleteObject(index);
		}

		/// <summary>Remove the objects in the array of a VertexSet. (It is NOT inlcuding MeshSet)</summary>
		/// <param name="start">The start of the vertex to be removed.</param>
		/// <param name="count">The size of the vertex to be removed.</param>
		public virtual void RemoveObjectRange(int start, int count)
		{
			this.DeleteObjectRange(start, count);
		}

		/// <summary>Return the number of objects.</summary>
		protected internal override int GetChildCount()
		{
			return GetObjectCount();
		}

		/// <summary>Return the extent of the vertex set.</summary>
        public override Cube GetExtent()
		{
			// The extent is rebuilt only when it is flagged as stale, and the flag is cleared
			// first.
			if (IsExtentUpdateRequired())
			{
				SetExtentUpdateRequired(false);
				_extent = base.GetExtent();
			}
			return _extent;
		}

        public override void Update(ViewerControl viewer)
        {
			base.Update(viewer);

			// Trimming has to happen before the uploads below. They size data from the array
			// lengths, and those lengths must equal _nVertex.
			ClipArray();
			// Validate also sets _vertbuffersValid. When it returns false, the render methods
			// return early and nothing is drawn, so no stale or empty buffer is ever bound.
			if (!Validate())
				return;
            // Every vertex gets the same viewer.PickedColor, so a picked entity draws in one flat
            // highlight colour. The array is rebuilt on every Update so that it always has the
            // same length as _colors.
            _pickedColors = new RGBA[_colors.Length];
            for (int i = 0; i < _colors.Length; i++)
                _pickedColors[i].Color = viewer.PickedColor;

            if (ViewerControl.UsingVBO())
            {
                OpenGlNativeMethods.glBindBuffer(GL_ARRAY_BUFFER, _vboVertex);
                // Uploads the whole capacity of _vertices at 12 bytes per point, three floats
                // each; for example, 4 points are 48 bytes. ClipArray above has already trimmed
                // the array to _nVertex, so this matches the vertex count.
                OpenGlNativeMethods.glBufferData(GL_ARRAY_BUFFER, _vertices.Length * 3 * sizeof(float), _vertices, GL_STATIC_DRAW);

                OpenGlNativeMethods.glBindBuffer(GL_ARRAY_BUFFER, _vboPIndex);
                // Each RGBA is sent as 4 bytes, which matches sizeof(int). The picked-highlight
                // colours get their own buffer, so RenderPoints can switch between this one and
                // _vboColor without uploading again.
                OpenGlNativeMethods.glBufferData(GL_ARRAY_BUFFER, _colors.Length * sizeof(int), _pickedColors, GL_STATIC_DRAW);

				OpenGlNativeMethods.glBindBuffer(GL_ARRAY_BUFFER, _vboColor);
				OpenGlNativeMethods.glBufferData(GL_ARRAY_BUFFER, _colors.Length * sizeof(int), _colors, GL_STATIC_DRAW);

				if (_hasNormal)
				{
					OpenGlNativeMethods.glBindBuffer(GL_ARRAY_BUFFER, _vboNormal);
					OpenGlNativeMethods.glBufferData(GL_ARRAY_BUFFER, _nVertex * 3 * sizeof(float), _normals, GL_STATIC_DRAW);
				}

                //updates for textures
                if (_hasTexture1)
                {
                    _text1Colors = new RGBA[_nVertex];
                    // The 1D texture colours are white with the entity's alpha. Only the texture
                    // supplies the hue, and the transparency is kept.
                    Color txtransc = Color.FromArgb(this.Transparency, 255, 255, 255);
                    for (int i = 0; i < _nVertex; i++)
                        _text1Colors[i].Color = txtransc;

                    OpenGlNativeMethods.glBindBuffer(GL_ARRAY_BUFFER, _vboTex1Color);
                    OpenGlNativeMethods.glBufferData(GL_ARRAY_BUFFER, this.VertexCount * sizeof(int), _text1Colors, GL_STATIC_DRAW);

                    OpenGlNativeMethods.glBindBuffer(GL_ARRAY_BUFFER, _vboTexture1);
                    OpenGlNativeMethods.glBufferData(GL_ARRAY_BUFFER, _nVertex * sizeof(float), _texCoord1, GL_STATIC_DRAW);
                }

                if (_hasTexture2)
                {
                    OpenGlNativeMethods.glBindBuffer(GL_ARRAY_BUFFER, _vboTexture2);
                    OpenGlNativeMethods.glBufferData(GL_ARRAY_BUFFER, _nVertex * 2 * sizeof(float), _texCoord2, GL_STATIC_DRAW);
                }
            }
            else if (_hasTexture1)
            {
                _text1Colors = new RGBA[_nVertex];
                Color txtransc = Color.FromArgb(this.Transparency, 255, 255, 255);
                for (int i = 0; i < _nVertex; i++)
                    _text1Colors[i].Color = txtransc;
            }
        }

        /// <summary>Draw data (including vertices and colors) in non-pick mode</summary>
        /// <param name="viewer">The ViewerControl class.</param>
        internal override void RenderPoints(ViewerControl viewer)
        {
            if (!_vertbuffersValid)
                return;

            if (IsTextureShown())
                return;

            if (!_att.BeginRendering(viewer, Picked))
                return;
        
            OpenGlNativeMethods.glEnableClientState(GL_COLOR_ARRAY);
            OpenGlNativeMethods.glEnableClientState(GL_VERTEX_ARRAY);

            if (ViewerControl.UsingVBO())
            {
                // When the entity is picked, it draws from the uniform highlight buffer filled in
                // Update. Otherwise it draws from the per-vertex colours.
                if (Picked)
                    OpenGlNativeMethods.glBindBuffer(GL_ARRAY_BUFFER, _vboPIndex); 
                else
                    OpenGlNativeMethods.glBindBuffer(GL_ARRAY_BUFFER, _vboColor);
                // A null pointer with a bound VBO means the data starts at offset 0 of that
                // buffer.
                OpenGlNativeMethods.glColorPointer(4, GL_UNSIGNED_BYTE, 0, (System.Array)null);

                OpenGlNativeMethods.glBindBuffer(GL_ARRAY_BUFFER, _vboVertex);
                OpenGlNativeMethods.glVertexPointer(3, GL_FLOAT, 0, (float[])null);
            }
            else
            {
                if (Picked)
                    OpenGlNativeMethods.glColorPointer(4, GL_UNSIGNED_BYTE, 0, _pickedColors);
                else
                    OpenGlNativeMethods.glColorPointer(4, GL_UNSIGNED_BYTE, 0, _colors);
                OpenGlNativeMethods.glVertexPointer(3, GL_FLOAT, 0, _vertices);
            }

            DrawPoints(viewer);        

            OpenGlNativeMethods.glDisableClientState(GL_VERTEX_ARRAY);
            OpenGlNativeMethods.glDisableClientState(GL_COLOR_ARRAY);

            // The buffer is unbound so that later client-side array draws do not read from this
            // VBO.
            if (ViewerControl.UsingVBO())
                OpenGlNativeMethods.glBindBuffer(GL_ARRAY_BUFFER, 0);

            _att.EndRendering(viewer);
        }

        internal override void DrawPoints(ViewerControl viewer)
        {
            // This draws the full array length, so it relies on the arrays having been trimmed to
            // _nVertex beforehand.
            OpenGlNativeMethods.glDrawArrays(GL_POINTS, 0, _vertices.Length);
        }

		internal override void AddToPickList(ViewerControl viewer, List<Entity> pickableObjects)
		{
			if (_vertices.Length == 0)
				return;

			uint partialName = (uint)pickableObjects.Count;
			OpenGlNativeMethods.glLoadName(partialName);
			pickableObjects.Add(this);

			OpenGlNativeMethods.glEnableClientState(GL_VERTEX_ARRAY);

            // The pick list draws from the client array, so any VBO binding has to be cleared
            // first.
            if (ViewerControl.UsingVBO())
                OpenGlNativeMethods.glBindBuffer(GL_ARRAY_BUFFER, 0);

            OpenGlNativeMethods.glVertexPointer(3, GL_FLOAT, 0, _vertices);

            DrawPoints(viewer);

			OpenGlNativeMethods.glDisableClientState(GL_VERTEX_ARRAY);
		}

		internal override void RenderPickPass(ViewerControl viewer, List<Entity> pickableObjects)
		{
			this.RenderPickColor(viewer, pickableObjects);
		}

		/// <summary>Renders data (including vertices and colors) in picking mode. "viewer" is the ViewerControl class. "pickableObjects" is a List object, saving the entities in the viewer.</summary>
		internal override void RenderPickColor(ViewerControl viewer, List<Entity> pickableObjects)
		{
			if (_vertices.Length == 0)
				return;

			// The pick colour encodes this entity's position in pickableObjects. It must be taken
			// before the Add below; if the order were swapped, the colour would point at the next
			// slot.
			RGBA pickColor = new RGBA(pickableObjects.Count); //should be before pickableObjects.Add(Me)

			pickableObjects.Add(this); /* Important: pickableobject list */
			RGBA[] pcols = new RGBA[_vertices.Length];
			for (int i = 0; i < _vertices.Length; i++)
			{
				pcols[i].Color = pickColor.Color;
			}
			OpenGlNativeMethods.glEnableClientState(GL_COLOR_ARRAY);
			OpenGlNativeMethods.glEnableClientState(GL_VERTEX_ARRAY);

			//VBO here VBO is not used for pickcolor array to avoid layering by multiple partial name values.
			if (ViewerControl.UsingVBO())
                OpenGlNativeMethods.glBindBuffer(GL_ARRAY_BUFFER, 0);
            OpenGlNativeMethods.glColorPointer(4, GL_UNSIGNED_BYTE, 0, pcols);

			OpenGlNativeMethods.glVertexPointer(3, GL_FLOAT, 0, _vertices);

            DrawPoints(viewer);

			OpenGlNativeMethods.glDisableClientState(GL_VERTEX_ARRAY);
			OpenGlNativeMethods.glDisableClientState(GL_COLOR_ARRAY);
		}

		/// <summary>Renders data (including vertices and colors) in picking mode. "viewer" is the ViewerControl class. "pickableObjNum" is the index of the first object.</summary>
		internal override int RenderObjectPickColors(ViewerControl viewer, int pickableObjNum)
		{
			if (_vertices.Length == 0)
				return 0;

			RGBA[] pcols = new RGBA[_vertices.Length];

			// The returned value is the next free pick index. Callers can chain entities, for
			// example 0..2 for three objects with the next entity starting at 3.
			int stopInd = pickableObjNum + this.GetObjectCount();
			for (int i = pickableObjNum; i < stopInd; i++)
			{
				// GetObjectStart and GetObjectSize take the local object index.
				int startInd = this.GetObjectStart(i - pickableObjNum);
				int stopVert = startInd + this.GetObjectSize(i - pickableObjNum);
				for (int v = startInd; v < stopVert; v++)
				{
					// Every vertex of object i is painted with a colour that encodes i. A pixel
					// read back under the mouse can then be turned back into an object index.
					// Numbering starts at pickableObjNum, so several entities can share one colour
					// space.
					pcols[v].Color = RGBA.GetColorFromIndex(i);
				}
			}

			OpenGlNativeMethods.glEnableClientState(GL_COLOR_ARRAY);
			OpenGlNativeMethods.glEnableClientState(GL_VERTEX_ARRAY);

			if (ViewerControl.UsingVBO())
                OpenGlNativeMethods.glBindBuffer(GL_ARRAY_BUFFER, 0);
            OpenGlNativeMethods.glColorPointer(4, GL_UNSIGNED_BYTE, 0, pcols);

			OpenGlNativeMethods.glVertexPointer(3, GL_FLOAT, 0, _vertices);
            DrawPoints(viewer);

			OpenGlNativeMethods.glDisableClientState(GL_VERTEX_ARRAY);
			OpenGlNativeMethods.glDisableClientState(GL_COLOR_ARRAY);

			return stopInd;
		}

        internal override void RenderVertexOnly(ViewerControl viewer)
        {
            if (!this._vertbuffersValid)
                return;

            OpenGlNativeMethods.glEnableClientState(GL_VERTEX_ARRAY);

            if (ViewerControl.UsingVBO())
            {
                OpenGlNativeMethods.glBindBuffer(GL_ARRAY_BUFFER, _vboVertex);
                OpenGlNativeMethods.glVertexPointer(3, GL_FLOAT, 0, (float[])null);
            }
            else
                OpenGlNativeMethods.glVertexPointer(3, GL_FLOAT, 0, _vertices);

            DrawPoints(viewer);

            OpenGlNativeMethods.glDisableClientState(GL_VERTEX_ARRAY);

            if (ViewerControl.UsingVBO())
                OpenGlNativeMethods.glBindBuffer(GL_ARRAY_BUFFER, 0);
        }

		/// <summary>Return the coordinates of the vertex at the index.</summary>
		/// <param name="index">The index of the vertex.</param>
		public Vector GetVertexAt(int index)
		{
			if ((index >= 0) && (index < _nVertex))
				return _vertices[index];
			// An out-of-range index shows a message box and returns NotValid instead of throwing.
			DialogResult result = MessageBox.Show(Strings.Locate(516));
			return Vector.NotValid;

		}

		/// <summary>Delete the vertex at the certain index. It is virtual, so that different actions are defined for MeshSet.</summary>
		/// <param name="index">The vertex to be deleted.</param>
		protected virtual void DeleteObject(int index)
		{
			if ((index < 0) || (index >= _nObject))
				return;
			int start = GetObjectStart(index);
			int size = GetObjectSize(index);
			//Delete the object from the _vertices array
			ArrayHelper<Vector>.DeleteElement(start, size, ref _vertices, _nVertex);
			ArrayHelper<RGBA>.DeleteElement(start, size, ref _colors, _nVertex);

			if (_hasNormal)
				ArrayHelper<Vector>.DeleteElement(start, size, ref _normals, _nVertex);

			if (_hasTexture2)
				ArrayHelper<Vector2F>.DeleteElement(start, size, ref _texCoord2, _nVertex);

			if (_hasTexture1)
			{
				ArrayHelper<float>.DeleteElement(start, size, ref _values, _nVertex);
				ArrayHelper<float>.DeleteElement(start, size, ref _texCoord1, _nVertex);
			}

			//Update the value of _nVertex and _endVertex and _nObject
			_nVertex -= size;
			// Every later object moves down by the removed size. For example, deleting object 0 of
			// {3, 7} gives {4} after the entry is removed.
			for (int i = index + 1; i < _endVertex.Length; i++)
			{
				_endVertex[i] -= size;
			}
            ArrayHelper<int>.DeleteElement(index, ref _endVertex, ref _nObject);
			_updateRequired = true;
			// Removing points can shrink the bounding box, so the extent is recomputed the next
			// time GetExtent is called.
			_updateExtentRequired = true;
		}

		/// <summary>Delete the vertices between the start and the end index.</summary>
		/// <param name="start">The start of the index.</param>
		/// <param name="count">The count of objects to be removed.</param>
		protected virtual void DeleteObjectRange(int start, int count)
		{
			// The whole range start..start+count-1 must be existing objects; otherwise this
			// throws.
			if ((start < 0)||(start + count) > _nObject)
				throw new ArgumentOutOfRangeException(Strings.Locate(589));
			int startVert = GetObjectStart(start);
			// For a count of 0, this reads the end of the object before start.
			int endVert = GetObjectEnd(start + count -1);	//the index of the last vertex to be removed
			int size = endVert - startVert + 1;
			//Remove elements in the _vertices array
			ArrayHelper<Vector>.DeleteElement(startVert, size, ref _vertices, _nVertex);
			ArrayHelper<RGBA>.DeleteElement(startVert, size, ref _colors, _nVertex);

			if (_hasNormal)
				ArrayHelper<Vector>.DeleteElement(startVert, size, ref _normals, _nVertex);

			if (_hasTexture2)
				ArrayHelper<Vector2F>.DeleteElement(startVert, size, ref _texCoord2, _nVertex);

			if (_hasTexture1)
			{
                ArrayHelper<float>.DeleteElement(startVert, size, ref _values, _nVertex);
                ArrayHelper<float>.DeleteElement(startVert, size, ref _texCoord1, _nVertex);
			}

			//Update the value of _nVertex and _endVertex and _nObject
			_nVertex -= size;
			// Objects after the removed range shift down by the number of removed vertices before
			// their entries are removed.
			for (int i = start + count; i < _endVertex.Length; i++)
			{
				_endVertex[i] -= size;
			}
			ArrayHelper<int>.DeleteElement(start, count, ref _endVertex, _nObject);
			_nObject -= count;
			_updateRequired = true;
			_updateExtentRequired = true;
		}

		/// <summary>Return the Color object at the vertex of the given index.</summary>
		/// <param name="index">The vertex index.</param>
		public Color GetVertexColorAt(int index)
		{
			// This checks against _nVertex, unlike GetVertexAt, which checks against the array
			// length.
			if ((index >= 0)&&(index < _nVertex))
				return _colors[index].ToColor();
			DialogResult result = MessageBox.Show(Strings.Locate(516));
			return Color.Empty;
		}

		/// <summary>Set the color at a particular vertex.</summary>
		/// <param name="index">The vertex index.</param>
		/// <param name="color">The color to be set at the vertex.</param>
		public void SetVertexColorAt(int index, Color color)
		{
			if ((index >= 0) && (index < _nVertex))
			{
				_colors[index] = new RGBA(color);
				_updateRequired = true;
			}
		}

		/// <summary>Set the color at a particular index. color is in RGBA format, avoiding performing the warning for transparency changes</summary>
		/// <param name="index">The vertex index.</param>
		/// <param name="color">The color to be set, in RGBA format.</param>
		public void SetVertexColorAt(int index, RGBA color)
		{
			if ((index >= 0) && (index < _nVertex))
			{
				_colors[index] = color;
				_updateRequired = true;
			}
		}

		/// <summary>ViewerControl ShowWidget3D calls this to return the point in OpenGL the mouse points to, currently only vertices are considered. "vc" is the ViewerControl class and "location" is the location of the mouse. "widget" is the 3D widget the point should be in.</summary>
        internal override Vector PickVertexByIndex(ViewerControl vc, Point location, int nameIndex, Widget3D widget)
		{
			if ((nameIndex >= 0) && (nameIndex < _nVertex))
			{
				return _vertices[nameIndex];
			}
			return Vector.NotValid;
		}

        internal override Vector PickVertex(ViewerControl vc, Point location, Widget3D widget)
		{
            vc.ChangeViewport(vc.Width, vc.Height);
            vc.EnableSuppressedRenderer(true);
            vc.EnableSuppressedSelectShown(true);
            vc.BuffersSuppressedSelectShown(true);
            vc.SetupModelView();

            if (widget != null)
                widget.ApplyTransform();
            // The objects are drawn with index colours starting at 0, so the colour read back maps
            // straight to a local object index.
            int nameSizeAdded = RenderObjectPickColors(vc, 0); //render entity shapes into pickable shapes
            
            byte[] dataPick = new byte[3];
            OpenGlNativeMethods.glReadBuffer(GL_BACK);
            // Alignment 1 is needed because only a 3-byte RGB pixel is read. The default 4-byte
            // row alignment does not fit that size.
            OpenGlNativeMethods.glPixelStorei(GL_PACK_ALIGNMENT, 1); 
            // Window coordinates have their origin at the top left, but OpenGL's is at the bottom
            // left, so Y is flipped. For example, with Height 600 and mouse Y 100, row 499 is
            // read.
            OpenGlNativeMethods.glReadPixels(location.X, 
                vc.Height - 1 - location.Y, 1, 1, 
                GL_RGB, GL_UNSIGNED_BYTE, dataPick);            
            // Only RGB is read back, so alpha is set to 0. The index is decoded from the three
            // colour channels alone.
            Color newcolor = Color.FromArgb(0, dataPick[0], dataPick[1], dataPick[2]);
            RGBA nameReaded = new RGBA(newcolor);
            int nameIndex = nameReaded.ToIndex();
            
            // Colours outside the object range, such as the background, give an index that fails
            // this check. Then no vertex is returned.
            if (nameIndex>=0 && nameIndex < _nObject)
            {
                Vector pickedVertex = PickVertexByIndex(vc, location, nameIndex, widget);
                if (pickedVertex.IsValid())
                    return pickedVertex;
            } 
			return Vector.NotValid;
		}

        /// <summary>Returns the picked point and adds the index of the picked object to the result list.</summary>
        internal override Vector GetPickInfo(ViewerControl view, Point location, int nameIndex, Widget3D widget, List<string> insertResult)
        {
			Vector vRet = base.GetPickInfo(view, location, nameIndex, widget, insertResult);
			if ((nameIndex >= 0) && (nameIndex < GetObjectCount()))
				insertResult.Add(Strings.Locate(600) + nameIndex.ToString());
			return vRet;
        }

		/// <summary>Clears all the arrays.</summary>
		public override void Clear()
		{
			base.Clear();
			_nVertex = 0;
			_nLocalVertex = 0;
			_nObject = 0;
			_colors = null;
			_endVertex = null;
			_extent.Nothing();
		}

		/// <summary>Copy the contents of an entity.</summary>
		/// <param name="source">The entity where the contents are copied from.</param>
		public override void Copy(VTPObject source)
		{
			base.Copy(source);
			VertexSet src = (VertexSet)source;
			// Copies only the colours and the object layout here. Whatever else is copied comes
			// from base.Copy.
			this._nVertex = src.VertexCount;
			this._colors = new RGBA[_nVertex];
			Array.Copy(src.Colors, 0, _colors, 0, _nVertex);
			_nObject = src.GetObjectCount();
			_endVertex = new int[_nObject];
			Array.Copy(src.EndVertexIndices, 0, _endVertex, 0, _nObject);
			this.Transparency = src.Transparency;
			this.Color = src.Color;
			this._extent = src.GetExtent();
		}

		/// <summary>Clone the data of current instance.</summary>
		/// <returns>Returns an object of a clone of this instance.</returns>
		public override VTPObject Clone()
		{
			VertexSet clone = new VertexSet();
			clone.Copy(this);
			return clone;
		}

		public override void Save(BinaryWriter bw)
		{
			// The colours are written without a length prefix. Restore takes their count from the
			// vertex array, so the arrays are trimmed to the vertex and object counts first.
			ClipArray();
			base.Save(bw);
			foreach (RGBA c in _colors)
				c.Save(bw);
			bw.Write(_nObject);
			foreach(int val in _endVertex)
				bw.Write(val);
			_extent.Save(bw);
		}

		public override void Restore(BinaryReader br)
		{
			base.Restore(br);
			// Colours are stored one per vertex with no count of their own, so base.Restore must
			// already have loaded _vertices. The read order here mirrors Save exactly: colours,
			// object count, end indices, then extent.
			_nVertex = _vertices.Length;
			_colors = new RGBA[_nVertex];
			for (int i = 0; i < _nVertex; i++)
			{
				RGBA c = new RGBA();
				c.Restore(br);
				_colors[i] = c;
			}
			_nObject = br.ReadInt32();
			_endVertex = new int[_nObject];
			for (int i = 0; i < _nObject; i++)
			{
				_endVertex[i] = br.ReadInt32();
			}
			_extent.Restore(br);
		}

        [Browsable(false)]
        protected bool VertBufferValid
        {
            get { return _vertbuffersValid; }
            set { _vertbuffersValid = value; }
        }

		/// <summary>The vertices of the vertex set. The number of the vertices in the array is gauranteed to be the same as the number of vertices in the entity.</summary>
		[Browsable(false)]
		public override Vector[] Vertices
		{
			get
			{
				// The getter trims the stored array itself, so callers get a reference to the
				// live, trimmed array.
				ArrayHelper<Vector>.ClipArray(ref _vertices, _nVertex);
				return _vertices;
			}
			set
			{
				_vertices = value;
				// The vertex count follows the assigned array. The colour and other parallel
				// arrays are not resized to match.
				_nVertex = _vertices.Length;
				_updateRequired = true;
			}
		}

		/// <summary>The normals of the vertex set.</summary>
		[Browsable(false)]
		public virtual Vector[] Normals
		{
			get
			{
				ArrayHelper<Vector>.ClipArray(ref _normals, _nVertex);
				return _normals;
			}
			set
			{
				_normals = value;
				_updateRequired = true;
			}
		}

        [Browsable(false)]
		public virtual Vector2F[] TexCoords
		{
			get
			{
                ArrayHelper<Vector2F>.ClipArray(ref _texCoord2, _nVertex);
                return _texCoord2;
			}
			set
			{
                _texCoord2 = value;
				_updateRequired = true;
			}
		}

		[Browsable(false)]
		public virtual float[] Values
		{
			get
			{
                ArrayHelper<float>.ClipArray(ref _values, _nVertex);
				return _values;
			}
			set
			{
				_values = value;
				_updateRequired = true;
			}
		}

		/// <summary>The colors of the vertex set.</summary>
		[Browsable(false)]
		public virtual RGBA[] Colors
		{
			get
			{
				ArrayHelper<RGBA>.ClipArray(ref _colors, _nVertex);
				return _colors;
			}
			set
			{
				_colors = value;
				_updateRequired=true;
			}
		}

		/// <summary>The size of point in point cloud.</summary>
		[Description("The size of point")]
		public virtual int Size
		{
			get { return ((PointAttribute)this._att).Size; }
			set { ((PointAttribute)this._att).Size = value; }
		}

		/// <summary>The end vertex index of different objects. _endVertex has _nObject elements.</summary>
		[Browsable(false)]
		public int[] EndVertexIndices
		{
			get
			{
				// This trims every array, not only the end indices.
				ClipArray();
				return _endVertex;
			}
		}		

		/// <summary>The color of current instance. If the current color is the same as the value setted, then the method returns directly. Otherwise, set the color of all the vertices to the current color.</summary>
		[Description("The color of current instance")]
        public override Color Color
		{
			get
			{
				if (_colors != null)
				{
					//check whether the color is the same for all vertices
					if (_colors.Length > 0)
					{
						// The base colour takes its RGB from the first vertex and keeps its own
						// alpha. The loop that follows returns Empty as soon as any vertex has a
						// different RGB.
						_att.Color = Color.FromArgb(_att.Color.A, _colors[0].R, _colors[0].G, _colors[0].B);
						for (int i = 1; i < _colors.Length; i++)
						{
							if ((_colors[0].R == _colors[i].R) && (_colors[0].G == _colors[i].G) && (_colors[0].B == _colors[i].B)) 
								continue;
							else
								return Color.Empty;
						}
					}
					else
						return Color.Empty;
				}
				return base.Color;
			}
			set
			{
				// The check compares RGB only, so a value that differs only in alpha is ignored.
				if ((_att.Color.R == value.R) && (_att.Color.G == value.G) && (_att.Color.B == value.B)) 
					return;
				// Empty updates the attribute only and leaves the per-vertex colours unchanged.
				if (value == Color.Empty) 
				{
					_att.Color = value;
					return;
				}
				else
					_att.Color = Color.FromArgb(_att.Color.A, value.R, value.G, value.B);
				//Set the color of all of the vertices
                RGBA c = new RGBA(_att.Color);
				if (_colors == null)
					return;
				for (int i = 0; i < _colors.Length; i++)
				{
					_colors[i] = c;
				}
				_updateRequired = true;
			}
		}

        [Description("The transperancy of current instance. The value is in the range of 1~255")]
        public override int Transparency
        {
            get{
                // The first vertex's alpha is used as the whole entity's transparency.
                if (_colors != null && _colors.Length>0)
                    return _colors[0].A;
                return _att.Color.A;
            }
            set {
                if (value == _att.Color.A) return;
                // Values are clamped to 0..255 before use. For example, 300 becomes 255 and -5
                // becomes 0.
                if (value < 0)
                    _att.Color = Color.FromArgb(0, _att.Color.R,_att.Color.G,_att.Color.B);
                else if (value > 255)
                    _att.Color = Color.FromArgb(255, _att.Color.R, _att.Color.G, _att.Color.B);
                else
                    _att.Color = Color.FromArgb(value, _att.Color.R, _att.Color.G, _att.Color.B);
                if (this._colors != null)
                {
                    for (int i = 0; i < this._colors.Length; i++)
                        _colors[i] = new RGBA(Color.FromArgb(_att.Color.A, _colors[i].R, _colors[i].G, _colors[i].B));
                }
                this._updateRequired = true;
            }
        }

		/// <summary>The count of vertices of current instance. Returns the value of the member _nVertex.</summary>
		[Description("The count of vertices of current instance")]
		public int VertexCount 
		{ 
			get
			{
				return _nVertex;
			}
		}

		/// <summary>Cuts the entity by a plane and returns the part in the front side.</summary>
		/// <param name="origin">The origin of the plane cutting the entity.</param>
		/// <param name="normal">The normal of the plane cutting the entity.</param>
		public override Entity OnPlaneFrontSide(Vector origin, Vector normal)
		{
			VertexSet ent = new VertexSet();
			for (int i = 0; i < this._nVertex; i++)
			{
				// The operator | is used as the dot product here. Points with a signed distance of
				// zero or more, including points on the plane, are kept.
				if (((_vertices[i] - origin) | normal) >= 0)
                    ent.AddVertex(_vertices[i], _colors[i]);
			}
			// If every point is kept, the original instance is returned rather than a copy. If
			// none is kept, the result is null.
			if (ent.VertexCount == this.VertexCount)
				return this;
			if (ent.VertexCount > 0)
				return ent;
			return null;
		}

		/// <summary>Returns the part that is on the plane.</summary>
		/// <param name="origin">The origin of the plane.</param>
		/// <param name="normal">The normal of the plane.</param>
		public override Entity OnPlane(Vector origin, Vector normal)
		{
			VertexSet ent = new VertexSet();
			for (int i = 0; i < _nVertex; i++)
			{
				// Exact floating-point equality, so only points lying precisely on the plane are
				// collected.
				if (((_vertices[i] - origin) | normal) == 0)
                    ent.AddVertex(_vertices[i], _colors[i]);
			}
			if (ent.VertexCount == this.VertexCount)
				return this;
			if (ent.VertexCount > 0)
				return ent;
			return null;
		}

		/// <summary>Save entity as a DXF file.</summary>
		/// <param name="tw">The textwriter object to write point entities into a DXF file.</param>
		public override void SaveDXF(TextWriter tw)
		{
			for (int i = 0; i < _nVertex; i++)
			{
				Color col = _colors[i].ToColor();
				DXFExporter.WritePoint(_vertices[i], col, Name, tw);
			}
		}
    }
}
