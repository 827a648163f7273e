using System;
using System.Drawing;
using System.IO;
using Core;
using TeldeVo.Geometry;
using TeldeVo.IO;
using TeldeVo.Utilities;
using TeldeVo.Widgets;

namespace TeldeVo.Entities
{
	/// <summary>
	/// A line segment between two vertices, drawn with a line attribute.
	/// </summary>
	[Serializable]
	public class Line : Entity
	{
		private const int GL_LINES = 0x0001;

		/// <summary>Constructor: a segment with both end points at the origin.</summary>
		public Line()
		{
			_vertices = new Vector[2];
			_att = new LineAttribute();
		}

		/// <summary>Constructor</summary>
		/// <param name="start">The first end point</param>
		/// <param name="end">The second end point</param>
		public Line(Vector start, Vector end)
			: this()
		{
			_vertices[0] = start;
			_vertices[1] = end;
		}

		/// <summary>Constructor</summary>
		/// <param name="start">The first end point</param>
		/// <param name="end">The second end point</param>
		/// <param name="color">The colour of the line</param>
		public Line(Vector start, Vector end, Color color)
			: this(start, end)
		{
			_att.Color = color;
		}

		/// <summary>Sends the segment in the current colour and state.</summary>
		internal override void RenderWire(ViewerControl viewer)
		{
			OpenGlNativeMethods.glBegin(GL_LINES);
			OpenGlNativeMethods.glVertex3fv(ref _vertices[0]);
			OpenGlNativeMethods.glVertex3fv(ref _vertices[1]);
			OpenGlNativeMethods.glEnd();
		}

		/// <summary>The point of the segment closest to the mouse ray.</summary>
		internal override Vector GetSurfaceIntersection(ViewerControl viewer, Point location, int index, Widget3D widget)
		{
			Vector near, far;
			viewer.GetMouseRay(ref location, widget, out near, out far);
			return ClosestPointOnSegment(_vertices[0], _vertices[1], near, far);
		}

		/// <summary>The front part of the segment: itself when whole, null when none.</summary>
		public override Entity OnPlaneFrontSide(Vector origin, Vector normal)
		{
			if (IsAllFrontSide(origin, normal))
			{
				return this;
			}
			Vector[] segment = PlaneClipper.PlaneCut(_vertices[0], _vertices[1], origin, normal);
			if (segment == null)
			{
				return null;
			}
			return new Line(segment[0], segment[1], Color);
		}

		/// <summary>The point where the segment crosses the plane, or null.</summary>
		public override Entity OnPlane(Vector origin, Vector normal)
		{
			Vector cross = PlaneClipper.PlaneCross(_vertices[0], _vertices[1], origin, normal);
			if (!cross.IsValid())
			{
				return null;
			}
			return new PointEntity(cross, Color);
		}

		/// <summary>Writes a DXF LINE on the layer named by Name.</summary>
		public override void SaveDXF(TextWriter tw)
		{
			DXFExporter.WriteLine(_vertices[0], _vertices[1], Color, Name, tw);
		}

		/// <summary>See Entity.Clone</summary>
		public override VTPObject Clone()
		{
			Line line = new Line();
			line.Copy(this);
			return line;
		}
	}
}
