using System;

using System.IO;
using System.ComponentModel;

using Core;
using TeldeVo.Geometry;
using TeldeVo.IO;
using TeldeVo.Utilities;

namespace TeldeVo.Entities
{
	#region Polyface Mesh Entity

    /// <summary>
    /// Represents polygons of three or four vertices, which may share many edges and vertices.
    /// Each face can have three or four vertices. The faces are
    /// stored in a large list that can be indexed via the face index.
    /// </summary>    
    [Serializable()]
	public class PolyfaceMesh : Entity
    {       
        #region Data Members

        /// <summary>
        /// Vertices normals.
        /// </summary>
        protected Vector[] _vertNormals;

        /// <summary>
        /// Faces normals.
        /// </summary>
        protected Vector[] _faceNormals;

        /// <summary>
        /// The vertex indices of a polygon. A fourth index of -1 marks a triangle.
        /// </summary>
        protected int[,] _vIndices;

        /// <summary>
        /// The normal indices of a polygon.
        /// </summary>
        protected int[,] _nIndices;

        /// <summary>
        /// The number of faces which contains this entity.
        /// </summary>
        protected int _faceCount;
               

        /// <summary>
        ///Temporarily holds the triangle vertex, which will be filled when the entity is being rending.
        /// </summary>
        protected Polygons _polygons;

        /// <summary>
        /// Indicate whether all polygons are triangles.
        /// </summary>
        private bool _allTriangles;

        /// <summary>
        /// Indicate whether all polygons are quads.
        /// </summary>
        private bool _allQuads;        
        
        /// <summary>
        /// Represents smoothing angle.
        /// </summary>
        private float _smoothingAngle;

        /// <summary>
        /// Represents the count of vertices.
        /// </summary>
        private int _nVertex;                    
    
        #endregion

        #region Construction & Destruction
        public PolyfaceMesh()
        {
            _vertices = new Vector[_defaultCapacity];            
            _nVertex = 0;
            _faceCount = 0;
            _allTriangles = true;
            _allQuads = true;
            _smoothingAngle = 89;
            _polygons = new Polygons();
            AddChild(_polygons);
            RegenerateRequired = true;
        }
        #endregion

        #region Methods & Functions

        /// <summary>
        /// Adds a vertex to the mesh.
        /// </summary>
        /// <param name="v">The vertex</param>
        /// <returns>Vertex index</returns>
        public int AddVertex(Vector v) 
        {
            // This stores v at slot _nVertex, grows the array when needed and counts it. The
            // returned index is the value before the increment, which makes the first vertex index 0.
            ArrayHelper<Vector>.Push(v, ref _vertices, ref _nVertex);
            return this._nVertex - 1;
        }


        /// <summary>
        /// Adds a quad face.
        /// </summary>
        /// <param name="vertex1">Index of the vertex 1.</param>
        /// <param name="vertex2">Index of the vertex 2.</param>
        /// <param name="vertex3">Index of the vertex 3.</param>
        /// <param name="vertex4">Index of the vertex 4.</param>
        /// <returns>Face index</returns>
        public int AddPolyFace(int vertex1, int vertex2, int vertex3, int vertex4)
        {
            // Adding one quad means the mesh can no longer be all triangles. The flag is never set
            // back, except by Clear.
            _allTriangles = false;
            this.EnsureArrayCapacity(this._faceCount + 1);
            _vIndices[this._faceCount, 0] = vertex1;
            _vIndices[this._faceCount, 1] = vertex2;
            _vIndices[this._faceCount, 2] = vertex3;
            _vIndices[this._faceCount, 3] = vertex4;

            return this._faceCount++;
        }

        /// <summary>
        /// Ensure that face index array has the valid capacity.
        /// </summary>
        /// <param name="size"></param>
        protected virtual void EnsureArrayCapacity(int size)
        {
            if (this._vIndices == null)
            {
                this._vIndices = new int[_defaultCapacity, 4];
            }
            if (this._nIndices == null)
            {
                this._nIndices = new int[_defaultCapacity, 4];
            }
            ArrayHelper<int>.EnsureArrayCapacity(size, ref _nIndices);
            
            // Allocation is lazy, so a mesh without faces keeps _vIndices null until the first
            // face is added.
            ArrayHelper<int>.EnsureArrayCapacity(size, ref _vIndices);            
        }

