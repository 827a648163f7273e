using System;
using System.ComponentModel;
using System.IO;
using Core;
using TeldeVo.Geometry;
using TeldeVo.Utilities;

namespace TeldeVo.Entities
{
    /// <summary>
    /// Polygon drawn with a 2D texture, one texture coordinate per vertex.
    /// </summary>
    [Serializable]
    public class PolygonWithTexture : Polygon, ITextureable
    {
        private const int GL_POLYGON = 9;

        /// <summary>
        /// Texture is shown by default. _textureID stays 0 until one is assigned.
        /// </summary>
        private bool _showTexture = true;
        private uint _textureID;

        /// <summary>
        /// Texture coordinate of each vertex, at the same index as the vertex.
        /// </summary>
        protected Vector2F[] _texCoords;

        /// <summary>
        /// Constructor: a polygon without vertices.
        /// </summary>
        public PolygonWithTexture()
            : this(0)
        {
        }

        /// <summary>
        /// Constructor for polygons with a fixed number of vertices, all at the origin.
        /// </summary>
        /// <param name="vertexCount">The number of vertices</param>
        protected PolygonWithTexture(int vertexCount)
            : base(vertexCount)
        {
        }

        /// <summary>
        /// See Entity.IsTextureShown
        /// </summary>
        protected internal override bool IsTextureShown()
        {
            return ShowTexture;
        }

        /// <summary>
        /// See ITextureable.RenderTexture. Draws only in the pass for this polygon's own texture,
        /// which the caller has bound.
        /// </summary>
        public void RenderTexture(ViewerControl viewer, uint index)
        {
            if (!_showTexture) return;

            if (_textureID != index) return;

            if (!_att.BeginRendering(viewer, Picked)) return;

            Vector[] vertices = Vertices;
            Vector normal = Normal;
            OpenGlNativeMethods.glBegin(GL_POLYGON);
            OpenGlNativeMethods.glNormal3fv(ref normal);
            for (int i = 0; i < vertices.Length; i++)
            {
                // The texture coordinate must be set before its vertex.
                if (_texCoords != null && i < _texCoords.Length)
                    OpenGlNativeMethods.glTexCoord2f(_texCoords[i]);
                OpenGlNativeMethods.glVertex3fv(ref vertices[i]);
            }
            OpenGlNativeMethods.glEnd();

            _att.EndRendering(viewer);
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
        }

        /// <summary>
        /// See Entity.Copy
        /// </summary>
        public override void Copy(VTPObject source)
        {
            base.Copy(source);
            PolygonWithTexture polyTex = (PolygonWithTexture)source;
            _showTexture = polyTex.ShowTexture;
            _textureID = polyTex.GetTextureID();
            _texCoords = polyTex._texCoords == null ? null : (Vector2F[])polyTex._texCoords.Clone();
        }

        /// <summary>
        /// See Entity.Clone
        /// </summary>
        public override VTPObject Clone()
        {
            PolygonWithTexture polyTex = new PolygonWithTexture();
            polyTex.Copy(this);
            return polyTex;
        }

        /// <summary>
        /// See Entity.Save
        /// </summary>
        public override void Save(BinaryWriter bw)
        {
            base.Save(bw);
            // Restore reads these in the same order.
            bw.Write(_showTexture);
            bw.Write(_textureID);
            int count = _texCoords == null ? 0 : _texCoords.Length;
            bw.Write(count);
            for (int i = 0; i < count; i++)
            {
                bw.Write(_texCoords[i].X);
                bw.Write(_texCoords[i].Y);
            }
        }

        /// <summary>
        /// See Entity.Restore
        /// </summary>
        public override void Restore(BinaryReader br)
        {
            base.Restore(br);
            _showTexture = br.ReadBoolean();
            SetTextureID(br.ReadUInt32());
            int count = br.ReadInt32();
            _texCoords = new Vector2F[count];
            for (int i = 0; i < count; i++)
                _texCoords[i] = new Vector2F(br.ReadSingle(), br.ReadSingle());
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
    }
}
