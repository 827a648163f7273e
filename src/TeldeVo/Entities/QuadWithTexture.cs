using System;
using TeldeVo.Geometry;

namespace TeldeVo.Entities
{
    /// <summary>
    /// Textured quad whose vertices go top-left, bottom-left, bottom-right, top-right, so the
    /// whole texture covers it once.
    /// </summary>
    [Serializable]
    public class QuadWithTexture : PolygonWithTexture
    {
        /// <summary>
        /// Constructor. The four vertices are allocated, so callers may write Vertices[0..3].
        /// </summary>
        public QuadWithTexture()
            : base(4)
        {
            // Texture t runs upwards, as in OpenGL: t = 0 is the bottom row of the image.
            _texCoords = new Vector2F[]
            {
                new Vector2F(0, 1),
                new Vector2F(0, 0),
                new Vector2F(1, 0),
                new Vector2F(1, 1)
            };
        }

        /// <summary>
        /// See Entity.Clone
        /// </summary>
        public override VTPObject Clone()
        {
            QuadWithTexture quad = new QuadWithTexture();
            quad.Copy(this);
            return quad;
        }
    }
}