        /// <summary>
        /// Sets the vertex normal indices of a quad face.
        /// </summary>
        /// <param name="localFace">Face index</param>
        /// <param name="norm1">Vertex normal index 1</param>
        /// <param name="norm2">Vertex normal index 2</param>
        /// <param name="norm3">Vertex normal index 3</param>
        /// <param name="norm4">Vertex normal index 4</param>
        public void SetVertexNormal(int localFace, int norm1, int norm2, int norm3, int norm4)
        {
            // Indices outside the face range are silently ignored rather than raising an error.
            if (localFace < 0)
            {
                return;
            }
            if (localFace >= _faceCount)
            {
                return;
            }
            _nIndices[localFace, 0] = norm1;
            _nIndices[localFace, 1] = norm2;
            _nIndices[localFace, 2] = norm3;
            _nIndices[localFace, 3] = norm4;
        }

        /// <summary>
        /// Adds a triangle face.
        /// </summary>
        /// <param name="vertex1">Index of the vertex 1.</param>
        /// <param name="vertex2">Index of the vertex 2.</param>
        /// <param name="vertex3">Index of the vertex 3.</param>
        /// <returns>Face index</returns>
        public int AddPolyFace(int vertex1, int vertex2, int vertex3)
        {
            // Adding one triangle means the mesh can no longer be all quads.
            _allQuads = false;
            this.EnsureArrayCapacity(this._faceCount + 1);
            _vIndices[this._faceCount, 0] = vertex1;
            _vIndices[this._faceCount, 1] = vertex2;
            _vIndices[this._faceCount, 2] = vertex3;
            // The value -1 in the fourth slot is the triangle marker that every other method
            // tests.
            _vIndices[this._faceCount, 3] = -1;

            return this._faceCount++;
        }
        /// <summary>
        /// Sets the vertex normal indices of a triangle face.
        /// <para>the argment "localFace" should be greater than -1 and less than _faceCount</para>
        /// </summary>
        /// <param name="localFace">Face index</param>
        /// <param name="norm1">Vertext normal index 1</param>
        /// <param name="norm2">Vertext normal index 2</param>
        /// <param name="norm3">Vertext normal index 3</param>
        public void SetVertexNormal(int localFace, int norm1, int norm2, int norm3)
        {
            if (localFace < 0)
            {
                return;
            }
            if (localFace >= _faceCount)
            {
                return;
            }
            // The fourth normal slot is left unchanged for triangles.
            _nIndices[localFace, 0] = norm1;
            _nIndices[localFace, 1] = norm2;
            _nIndices[localFace, 2] = norm3;

        }

		/// <summary>
		/// Gets a vertex normal.
		/// </summary>
		/// <param name="index">Normal index</param>
		/// <returns>a Vector</returns>
		public Vector GetVertexNormal(int index)
        {
            return _vertNormals[index];
        }

        /// <summary>
        /// Method of GetVetexIndices.
        /// </summary>
        /// <param name="faceIndex">Face index.</param>
        /// <returns>Int array of index</returns>
        public int[] GetVetexIndices(int faceIndex)
        {
            // Null is returned for an out-of-range face, and Copy relies on that to skip such
            // faces.
            if (faceIndex < 0)
            {
                return null;
            }
            if (faceIndex >= _faceCount)
            {
                return null;
            }
            if (_vIndices[faceIndex, 3] == -1)
            {
                return new int[] { this._vIndices[faceIndex, 0], this._vIndices[faceIndex, 1], this._vIndices[faceIndex, 2] };
            }
            else
            {
                return new int[] { this._vIndices[faceIndex, 0], 
                    this._vIndices[faceIndex, 1], this._vIndices[faceIndex, 2], this._vIndices[faceIndex, 3]};
            }
        }

