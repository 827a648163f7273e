using System;
using System.Drawing;
using System.IO;
using Core;
using TeldeVo.Geometry;
using TeldeVo.IO;
using TeldeVo.Utilities;

namespace TeldeVo.Entities
{
	/// <summary>
	/// A single point, drawn with a point attribute.
	/// </summary>
	[Serializable]
	public class PointEntity : Entity
	{
		private const int GL_POINTS = 0x0000;

		/// <summary>Constructor: a point at the origin.</summary>
		public PointEntity()
		{
			_vertices = new Vector[1];
			_att = new PointAttribute();
		}

		/// <summary>Constructor</summary>
		/// <param name="position">The position of the point</param>
		/// <param name="color">The colour of the point</param>
		public PointEntity(Vector position, Color color)
			: this()
		{
			_vertices[0] = position;
			_att.Color = color;
		}

		/// <summary>Constructor</summary>
		/// <param name="x">X coordinate</param>
		/// <param name="y">Y coordinate</param>
		/// <param name="z">Z coordinate</param>
		/// <param name="color">The colour of the point</param>
		public PointEntity(float x, float y, float z, Color color)
			: this(new Vector(x, y, z), color)
		{
		}

		/// <summary>Sends the point in the current colour and state.</summary>
		internal override void RenderWire(ViewerControl viewer)
		{
			OpenGlNativeMethods.glBegin(GL_POINTS);
			OpenGlNativeMethods.glVertex3fv(ref _vertices[0]);
			OpenGlNativeMethods.glEnd();
		}

		/// <summary>Itself when the point lies on the plane, else null.</summary>
		public override Entity OnPlane(Vector origin, Vector normal)
		{
			if (((_vertices[0] - origin) | normal) == 0)
			{
				return this;
			}
			return null;
		}

		/// <summary>Writes a DXF POINT on the layer named by Name.</summary>
		public override void SaveDXF(TextWriter tw)
		{
			DXFExporter.WritePoint(_vertices[0], Color, Name, tw);
		}

		/// <summary>See Entity.Clone</summary>
		public override VTPObject Clone()
		{
			PointEntity point = new PointEntity();
			point.Copy(this);
			return point;
		}
	}
}
