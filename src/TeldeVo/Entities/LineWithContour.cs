/*
 * Gives each end of a line a scalar contour value so the line can be coloured through a 1D
 * colour-ramp texture and sliced by planes. Setting V1 or V2 marks the values dirty.
 * GenerateContour, given the ramp whose ID matches, turns them into texture coordinates and clears
 * the flag, and RenderContour then draws with those coordinates. Picking and plane clipping
 * interpolate the value linearly along the line. Save and Restore carry the values, the ramp ID
 * and visibility, but not the texture coordinates.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using TeldeVo.Geometry;
using TeldeVo.Utilities;
using Core;
using System.IO;
using System.Drawing;
using TeldeVo.Widgets;

namespace TeldeVo.Entities
{
    [Serializable]
    public class LineWithContour : Line, IContourable
    {
        private float[] _values;

        /// <summary>
        /// Both coordinates stay 0 until GenerateContour runs with the matching ramp.
        /// </summary>
        private float[] _texCoords;

        private bool _showContour;

        private uint _colorRamp;

        /// <summary>Not saved - important only during rendering.</summary>
        protected bool _contourValueChanged;

        public LineWithContour()
        {
            _showContour = true;
            _texCoords = new float[2];
            _values = new float[2];
        }

        public LineWithContour(Vector v1, float f1, Vector v2, float f2)
            : base(v1, v2)
        {
            _showContour = true;
            _texCoords = new float[2];
            _values = new float[2] { f1, f2 };
        }

        /// <summary>
        /// Returns (larger, smaller); e.g. values 2 and 7 give (7, 2), and equal values take the
        /// second branch.
        /// </summary>
        public Vector2F GetMaxMinValue()
        {
            if (_values[0] > _values[1])
                return new Vector2F(_values[0], _values[1]);

            return new Vector2F(_values[1], _values[0]);
        }

        #region IContourable Members
        public bool IsContourValueChanged()
        {
            return _contourValueChanged;
        }

        /// <summary>
        /// This leaves the texture coordinates on the old ramp until GenerateContour runs with the
        /// new one.
        /// </summary>
        public void SetColorRampID(uint index)
        {
            _colorRamp = index;
            _updateRequired = true;
        }

        public uint GetColorRampID()
        {
            return _colorRamp;
        }

        public void GenerateContour(ColorRamp colorRamp)
        {
            // A ramp with another ID leaves the coordinates and the dirty flag untouched, so every
            // ramp can be offered to every line.
            if (_colorRamp != colorRamp.ID)
                return;

            _texCoords[0] = colorRamp.GenerateTexture(_values[0]);
            _texCoords[1] = colorRamp.GenerateTexture(_values[1]);

            _contourValueChanged = false;
        }

        public void RenderContour(ViewerControl viewer, uint colorRampID)
        {
            if (_colorRamp != colorRampID)
                return;

            if (_showContour)
            {
                // EndRendering is reached only when BeginRendering succeeded, which keeps the two
                // calls paired.
                if (!_att.BeginRendering(viewer, Picked))
                {
                    return;
                }

                OpenGlNativeMethods.glBegin(OpenGlNativeMethods.GL_LINES);

                // Each texture coordinate is set before its vertex, because GL attaches the
                // current coordinate to the next vertex.
                OpenGlNativeMethods.glTexCoord1f(_texCoords[0]);
                OpenGlNativeMethods.glVertex3fv(ref _vertices[0]);

                OpenGlNativeMethods.glTexCoord1f(_texCoords[1]);
                OpenGlNativeMethods.glVertex3fv(ref _vertices[1]);

                OpenGlNativeMethods.glEnd();

                _att.EndRendering(viewer);
            }
        }
        #endregion

        protected internal override bool IsTextureShown()
        {
            return ShowContour;
        }

        /// <summary>
        /// Uses straight distance from vertex 0 over the line length. E.g. with ends (0,0,0) and
        /// (10,0,0) holding 2 and 6, the point (5,0,0) gives 2 + 4 * 0.5 = 4. A point exactly at
        /// vertex 0 returns V1 without dividing.
        /// </summary>
        public float GetContourValueAt(Vector pos)
        {
            float a;
            Vector v = pos - _vertices[0];

            a = v.Mag();
            if (a == 0)
            {
                return _values[0];
            }

            return _values[0] + (_values[1] - _values[0]) * (a / (_vertices[1] - _vertices[0]).Mag());
        }

        public float[] GetTex1Coord()
        {
            return _texCoords;
        }

        #region internal override Vector GetPickInfo(ViewerControl viewer, Point p, int vertexIndex, Widget3D imageWidget, List<string> info)
        /// <summary>
        /// Snap a mouse position to this component
        /// </summary>
        /// <param name="viewer"></param>
        /// <param name="p"></param>
        /// <param name="vertexIndex"></param>
        /// <param name="imageWidget"></param>
        /// <param name="info"></param>
        /// <returns></returns>
        internal override Vector GetPickInfo(ViewerControl viewer, Point p, int vertexIndex, Widget3D imageWidget, List<string> info)
        {
            Vector position = base.GetPickInfo(viewer, p, vertexIndex, imageWidget, info);
            // The value is taken at the snapped position, and a NaN value adds no info line.
            float value = GetContourValueAt(position);
            if (!float.IsNaN(value))
                info.Add("CtrVal = " + value.ToString());

            return position;
        }
        #endregion

        #region public override void Clear()
        public override void Clear()
        {
            base.Clear();
            // Only the ramp ID resets; the values and ShowContour are kept.
            _colorRamp = 0;
        }

        #endregion

        #region public override void Copy(VTPObject source)
        /// <summary>
        /// 
        /// </summary>
        /// <param name="source"></param>
        public override void Copy(VTPObject source)
        {
            // Fields are written directly, so _contourValueChanged is not set. The texture array
            // is cloned so the two lines never share one array.
            base.Copy(source);
            LineWithContour slc = (LineWithContour)source;
            _values[0] = slc.V1;
            _values[1] = slc.V2;
            _colorRamp = slc.GetColorRampID();
            _showContour = slc.ShowContour;
            _texCoords = (float[])slc.GetTex1Coord().Clone();
        }
        #endregion

        #region public override VTPObject Clone()
        public override VTPObject Clone()
        {
            LineWithContour lwc = new LineWithContour();
            lwc.Copy(this);
            return lwc;
        }
        #endregion

        #region public override void Save(BinaryWriter bw)
        public override void Save(BinaryWriter bw)
        {
            base.Save(bw);
            // After the base data come values, ramp ID and show flag, the order Restore reads; the
            // dirty flag stays unset on restore.
            bw.Write(_values[0]);
            bw.Write(_values[1]);
            bw.Write(_colorRamp);
            bw.Write(_showContour);
        }
        #endregion

        #region public override void Restore(BinaryReader br)
        public override void Restore(BinaryReader br)
        {
            base.Restore(br);
            _values[0] = br.ReadSingle();
            _values[1] = br.ReadSingle();
            _colorRamp = br.ReadUInt32();
            _showContour = br.ReadBoolean();
        }
        #endregion

        #region "Accessor functions"

        [Description("The contour value at the first vertex of line")]
        public float V1
        {
            get { return _values[0]; }

            set
            {
                // Assigning the same value leaves the dirty flag alone, so only a real change
                // marks the line for regeneration.
                if (_values[0] == value)
                    return;

                _values[0] = value;
                _contourValueChanged = true;
            }
        }

        [Description("The contour value at the second vertex of line")]
        public float V2
        {
            get { return _values[1]; }

            set
            {
                if (_values[1] == value)
                    return;

                _values[1] = value;
                _contourValueChanged = true;
            }
        }

        [Description("Determines whether contour is shown on current instance or not")]
        public bool ShowContour
        {
            get { return _showContour; }

            set
            {
                _showContour = value;
            }
        }

        #endregion

        #region Plane intersection
        public override Entity OnPlaneFrontSide(Vector origin, Vector normal)
        {
            LineWithContour onPlaneFrontSide;

            // These are the signed distances of the two ends from the plane, taken with Vector's |
            // against the normal; positive means the front side.
            float dist0 = (_vertices[0] - origin) | normal;
            float dist1 = (_vertices[1] - origin) | normal;
            float dist = dist0;
            int i = 1;

            // i marks the end farther from the plane (1 or 2) and dist holds that end's distance;
            // a tie keeps end 1.
            if (Math.Abs(dist1) > Math.Abs(dist0))
            {
                dist = dist1;
                i = 2;
            }
            // If both ends are strictly on one side, the whole line is kept when in front and null
            // is returned otherwise. A product of 0, meaning an end lies on the plane, goes on to
            // the crossing path.
            if (dist0 * dist1 > 0)
            {
                if (dist > 0) return this;
                return null;
            }
            Vector intersect;
            float denom = normal | (_vertices[1] - _vertices[0]);
            if (denom == 0.0f)
                return null;

            // C# binds - tighter than |, so this is (normal | (origin - v0)) / denom. For
            // distances 3 and -1 that is -3 / -4 = 0.75 of the way from vertex 0.
            float frac = (normal | origin - _vertices[0]) / denom;

            intersect = new Vector(
                   _vertices[0],
                   _vertices[1],
                   frac);

            // E.g. V1 of 2, V2 of 6 and frac of 0.75 give 2 + 4 * 0.75 = 5.
            float value = V1 + (V2 - V1) * frac;

            //check which one to retain
            if ((i == 1 && dist > 0) || (i == 2 && dist < 0))
                onPlaneFrontSide = new LineWithContour(_vertices[0], V1, intersect, value);
            else
                onPlaneFrontSide = new LineWithContour(intersect, value, _vertices[1], V2);

            // Distances 3 and -1 pick i = 1 with dist 3, so vertex 0 to the crossing is kept;
            // distances -1 and 3 keep the crossing to vertex 1. The new line copies colour and
            // ramp ID, while ShowContour starts true.
            onPlaneFrontSide.Color = _att.Color;
            onPlaneFrontSide.SetColorRampID(_colorRamp);
            return onPlaneFrontSide;
        }

        public override Entity OnPlane(Vector origin, Vector normal)
        {
            Vector intersect;
            float dist0 = (_vertices[0] - origin) | normal;
            float dist1 = (_vertices[1] - origin) | normal;

            // There is no crossing only when both ends are strictly on the same side.
            if (dist0 * dist1 > 0)
            {
                return null;
            }
            // Test: a line running in the same direction as the plane, or just a
            // point touching the plain
            float denom = normal | (_vertices[1] - _vertices[0]);

            if (denom == 0.0f)
                return null;

            float frac = (normal | origin - _vertices[0]) / denom;

            intersect = new Vector(
                   _vertices[0],
                   _vertices[1],
                   frac);

            // E.g. frac 0.5 between values 2 and 6 gives the point a value of 4.
            float value = V1 + (V2 - V1) * frac;
            PointWithContour newPWC = new PointWithContour(intersect, value);

            newPWC.SetColorRampID(_colorRamp);
            newPWC.Color = _att.Color;
            return newPWC;
        }
        #endregion
    }
}