        /// <summary>
        /// This function evaluates the face normals of current instance. 
        /// <para>Please Note:you need to assighn values toe the properties of "FaceCount", _vIndices" and "_vertices" first.</para>
        /// </summary>
        private void CalculateFaceNormals()
        {
            // Only the first three vertices are used, so a quad's normal assumes the quad is
            // planar.
            _faceNormals = new Vector[_faceCount];
                        
            for (int i = 0; i < _faceCount; i++)
            {
                Vector v0 = _vertices[_vIndices[i, 0]];
                Vector v1 = _vertices[_vIndices[i, 1]];
                Vector v2 = _vertices[_vIndices[i, 2]];
                Vector normal = MathConstants.TriangleNormal(v0, v1, v2);
                normal.Unit();
                _faceNormals[i] = normal;
            }
        }

        /// <summary>
        /// The arrays are trimmed to the counts in use. Afterwards, adding vertices or faces makes
        /// them grow again.
        /// </summary>
        protected virtual void ClipArray()
        {
            // Resize the vertex array to the actual size
            ArrayHelper<Vector>.ClipArray(ref _vertices, _nVertex);

            // Resize the _vIndices array to the actual size
            ArrayHelper<int>.ClipArray(ref _vIndices, _faceCount);

        }

        /// <summary>
        /// This function computes the averaged and not averaged vertex normals based on the angle information.
        /// </summary>
        public void CalculateAveragedNormalsByAngle()
        {
            // The arrays are trimmed first so that _vertices.Length equals the vertex count,
            // because the loops below take their bounds from it.
            ClipArray();

            // Each face gives at most four corner normals, so four per face bounds the number of
            // distinct vertex normals. For example, 10 faces give room for 40 normals.
            int maxVertexNormalCount = _faceCount * 4;
            // Normal indices set by SetVertexNormal are replaced here on each calculation.
            _nIndices = new int[_faceCount, 4];
            Vector[] tempVertNormals = new Vector[maxVertexNormalCount];
            // Face normals are computed again each time, so added faces and moved vertices count.
            CalculateFaceNormals();

            // Current mesh has triangle and quad faces
            // Create vertex ordered linked list of the faces using each vertex
            Node[] ppVertLink = new Node[_vertices.Length];
            int nI; // vertex counter
            Node xCurrent;
            // Every face is pushed onto the list of each vertex it uses, giving each vertex a
            // linked list of its faces. Faces are pushed at the head, so the last face added for a
            // vertex comes first in its list.
            for (nI = 0; nI < _faceCount; nI++)
            {
                xCurrent = new Node();
                xCurrent.index = nI;
                xCurrent.next = ppVertLink[_vIndices[nI, 0]];
                ppVertLink[_vIndices[nI, 0]] = xCurrent;

                xCurrent = new Node();
                xCurrent.index = nI;
                xCurrent.next = ppVertLink[_vIndices[nI, 1]];
                ppVertLink[_vIndices[nI, 1]] = xCurrent;

                xCurrent = new Node();
                xCurrent.index = nI;
                xCurrent.next = ppVertLink[_vIndices[nI, 2]];
                ppVertLink[_vIndices[nI, 2]] = xCurrent;

                // A fourth index of -1 marks a triangle, so only quads add a fourth node.
                if (_vIndices[nI, 3] > -1)
                {
                    xCurrent = new Node();
                    xCurrent.index = nI;
                    xCurrent.next = ppVertLink[_vIndices[nI, 3]];
                    ppVertLink[_vIndices[nI, 3]] = xCurrent;
                }

            }

            // Initialization
            float fAngle = (float)Math.Cos((_smoothingAngle * Math.PI) / 180.0);
            // From here the counter is reused as the number of vertex normals written so far.
            maxVertexNormalCount = 0;
            for (int nJ = 0; nJ < _vertices.Length; nJ++)
            {
                xCurrent = ppVertLink[nJ];
                int nAve = 0;
                Vector vecAverage = new Vector();
                while (xCurrent != null)
                {
                    Vector v0 = _faceNormals[xCurrent.index];
                    // Every face is compared with the normal of the head face of this vertex's
                    // list, not with its neighbours. The result therefore depends on which face
                    // heads the list.
                    Vector v1 = _faceNormals[ppVertLink[nJ].index];
                    float dotProduct = v0 | v1;

                    // The test compares a cosine, so a face is smoothed when the angle between its
                    // normal and the head normal is less than the smoothing angle. At the default
                    // of 89 degrees the threshold is about 0.017, so faces within nearly a right
                    // angle are merged.
                    if (dotProduct > fAngle)
                    {
                        xCurrent.averaged = true;
                        vecAverage += _faceNormals[xCurrent.index];
                        nAve = 1;
                    }
                    else
                    {
                        xCurrent.averaged = false;
                    }

                    xCurrent = xCurrent.next;
                }

                // When any face was averaged, the vertex gets one shared normal, and nAve changes
                // from a flag into that normal's index. A vertex that no face uses adds no normal
                // at all.
                if (nAve != 0)
                {
                    vecAverage.Unit();
                    tempVertNormals[maxVertexNormalCount] = vecAverage;
                    nAve = maxVertexNormalCount;
                    maxVertexNormalCount++;
                }

                xCurrent = ppVertLink[nJ];

                while (xCurrent != null)
                {
                    // Averaged faces point at the shared normal of this vertex. Each face that is
                    // not averaged gets its own copy of its face normal, which keeps a hard edge
                    // at that corner.
                    if (xCurrent.averaged)
                    {
                        // Set to averaged normal
                        if (_vIndices[xCurrent.index, 0] == nJ)
                        {
                            _nIndices[xCurrent.index, 0] = nAve;
                        }
                        else
                        {
                            if (_vIndices[xCurrent.index, 1] == nJ)
                            {
                                _nIndices[xCurrent.index, 1] = nAve;
                            }
                            else
                            {
                                if (_vIndices[xCurrent.index, 2] == nJ)
                                {
                                    _nIndices[xCurrent.index, 2] = nAve;
                                }
                                else
                                {
                                    // The fourth slot is checked only for quads, because the -1
                                    // marker would never match a vertex index.
                                    if (_vIndices[xCurrent.index, 3] > -1)
                                    {
                                        if (_vIndices[xCurrent.index, 3] == nJ)
                                        {
                                            _nIndices[xCurrent.index, 3] = nAve;
                                        }
                                    }
                                }
                            }
                        }
                        
                    }
                    else
                    {
                        // Add current normal to the vertex normal array and set normal indices
                        tempVertNormals[maxVertexNormalCount] = _faceNormals[xCurrent.index];
                        if (_vIndices[xCurrent.index, 0] == nJ)
                        {
                            _nIndices[xCurrent.index, 0] = maxVertexNormalCount;
                        }
                        else
                        {
                            if (_vIndices[xCurrent.index, 1] == nJ)
                            {
                                _nIndices[xCurrent.index, 1] = maxVertexNormalCount;
                            }
                            else
                            {
                                if (_vIndices[xCurrent.index, 2] == nJ)
                                {
                                    _nIndices[xCurrent.index, 2] = maxVertexNormalCount;
                                }
                                else
                                {
                                    if (_vIndices[xCurrent.index, 3] > -1)
                                    {
                                        if (_vIndices[xCurrent.index, 3] == nJ)
                                        {
                                            _nIndices[xCurrent.index, 3] = maxVertexNormalCount;
                                        }
                                    }
                                }
                            }
                        }
                        maxVertexNormalCount++;
                    }

                    xCurrent = xCurrent.next;
                }
            }

            // copy calculated normals to specified new array
            _vertNormals = new Vector[maxVertexNormalCount];

            // Only the used part is kept, so _vertNormals holds exactly as many normals as the
            // indices in _nIndices refer to.
            Array.Copy(tempVertNormals, _vertNormals, maxVertexNormalCount);

        }

