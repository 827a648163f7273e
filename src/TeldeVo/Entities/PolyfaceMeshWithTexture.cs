using System;
using System.ComponentModel;
using System.IO;
using Core;
using TeldeVo.Geometry;
using TeldeVo.Utilities;

namespace TeldeVo.Entities
{
    /// <summary>
    /// Polyface mesh with a 2D texture. Besides the vertex indices, each face corner holds an
    /// index into the texture coordinates; BuildPolygons lays these out in the order of the
    /// polygons' vertices. A texture ID of 0 means no texture.
    /// </summary>
    [Serializable]
    public class PolyfaceMeshWithTexture : PolyfaceMesh, ITextureable
    {
        private const int GL_POLYGON = 9;

        private bool _showTexture = true;
        private uint _textureID;

        /// <summary>Texture coordinates; _texCoords.Length is equal or greater than _nTexCoord.</summary>
        private Vector2F[] _texCoords;
        private int _nTexCoord;

        /// <summary>The texture coordinate indices of each face corner, beside _vIndices.</summary>
        private int[,] _tIndices;

        /// <summary>One texture coordinate per vertex of _polygons, filled by BuildPolygons.</summary>
        private Vector2F[] _polygonTexCoords;

        /// <summary>
        /// Constructor
        /// </summary>
        public PolyfaceMeshWithTexture()
        {
            _texCoords = new Vector2F[_defaultCapacity];
            _nTexCoord = 0;
        }

        /// <summary>
        /// Adds a texture coordinate.
        /// </summary>
        /// <returns>Texture coordinate index</returns>
        public int AddVertTexCoord(float u, float v)
        {
            ArrayHelper<Vector2F>.Push(new Vector2F(u, v), ref _texCoords, ref _nTexCoord);
            return _nTexCoord - 1;
        }

        /// <summary>
        /// Sets the texture coordinate indices of a triangle face.
        /// </summary>
        public void SetVertexTexCoord(int localFace, int t1, int t2, int t3)
        {
            _tIndices[localFace, 0] = t1;
            _tIndices[localFace, 1] = t2;
            _tIndices[localFace, 2] = t3;
            RegenerateRequired = true;
        }

        /// <summary>
        /// Sets the texture coordinate indices of a quad face.
        /// </summary>
        public void SetVertexTexCoord(int localFace, int t1, int t2, int t3, int t4)
        {
            _tIndices[localFace, 0] = t1;
            _tIndices[localFace, 1] = t2;
            _tIndices[localFace, 2] = t3;
            _tIndices[localFace, 3] = t4;
            RegenerateRequired = true;
        }

        /// <summary>
        /// The texture coordinate index arrays grow with the face index arrays.
        /// </summary>
        protected override void EnsureArrayCapacity(int size)
        {
            base.EnsureArrayCapacity(size);
            if (_tIndices == null)
                _tIndices = new int[_defaultCapacity, 4];
            ArrayHelper<int>.EnsureArrayCapacity(size, ref _tIndices);
        }

        /// <summary>
        /// Builds the polygons, then the texture coordinates of their vertices in the same order.
        /// A corner whose index is out of range gets (0, 0).
        /// </summary>
        internal override void BuildPolygons(ViewerControl viewer)
        {
            base.BuildPolygons(viewer);

            _polygonTexCoords = new Vector2F[_polygons.VertexCount];
            int k = 0;
            for (int i = 0; i < _faceCount; i++)
            {
                int corners = _vIndices[i, 3] > -1 ? 4 : 3;
                for (int j = 0; j < corners; j++)
                {
                    int t = _tIndices == null ? -1 : _tIndices[i, j];
                    _polygonTexCoords[k++] = (t >= 0 && t < _nTexCoord) ? _texCoords[t] : new Vector2F(0, 0);
                }
            }
        }

        /// <summary>
        /// See Entity.IsTextureShown
        /// </summary>
        protected internal override bool IsTextureShown()
        {
            // Without a texture the mesh draws its polygons plainly.
            return ShowTexture && _textureID != 0;
        }

