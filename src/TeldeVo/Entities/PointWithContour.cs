using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using Core;
using TeldeVo.Geometry;
using TeldeVo.Utilities;

namespace TeldeVo.Entities
{
    /// <summary>
    /// A point carrying one contour value. Its texture coordinate is derived from the colour ramp
    /// and is not saved.
    /// </summary>
    [Serializable]
    public class PointWithContour : PointEntity, IContourable
    {
        private const int GL_POINTS = 0;

        private float _value;

        private float _texCoord;

        private bool _showContour;

        private uint _colorRamp;

        /// <summary>Not saved - important only during rendering.</summary>
        protected bool _contourValueChanged;

        /// <summary>
        /// Constructor
        /// </summary>
        public PointWithContour()
            : this(new Vector(0, 0, 0), 0)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="position">Position of the point</param>
        /// <param name="value">Contour value at the point</param>
        public PointWithContour(Vector position, float value)
            : base(position, Color.White)
        {
            _showContour = true;
            _value = value;
        }

        /// <summary>
        /// Returns (max, min); both are the value of the point.
        /// </summary>
        public Vector2F GetMaxMinValue()
        {
            return new Vector2F(_value, _value);
        }

        #region IContourable Members
        public bool IsContourValueChanged()
        {
            return _contourValueChanged;
        }

        public void SetColorRampID(uint index)
        {
            _colorRamp = index;
            _updateRequired = true;
        }

        public uint GetColorRampID()
        {
            return _colorRamp;
        }

        /// <summary>
        /// Points bound to a different ramp are left untouched.
        /// </summary>
        public void GenerateContour(ColorRamp colorRamp)
        {
            if (_colorRamp != colorRamp.ID)
                return;

            _texCoord = colorRamp.GenerateTexture(_value);
            _contourValueChanged = false;
        }

        /// <summary>
        /// Only a point whose ramp id matches the id passed in is drawn.
        /// </summary>
        public void RenderContour(ViewerControl viewer, uint colorRampID)
        {
            if (_colorRamp != colorRampID)
                return;

            if (!_showContour)
                return;

            if (!_att.BeginRendering(viewer, Picked))
                return;

            OpenGlNativeMethods.glBegin(GL_POINTS);
            OpenGlNativeMethods.glTexCoord1f(_texCoord);
            OpenGlNativeMethods.glVertex3fv(ref _vertices[0]);
            OpenGlNativeMethods.glEnd();

            _att.EndRendering(viewer);
        }

        /// <summary>
        /// A point has one value wherever it is asked for.
        /// </summary>
        public float GetContourValueAt(Vector pos)
        {
            return _value;
        }
        #endregion

        protected internal override bool IsTextureShown()
        {
            // Without a colour ramp the contour pass has nothing to bind, so the plain drawing is used.
            return ShowContour && _colorRamp != 0;
        }

        #region VTPObject
        public override void Clear()
        {
            base.Clear();
            _colorRamp = 0;
        }

        public override void Copy(VTPObject source)
        {
            base.Copy(source);
            PointWithContour point = (PointWithContour)source;
            _value = point._value;
            _showContour = point.ShowContour;
            _colorRamp = point.GetColorRampID();
            _contourValueChanged = true;
        }

        public override VTPObject Clone()
        {
            PointWithContour point = new PointWithContour();
            point.Copy(this);
            return point;
        }

        public override void Save(BinaryWriter bw)
        {
            // Restore reads these in the same order, after the base data.
            base.Save(bw);
            bw.Write(_value);
            bw.Write(_colorRamp);
            bw.Write(_showContour);
        }

        public override void Restore(BinaryReader br)
        {
            base.Restore(br);
            _value = br.ReadSingle();
            _colorRamp = br.ReadUInt32();
            _showContour = br.ReadBoolean();
            // The texture coordinate is not saved; it comes back on the next GenerateContour call.
            _contourValueChanged = true;
        }
        #endregion

        #region Properties
        [Description("Determines whether contour is shown on current instance or not")]
        public bool ShowContour
        {
            get { return _showContour; }
            set { _showContour = value; }
        }
        #endregion
    }
}