        #endregion

        #region Overrides    
    

        public override void Update(ViewerControl viewer)
        {
            if (this.RegenerateRequired)
            {
                // Rebuilding recalculates the normals and all the polygons, and it runs only when
                // a change has flagged it.
                this.BuildPolygons(viewer);
            }

            this._polygons.Update(viewer);
            base.Update(viewer);            
        }


        /// <summary>
        /// Gets the extent of the mesh.
        /// </summary>
        /// <returns>a Cube</returns>
        public override Cube GetExtent()
        {
            return _polygons.GetExtent();
        }

        /// <summary>
        /// Builds the polygons that render the mesh.
        /// </summary>
        /// <param name="viewer"></param>
        internal override void BuildPolygons(ViewerControl viewer)
        {
            CalculateAveragedNormalsByAngle();

            // The polygons are cleared first so that a rebuild replaces the faces instead of
            // appending to them.
            _polygons.Clear();
            _polygons.Parent = this;
            for (int i = 0; i < _faceCount; ++i)
            {
                this._polygons.AddVertex(_vertices[_vIndices[i, 0]], _vertNormals[_nIndices[i, 0]]);
                this._polygons.AddVertex(_vertices[_vIndices[i, 1]], _vertNormals[_nIndices[i, 1]]);
                this._polygons.AddVertex(_vertices[_vIndices[i, 2]], _vertNormals[_nIndices[i, 2]]);
                if (_vIndices[i, 3] > -1)
                {
                    this._polygons.AddVertex(_vertices[_vIndices[i, 3]], _vertNormals[_nIndices[i, 3]]);
                }

                // One polygon is closed per face, after its three or four vertices, in the
                // entity's color.
                int ret = this._polygons.MarkPolygon(Color);
            }

            base.BuildPolygons(viewer);
        }