        /// <summary>
        /// See ITextureable.RenderTexture. Draws the built polygons with their texture
        /// coordinates, each in its own colour (which modulates the texture), only in the pass for
        /// this mesh's texture, which the caller has bound.
        /// </summary>
        public void RenderTexture(ViewerControl viewer, uint index)
        {
            if (!_showTexture) return;

            if (_textureID != index) return;

            // Nothing is built until the first Update.
            if (_polygonTexCoords == null) return;

            EntityAttribute att = _polygons.Attribute;
            if (!att.BeginRendering(viewer, Picked)) return;

            int k = 0;
            for (int i = 0; i < _polygons.PolygonCount; i++)
            {
                Vector[] vertices = _polygons.GetVertices(i);
                Vector[] normals = _polygons.GetVertexNormals(i);
                if (!Picked)
                {
                    RGBA c = _polygons.GetPolygonColor(i);
                    OpenGlNativeMethods.glColor4ub(c.R, c.G, c.B, c.A);
                }

                OpenGlNativeMethods.glBegin(GL_POLYGON);
                for (int j = 0; j < vertices.Length; j++)
                {
                    OpenGlNativeMethods.glNormal3fv(ref normals[j]);
                    OpenGlNativeMethods.glTexCoord2f(_polygonTexCoords[k++]);
                    OpenGlNativeMethods.glVertex3fv(ref vertices[j]);
                }
                OpenGlNativeMethods.glEnd();
            }

            att.EndRendering(viewer);
        }

        /// <summary>
        /// See ITextureable.SetTextureID
        /// </summary>
        public virtual void SetTextureID(uint index)
        {
            _textureID = index;
        }

        /// <summary>
        /// See ITextureable.GetTextureID
        /// </summary>
        public uint GetTextureID()
        {
            return _textureID;
        }

        /// <summary>
        /// See Entity.Clear
        /// </summary>
        public override void Clear()
        {
            base.Clear();
            _textureID = 0;
            _texCoords = null;
            _nTexCoord = 0;
            _tIndices = null;
            _polygonTexCoords = null;
        }

        /// <summary>
        /// See Entity.Copy
        /// </summary>
        public override void Copy(VTPObject source)
        {
            base.Copy(source);
            PolyfaceMeshWithTexture mesh = (PolyfaceMeshWithTexture)source;
            _showTexture = mesh.ShowTexture;
            _textureID = mesh.GetTextureID();

            _nTexCoord = mesh.TexCoordCount;
            _texCoords = new Vector2F[_nTexCoord];
            if (_nTexCoord > 0)
                Array.Copy(mesh._texCoords, _texCoords, _nTexCoord);

            _tIndices = new int[_faceCount, 4];
            if (mesh._tIndices != null)
            {
                for (int i = 0; i < _faceCount; i++)
                    for (int j = 0; j < 4; j++)
                        _tIndices[i, j] = mesh._tIndices[i, j];
            }
        }

        /// <summary>
        /// See Entity.Clone
        /// </summary>
        public override VTPObject Clone()
        {
            PolyfaceMeshWithTexture mesh = new PolyfaceMeshWithTexture();
            mesh.Copy(this);
            return mesh;
        }

        /// <summary>
        /// See Entity.Save
        /// </summary>
        public override void Save(BinaryWriter bw)
        {
            base.Save(bw);
            // Restore reads these in the same order: flag, ID, coordinates, then four indices per
            // face.
            bw.Write(_showTexture);
            bw.Write(_textureID);
            bw.Write(_nTexCoord);
            for (int i = 0; i < _nTexCoord; i++)
            {
                bw.Write(_texCoords[i].X);
                bw.Write(_texCoords[i].Y);
            }
            for (int i = 0; i < _faceCount; i++)
                for (int j = 0; j < 4; j++)
                    bw.Write(_tIndices == null ? 0 : _tIndices[i, j]);
        }

        /// <summary>
        /// See Entity.Restore
        /// </summary>
        public override void Restore(BinaryReader br)
        {
            base.Restore(br);
            _showTexture = br.ReadBoolean();
            SetTextureID(br.ReadUInt32());
            _nTexCoord = br.ReadInt32();
            _texCoords = new Vector2F[_nTexCoord];
            for (int i = 0; i < _nTexCoord; i++)
                _texCoords[i] = new Vector2F(br.ReadSingle(), br.ReadSingle());
            _tIndices = new int[_faceCount, 4];
            for (int i = 0; i < _faceCount; i++)
                for (int j = 0; j < 4; j++)
                    _tIndices[i, j] = br.ReadInt32();
        }

        #region Properties
        /// <summary>
        /// The count of texture coordinates
        /// </summary>
        [Description("The count of texture coordinates")]
        public int TexCoordCount
        {
            get { return _nTexCoord; }
        }

        /// <summary>
        /// Determines whether texture is shown or not
        /// </summary>
        [Description("Determines whether texture is shown or not")]
        public bool ShowTexture
        {
            get { return _showTexture; }
            set { _showTexture = value; }
        }
        #endregion
    }
}
