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
	/// A circular arc as DXF gives it: the centre in the object coordinate system of the normal
	/// (the arbitrary axis algorithm), angles in degrees counter-clockwise about the normal. It is
	/// drawn as a line strip through points kept in the vertices.
	/// </summary>
	[Serializable]
	public class Arc : Entity
	{
		private const int GL_LINE_STRIP = 0x0003;
		/// <summary>Largest angle in degrees between two points of the drawn strip.</summary>
		private const float StepDegrees = 5;

		/// <summary>The centre, in the object coordinate system of _normal.</summary>
		protected Vector _center;
		protected float _radius;
		protected float _startAngle;
		protected float _endAngle;
		protected Vector _normal;

		/// <summary>Constructor: the full unit circle about the origin in the XY plane.</summary>
		public Arc()
			: this(new Vector(0, 0, 0), 1, 0, 360, new Vector(0, 0, 1), Color.White)
		{
		}

		/// <summary>Constructor</summary>
		/// <param name="center">The centre, in the object coordinate system of normal</param>
		/// <param name="radius">The radius</param>
		/// <param name="startAngle">The start angle in degrees</param>
		/// <param name="endAngle">The end angle in degrees</param>
		/// <param name="normal">The normal of the plane of the arc (zero means +Z)</param>
		/// <param name="color">The colour</param>
		public Arc(Vector center, float radius, float startAngle, float endAngle, Vector normal, Color color)
		{
			_att = new LineAttribute();
			_att.Color = color;
			_center = center;
			_radius = radius;
			_startAngle = startAngle;
			_endAngle = endAngle;
			_normal = normal;
			Tessellate();
		}

		/// <summary>The swept angle in degrees, in (0, 360].</summary>
		private float Sweep()
		{
			float sweep = (_endAngle - _startAngle) % 360;
			if (sweep <= 0)
				sweep += 360;
			return sweep;
		}

		/// <summary>Computes the points of the drawn strip into the vertices.</summary>
		protected void Tessellate()
		{
			Vector n = _normal;
			if (n.Mag() == 0)
				n = new Vector(0, 0, 1);
			n.Unit();
			// DXF arbitrary axis algorithm: the X axis of the object coordinate system.
			Vector ax;
			if (Math.Abs(n.X) < 1.0f / 64 && Math.Abs(n.Y) < 1.0f / 64)
				ax = new Vector(0, 1, 0) & n;
			else
				ax = new Vector(0, 0, 1) & n;
			ax.Unit();
			Vector ay = n & ax;
			ay.Unit();
			Vector center = ax * _center.X + ay * _center.Y + n * _center.Z;

			float sweep = Sweep();
			int segments = Math.Max(1, (int)Math.Ceiling(sweep / StepDegrees));
			_vertices = new Vector[segments + 1];
			for (int i = 0; i <= segments; i++)
			{
				double angle = (_startAngle + sweep * i / segments) * Math.PI / 180.0;
				_vertices[i] = center + ax * (float)(_radius * Math.Cos(angle)) + ay * (float)(_radius * Math.Sin(angle));
			}
			SetExtentUpdateRequired(true);
		}

		/// <summary>Recomputes the drawn points.</summary>
		public override void Update(ViewerControl viewer)
		{
			Tessellate();
			base.Update(viewer);
		}

		/// <summary>Sends the arc as a line strip in the current colour and state.</summary>
		internal override void RenderWire(ViewerControl viewer)
		{
			OpenGlNativeMethods.glBegin(GL_LINE_STRIP);
			for (int i = 0; i < _vertices.Length; i++)
			{
				OpenGlNativeMethods.glVertex3fv(ref _vertices[i]);
			}
			OpenGlNativeMethods.glEnd();
		}

		/// <summary>Writes a DXF ARC.</summary>
		public override void SaveDXF(TextWriter tw)
		{
			DXFExporter.WriteArc(_center, _radius, _startAngle, _endAngle, _normal, Color, tw);
		}

		/// <summary>See Entity.Copy</summary>
		public override void Copy(VTPObject source)
		{
			base.Copy(source);
			Arc arc = (Arc)source;
			_center = arc._center;
			_radius = arc._radius;
			_startAngle = arc._startAngle;
			_endAngle = arc._endAngle;
			_normal = arc._normal;
			Tessellate();
		}

		/// <summary>See Entity.Clone</summary>
		public override VTPObject Clone()
		{
			Arc arc = new Arc();
			arc.Copy(this);
			return arc;
		}

		/// <summary>Writes centre, radius, angles and normal after the entity data.</summary>
		public override void Save(BinaryWriter bw)
		{
			base.Save(bw);
			_center.Save(bw);
			bw.Write(_radius);
			bw.Write(_startAngle);
			bw.Write(_endAngle);
			_normal.Save(bw);
		}

		/// <summary>Reads what Save wrote.</summary>
		public override void Restore(BinaryReader br)
		{
			base.Restore(br);
			_center.Restore(br);
			_radius = br.ReadSingle();
			_startAngle = br.ReadSingle();
			_endAngle = br.ReadSingle();
			_normal.Restore(br);
			Tessellate();
		}
	}
}