        public override void Clear()
        {
            base.Clear();
            _vertices = null;            
            _nVertex = 0;
            _faceCount = 0;
            _vIndices = null;
            _nIndices = null;
            _faceNormals = null;
            _vertNormals = null;
            _allTriangles = true;
            _allQuads = true;
            _smoothingAngle = 89;
        }

        /// <summary>
        /// Copies the given mesh into this instance.
        /// </summary>
        /// <param name="source">The source mesh</param>
        public override void Copy(VTPObject source)
        {
            // The base state is copied before the mesh data. Vertex positions and normals are not
            // copied here, and the normals will be recomputed on the next rebuild.
            base.Copy(source);
            PolyfaceMesh mesh = (PolyfaceMesh)source;
            // copy counts
            _nVertex = mesh.VertexCount;
            // The counts are taken from the source before the index array is sized to match.
            _faceCount = mesh.FaceCount;

            // copy vertex and face indices
            _vIndices = new int[mesh.FaceCount, 4];           

            int[] fi;
            for (int i = 0; i < mesh.FaceCount; ++i)
            {
                fi = mesh.GetVetexIndices(i);
                if (fi != null)
                {
                    _vIndices[i, 0] = fi[0];
                    _vIndices[i, 1] = fi[1];
                    _vIndices[i, 2] = fi[2];

                    // A three-element result means a triangle, so the -1 marker is written back.
                    if (fi.Length == 3)
                    {
                        _vIndices[i, 3] = -1;
                    }
                    else
                    {
                        _vIndices[i, 3] = fi[3];
                    }
                }
            }

            _smoothingAngle = mesh.SmoothAngle;
            _allQuads = mesh.AllQuads;
            _allTriangles = mesh.AllTriangles;
        }

        /// <summary>
        /// Creates a copy of this mesh.
        /// </summary>
        /// <returns>a VTPObject</returns>
        public override VTPObject Clone()
        {
            PolyfaceMesh newMesh = new PolyfaceMesh();
            newMesh.Copy(this);
            return newMesh;
        }

        /// <summary>
        /// Writes the mesh to a binary stream.
        /// </summary>
        /// <param name="bw">The writer</param>
        public override void Save(BinaryWriter bw)
        {
            base.Save(bw);
            // The field order here must match Restore exactly: the counts, the angle, the two
            // flags, then four ints per face, with -1 in the fourth for a triangle.
            bw.Write(_nVertex);
            bw.Write(FaceCount);
            bw.Write(this._smoothingAngle);
            bw.Write(this._allTriangles);
            bw.Write(this._allQuads);
            for (int i = 0; i < FaceCount; ++i)
            {
                for (int j = 0; j < 4; ++j)
                {
                    bw.Write(_vIndices[i, j]);
                }
            }
        }

