using System;
using System.ComponentModel;
using System.IO;
using Core;
using TeldeVo.Geometry;
using TeldeVo.Utilities;

namespace TeldeVo.Entities
{
    /// <summary>
    /// Lines whose two end points carry contour values. The values are stored at the same indices
    /// as the vertices; the 1D texture coordinates come from the colour ramp and are not saved.
    /// </summary>
    [Serializable]
    public class LinesWithContour : Lines, IContourable
    {
        private const int GL_LINES = 1;

        /// <summary>Not saved - important only during rendering.</summary>
        protected bool _contourValueChanged;

        private bool _showContour;
        private uint _colorRamp;

        /// <summary>
        /// Constructor
        /// </summary>
        public LinesWithContour()
            : base()
        {
            // The values and their texture coordinates grow with the vertices.
            _hasTexture1 = true;
            _showContour = true;
        }

        /// <summary>
        /// Add one line with a contour value at each of its two end points.
        /// </summary>
        /// <param name="seg">The two end points</param>
        /// <param name="values">The values at the end points</param>
        /// <param name="color">Colour of the line</param>
        public virtual void AddLine(Vector[] seg, float[] values, RGBA color)
        {
            AddLine(seg, color);

            // The new line is the last two vertices.
            int start = _nVertex - 2;
            SetValueAt(start, values[0]);
            SetValueAt(start + 1, values[1]);
            _contourValueChanged = true;
        }

        /// <summary>
        /// Returns (max, min) of the values; (-infinity, +infinity) when there is none.
        /// </summary>
        public Vector2F GetMaxMinValue()
        {
            Vector2F maxMin = new Vector2F(float.NegativeInfinity, float.PositiveInfinity);
            for (int i = 0; i < _nVertex; i++)
            {
                if (maxMin.X < _values[i])
                    maxMin.X = _values[i];
                if (maxMin.Y > _values[i])
                    maxMin.Y = _values[i];
            }
            return maxMin;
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
        /// Lines bound to a different ramp are left untouched. Each value is mapped to a 1D texture
        /// coordinate in the ramp.
        /// </summary>
        public void GenerateContour(ColorRamp colorRamp)
        {
            if (_colorRamp != colorRamp.ID)
                return;

            _texCoord1 = new float[VertexCount];
            for (int i = 0; i < _texCoord1.Length; i++)
                _texCoord1[i] = colorRamp.GenerateTexture(_values[i]);

            _updateRequired = true;
            _contourValueChanged = false;
        }

        /// <summary>
        /// Only lines whose ramp id matches the id passed in are drawn, so callers can draw ramp by
        /// ramp.
        /// </summary>
        public void RenderContour(ViewerControl viewer, uint colorRampID)
        {
            if (_colorRamp != colorRampID)
                return;

            if (!_showContour)
                return;

            if (!Validate())
                return;

            if (!_att.BeginRendering(viewer, Picked))
                return;

            // Every line is two consecutive vertices, so GL_LINES pairs them up.
            OpenGlNativeMethods.glBegin(GL_LINES);
            for (int i = 0; i < _nVertex; i++)
            {
                OpenGlNativeMethods.glTexCoord1f(_texCoord1[i]);
                OpenGlNativeMethods.glVertex3fv(ref _vertices[i]);
            }
            OpenGlNativeMethods.glEnd();

            _att.EndRendering(viewer);
        }

        protected internal override bool IsTextureShown()
        {
            // Without a colour ramp the contour pass has nothing to bind, so the plain drawing is used.
            return ShowContour && _colorRamp != 0;
        }

        /// <summary>
        /// Lines showing a contour are drawn through the contour pass, with the ramp's 1D texture
        /// bound; otherwise as plain lines.
        /// </summary>
        internal override void RenderPoints(ViewerControl viewer)
        {
            if (IsTextureShown())
            {
                RenderTextured(viewer);
                return;
            }
            base.RenderPoints(viewer);
        }

        /// <summary>
        /// The value interpolated on the line nearest to pos; NaN when there is no line.
        /// </summary>
        public float GetContourValueAt(Vector pos)
        {
            float value = float.NaN;
            float nearest = float.MaxValue;
            for (int i = 0; i + 1 < _nVertex; i += 2)
            {
                Vector direction = _vertices[i + 1] - _vertices[i];
                float length2 = direction | direction;
                float t = 0;
                if (length2 > 0)
                    t = Math.Max(0, Math.Min(1, ((pos - _vertices[i]) | direction) / length2));

                float distance = (pos - new Vector(_vertices[i], _vertices[i + 1], t)).Mag();
                if (distance < nearest)
                {
                    nearest = distance;
                    value = _values[i] + (_values[i + 1] - _values[i]) * t;
                }
            }
            return value;
        }
        #endregion

        #region VTPObject
        public override void Clear()
        {
            base.Clear();
            _values = null;
            _texCoord1 = null;
            _colorRamp = 0;
        }

        public override void Copy(VTPObject source)
        {
            base.Copy(source);
            LinesWithContour lines = (LinesWithContour)source;
            float[] values = lines.Values;
            _values = new float[values.Length];
            Array.Copy(values, 0, _values, 0, _values.Length);
            _texCoord1 = new float[_values.Length];
            _showContour = lines.ShowContour;
            _colorRamp = lines.GetColorRampID();

            // The texture coordinates are not copied, so the copy is flagged for GenerateContour.
            _contourValueChanged = true;
        }

        public override VTPObject Clone()
        {
            LinesWithContour lines = new LinesWithContour();
            lines.Copy(this);
            return lines;
        }

        public override void Save(BinaryWriter bw)
        {
            base.Save(bw);
            // The values are written with their count in front; texture 1 is not saved.
            bw.Write(_nVertex);
            for (int i = 0; i < _nVertex; i++)
                bw.Write(_values[i]);
            bw.Write(_showContour);
            bw.Write(_colorRamp);
        }

        public override void Restore(BinaryReader br)
        {
            base.Restore(br);
            _values = new float[br.ReadInt32()];
            for (int i = 0; i < _values.Length; i++)
                _values[i] = br.ReadSingle();
            _texCoord1 = new float[_values.Length];

            _showContour = br.ReadBoolean();
            _colorRamp = br.ReadUInt32();

            // No texture is saved, so the restored object must regenerate its contour.
            _contourValueChanged = true;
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
    }
}
