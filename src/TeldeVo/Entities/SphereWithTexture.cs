/*
 * Extends Sphere with a texture id and a show flag. In a texture pass the sphere is drawn again
 * only when the pass index equals its stored id. Copy, Clone and Clear carry or reset these
 * fields. Save and Restore add them after the base fields, flag first and then id, in the same
 * order.
 */
using System;
using System.ComponentModel;
using System.IO;

using TeldeVo;
using TeldeVo.IO;
using TeldeVo.Geometry;
using TeldeVo.Utilities;

namespace TeldeVo.Entities
{
    /// <summary>
    /// Sphere class with texture
    /// </summary>
    [Serializable()]
    public class SphereWithTexture : Sphere, ITextureable
    {
        #region data
        /// <summary>
        /// Defaults to true, so a sphere takes part in the texture pass for its id as soon as that
        /// id is set.
        /// </summary>
        private bool _showTexture = true;
        /// <summary>
        /// Zero until set; Clear resets it to 0, and Save writes it as a 32-bit unsigned value.
        /// </summary>
        private uint _textureID;
        #endregion

        #region ctor
        /// <summary>
        /// Contructor
        /// </summary>
        public SphereWithTexture(){}

        /// <summary>
        /// Construcor
        /// </summary>
        /// <param name="color">color</param>
        public SphereWithTexture(System.Drawing.Color color) : base(color){}
        
        /// <summary>
        /// Construcor
        /// </summary>
        /// <param name="center">Center</param>
        /// <param name="radius">Radius</param>
        public SphereWithTexture(Vector center, float radius ) : base(center, radius){}
        #endregion
        /// <summary>
        /// See Entity.IsTextureShown
        /// </summary>
        protected internal override bool IsTextureShown()
        {
            return ShowTexture;
        }
        /// <summary>
        /// See ITextureable.RenderTexture
        /// </summary>
        public void RenderTexture(ViewerControl viewer, uint index)
        {
            // Draws only in the pass whose index equals the stored id, so a caller that loops over
            // texture ids draws each sphere once, in its own pass. If BeginRendering refuses,
            // neither Draw nor EndRendering runs.
            if (!_showTexture) return;

            if (_textureID != index) return;

            if( !_att.BeginRendering(viewer, Picked) ) return;
            Draw(viewer);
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
            // Only the id is reset; the ShowTexture flag keeps its value.
            _textureID = 0;
        }
        /// <summary>
        /// See Entity.Copy
        /// </summary>
        public override void Copy(VTPObject source)
        {
            base.Copy(source);
            // source must be a SphereWithTexture, or the cast throws InvalidCastException.
            SphereWithTexture sphere = (SphereWithTexture)source;
            _showTexture = sphere.ShowTexture;
            _textureID = sphere.GetTextureID();
        }
        /// <summary>
        /// See Entity.Clone
        /// </summary>
        public override VTPObject Clone()
        {
            SphereWithTexture sphere = new SphereWithTexture();
            sphere.Copy(this);
            return sphere;
        }
        /// <summary>
        /// See Entity.Save
        /// </summary>
        public override void Save(BinaryWriter bw)
        {
            base.Save(bw);
            // Written after the base fields, flag first and then id; Restore must read them in
            // this order.
            bw.Write(this.ShowTexture);
            bw.Write(this._textureID);
        }
        /// <summary>
        /// See Entity.Restore
        /// </summary>
        public override void Restore(BinaryReader br)
        {
            base.Restore(br);
            ShowTexture = br.ReadBoolean();
            // Goes through the virtual SetTextureID, so a subclass override also sees the restored
            // id.
            SetTextureID(br.ReadUInt32());
        }

        #region Property
        /// <summary>
        /// Determines whether texture is shown or not
        /// </summary>
        [Description("Determines whether texture is shown or not")]
        public bool ShowTexture
        {
            get
            {
                return _showTexture;
            }
            set
            {
                if (_showTexture != value)
                {
                    _showTexture = value;
                }
            }
        }
        #endregion
    }
}