        /// <summary>
        /// Reads the mesh from a binary stream.
        /// </summary>
        /// <param name="br">The reader</param>
        public override void Restore(BinaryReader br)
        {
            base.Restore(br);
            _nVertex = br.ReadInt32();
            _faceCount = br.ReadInt32();   
            // Negative counts would make the array allocation or the index checks meaningless, so
            // they are rejected.
            if (_nVertex < 0 || _faceCount < 0)
            {
                throw new InvalidDataException("Invalid mesh vertex or face count.");
            }
            _smoothingAngle = br.ReadSingle();
            _allTriangles = br.ReadBoolean();
            _allQuads = br.ReadBoolean();
            if (_faceCount > 0)
            {
                Stream stream = br.BaseStream;
                // Each face takes 16 bytes, so a face count larger than the bytes left divided by
                // 16 cannot be read. This check is done before allocating. For example, 160 bytes
                // left allow at most 10 faces.
                if (stream.CanSeek && _faceCount > (stream.Length - stream.Position) / (4 * sizeof(int)))
                {
                    throw new InvalidDataException("Mesh face count exceeds the available data.");
                }
                _vIndices = new int[_faceCount, 4];
                for (int i = 0; i < FaceCount; ++i)
                {
                    for (int j = 0; j < 4; ++j)
                    {
                        int index = br.ReadInt32();
                        // The first three slots must be valid vertex indices. The fourth may also
                        // be -1, which marks a triangle.
                        if (index >= _nVertex || index < (j == 3 ? -1 : 0))
                        {
                            throw new InvalidDataException("Mesh vertex index out of range.");
                        }
                        _vIndices[i, j] = index;
                    }
                }
            }
        }       
        #endregion

        #region properties 
        /// <summary>
        /// Gets a value indicating whether all polgons are triangles
        /// </summary>
        [Description("Gets a value indicating whether all polgons are triangles")]
        public bool AllTriangles
        {
            get
            {
                return this._allTriangles;
            }
        }
      
        /// <summary>
        /// Gets a value indicating whether all polgons are quads
        /// </summary>
        [Description("Gets a value indicating whether all polgons are quads")]
        public bool AllQuads
        {
            get
            {
                return this._allQuads;
            }
        }

        /// <summary>
        /// Determines how smooth the mesh is. The value is in degrees
        /// </summary>
        [Description("Determines how smooth the mesh is. The value is in degrees")]
        public float SmoothAngle
        {
            get
            {
                return _smoothingAngle;
            }
            set
            {
                // Setting the same value again does not trigger a regeneration.
                if (this._smoothingAngle == value) 
                {
                    return;
                }

                this._smoothingAngle = value;
                RegenerateRequired = true;
                _updateRequired = true;
            }
        }
       
        /// <summary>
        /// Get the vertex count
        /// </summary>
        [Description("The count of vertices of current instance")]
        public int VertexCount
        {
            get
            {
                return _nVertex;
            }
        }

        /// <summary>
        /// Get the face count
        /// </summary>
        [Description("The count of faces of current instance")]
        public int FaceCount
        {
            get
            {
                return this._faceCount;
            }
        }

        /// <summary>
        /// Vertex array of current instance.
        /// </summary>
        [Description("Vertex array of current instance")]
        [Browsable(false)]
        public override Vector[] Vertices
        {
            get
            {
                // Clip to the actual size first
                ClipArray();
                return this._vertices;
            }            
        }

        /// <summary>
        /// Polygon attribute
        /// </summary>
        [Description("The attribute of polygon edge")]
        public LineAttribute EdgeAttribute
        {
            get
            {
                return ((PolygonAttribute)_polygons.Attribute).EdgeAttribute;
            }
        }

        [Description("Determines whether back face is culling or not")]
        public bool BackFaceCulling
        {
            get
            {
                return ((PolygonAttribute)this._polygons.Attribute).BackFaceCulling;                
            }
            set
            {
                ((PolygonAttribute)this._polygons.Attribute).BackFaceCulling = value;
            }
        }

        /// <summary>
        /// X specifies a scale factor that is used to create a variable depth offset for each polygon. The initial value is 0;
        /// Y unit that is multiplied by an implementation-specific value to create a constant depth offset
        /// </summary>
        [Description("X specifies a scale factor that is used to create a variable depth offset for each polygon. The initial value is 0; Y unit that is multiplied by an implementation-specific value to create a constant depth offset")]
        public Vector2F Offset
        {
            get
            {
                return ((PolygonAttribute)this._polygons.Attribute).Offset;
            }
            set
            {
                ((PolygonAttribute)this._polygons.Attribute).Offset = value;
            }
        }

        /// <summary>
        /// Determines whether polygon is filled 
        /// </summary>
        [Description("Determines whether polygon is filled ")]
        public bool Filled
        {
            get
            {
                return ((PolygonAttribute)this._polygons.Attribute).Filled;
            }
            set
            {
                ((PolygonAttribute)this._polygons.Attribute).Filled = value;
            }
        }

        /// <summary>
        /// Determines whether edge of polygon is rendered
        /// </summary>
        [Description("Determines whether edge of polygon is rendered")]
        public bool EdgeOn
        {
            get
            {
                return ((PolygonAttribute)this._polygons.Attribute).EdgeOn;
            }
            set
            {
                ((PolygonAttribute)this._polygons.Attribute).EdgeOn = value;
            }
        }

        #endregion

        #region class Node
        /// <summary>
        /// Linked list node of the faces sharing a vertex.
        /// </summary>
        protected class Node
        {
            public int index;
            public bool averaged;
            public Node next;
        }

        #endregion


        #region Inherited member function

        public override Entity OnPlaneFrontSide(Vector origin, Vector normal)
        {
            if (_polygons == null)
            {
                return null;
            }
            // When the whole mesh lies in front of the plane, the mesh's own polygon set is
            // returned instead of a copy.
            if (IsAllFrontSide(origin, normal))
            {
                return _polygons;
            }
            Polygons polygons = new Polygons();

            Polygons myPolygons = this._polygons;
            for (int i = 0; i < myPolygons.PolygonCount; i++)
            {
                Vector[] Polygonvertices = myPolygons.GetVertices(i);
                Vector[] PolyNormals = myPolygons.GetVertexNormals(i);
                Vector[] newPolyVertices, newPolyNormals;

                if (PlaneClipper.Clip(Polygonvertices, PolyNormals, origin, normal, out newPolyVertices, out newPolyNormals))
                {
                    polygons.AddPolygon(newPolyVertices, myPolygons.GetPolygonColor(i), newPolyNormals);
                }
            }
            // Null is returned when nothing lies in front of the plane.
            if (polygons.PolygonCount > 0)
            {
                return polygons;
            }
            return null;

        }

        /// <summary>
        /// Gets the lines where the mesh intersects the plane.
        /// </summary>
        /// <param name="origin">Origin of the plane</param>
        /// <param name="normal">Normal of the plane</param>
        /// <returns>a Entity</returns>
        public override Entity OnPlane(Vector origin, Vector normal) 
        {
            if (_polygons == null)
            {
                return null;
            }

            Polygons polygons = this._polygons;

            Lines splitLines = new Lines();

            for (int i = 0; i < polygons.PolygonCount; i++)
            {
                Vector[] vertices = polygons.GetVertices(i);            
                Vector[] newPolyVertices;

                // Each polygon that the plane crosses adds a line with the polygon's color.
                if (PlaneClipper.Clip(vertices, origin, normal, out newPolyVertices))
                {
                    splitLines.AddLine(newPolyVertices, polygons.GetPolygonColor(i));
                    
                }
            }
            if (splitLines.LineCount > 0)
            {
                return splitLines;
            }
            return null;
        }

        /// <summary>
        /// Writes the faces of the mesh as DXF 3D faces.
        /// </summary>
        /// <param name="tw">The writer</param>
        public override void SaveDXF(TextWriter tw)
        {
            for (int j = 0; j < _faceCount; ++j)
            {
                Vector[] fv;
                // Triangles are written as three-point faces and quads as four-point faces.
                if (_vIndices[j, 3] == -1)
                {
                    fv = new Vector[3] {this._vertices[_vIndices[j, 0]], 
                    _vertices[_vIndices[j, 1]],_vertices[_vIndices[j, 2]]};
                }
                else
                {
                    fv = new Vector[4] {this._vertices[_vIndices[j, 0]], 
                    this._vertices[_vIndices[j, 1]],
                    this._vertices[_vIndices[j, 2]], 
                    this._vertices[_vIndices[j, 3]]};
                }               

                DXFExporter.Write3DFace(fv, this.Color, this.Name, tw);
            }
        }
        #endregion
    }
	#endregion
}
