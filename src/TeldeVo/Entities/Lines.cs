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
	/// A set of lines. Each line is one object of the vertex set: usually a segment of two
	/// vertices, or a chain of connected segments when more vertices were added before MarkLine.
	/// </summary>
	[Serializable]
	public class Lines : VertexSet
	{
		private const int GL_LINE_STRIP = 0x0003;
		private const int GL_FLOAT = 0x1406;
		private const int GL_VERTEX_ARRAY = 0x8074;
		private const int GL_ARRAY_BUFFER = 0x8892;

		/// <summary>Constructor</summary>
		public Lines()
		{
			_att = new LineAttribute();
		}

		/// <summary>Adds a vertex to the line being built; MarkLine closes the line.</summary>
		/// <param name="vertex">The vertex</param>
		public override void AddVertex(Vector vertex)
		{
			Add(vertex);
			SetColorAt(_nVertex - 1, Color.Black);
		}

		/// <summary>Closes the vertices added since the last mark into one line of the given colour.</summary>
		/// <param name="color">The colour of the line</param>
		/// <returns>The count of vertices of the line, 0 when none was added</returns>
		public int MarkLine(Color color)
		{
			int size = MarkObject();
			if (size > 0)
			{
				SetObjectColor(_nObject - 1, color);
			}
			return size;
		}

		/// <summary>Adds one line.</summary>
		/// <param name="seg">Its vertices, usually the two end points</param>
		/// <param name="color">Its colour</param>
		public void AddLine(Vector[] seg, Color color)
		{
			foreach (Vector v in seg)
			{
				Add(v);
			}
			MarkLine(color);
		}

		/// <summary>Adds one line.</summary>
		/// <param name="seg">Its vertices, usually the two end points</param>
		/// <param name="color">Its colour</param>
		public void AddLine(Vector[] seg, RGBA color)
		{
			foreach (Vector v in seg)
			{
				Add(v);
			}
			if (MarkObject() > 0)
			{
				int start = GetObjectStart(_nObject - 1);
				for (int i = start; i < _nVertex; i++)
				{
					SetColorAt(i, color);
				}
			}
		}

		/// <summary>Draws every line as a line strip, with the arrays the caller has set.</summary>
		internal override void DrawPoints(ViewerControl viewer)
		{
			for (int i = 0; i < _nObject; i++)
			{
				OpenGlNativeMethods.glDrawArrays(GL_LINE_STRIP, GetObjectStart(i), GetObjectSize(i));
			}
		}

		/// <summary>Sends the lines in the current colour and state.</summary>
		internal override void RenderWire(ViewerControl viewer)
		{
			if (_nVertex == 0)
				return;

			if (ViewerControl.UsingVBO())
				OpenGlNativeMethods.glBindBuffer(GL_ARRAY_BUFFER, 0);
			OpenGlNativeMethods.glEnableClientState(GL_VERTEX_ARRAY);
			OpenGlNativeMethods.glVertexPointer(3, GL_FLOAT, 0, _vertices);
			DrawPoints(viewer);
			OpenGlNativeMethods.glDisableClientState(GL_VERTEX_ARRAY);
		}

		/// <summary>The point of line index closest to the mouse ray.</summary>
		internal override Vector GetSurfaceIntersection(ViewerControl viewer, Point location, int index, Widget3D widget)
		{
			if (index < 0 || index >= _nObject)
				return base.GetSurfaceIntersection(viewer, location, index, widget);

			Vector near, far;
			viewer.GetMouseRay(ref location, widget, out near, out far);
			Vector best = Vector.NotValid;
			float bestDistance = float.MaxValue;
			Vector direction = far - near;
			direction.Unit();
			int end = GetObjectEnd(index);
			for (int i = GetObjectStart(index); i < end; i++)
			{
				Vector p = ClosestPointOnSegment(_vertices[i], _vertices[i + 1], near, far);
				float distance = ((p - near) & direction).Mag();
				if (distance < bestDistance)
				{
					bestDistance = distance;
					best = p;
				}
			}
			return best;
		}

		/// <summary>The parts of the lines on the front side: itself when whole, null when none.</summary>
		public override Entity OnPlaneFrontSide(Vector origin, Vector normal)
		{
			if (IsAllFrontSide(origin, normal))
				return this;

			Lines lines = new Lines();
			for (int i = 0; i < _nObject; i++)
			{
				int end = GetObjectEnd(i);
				for (int j = GetObjectStart(i); j < end; j++)
				{
					Vector[] s = PlaneClipper.PlaneCut(_vertices[j], _vertices[j + 1], origin, normal);
					if (s != null)
						lines.AddLine(s, GetObjectColor(i));
				}
			}
			if (lines.LineCount == 0)
				return null;
			return lines;
		}

		/// <summary>The points where the lines cross the plane, or null.</summary>
		public override Entity OnPlane(Vector origin, Vector normal)
		{
			VertexSet points = new VertexSet();
			for (int i = 0; i < _nObject; i++)
			{
				int end = GetObjectEnd(i);
				for (int j = GetObjectStart(i); j < end; j++)
				{
					Vector v = PlaneClipper.PlaneCross(_vertices[j], _vertices[j + 1], origin, normal);
					if (v.IsValid())
						points.AddVertex(v, GetObjectColor(i));
				}
			}
			if (points.VertexCount == 0)
				return null;
			return points;
		}

		/// <summary>Writes every segment as a DXF LINE on the layer named by Name.</summary>
		public override void SaveDXF(TextWriter tw)
		{
			for (int i = 0; i < _nObject; i++)
			{
				Color color = GetObjectColor(i).ToColor();
				int end = GetObjectEnd(i);
				for (int j = GetObjectStart(i); j < end; j++)
				{
					DXFExporter.WriteLine(_vertices[j], _vertices[j + 1], color, Name, tw);
				}
			}
		}

		/// <summary>See VertexSet.Clone</summary>
		public override VTPObject Clone()
		{
			Lines lines = new Lines();
			lines.Copy(this);
			return lines;
		}

		/// <summary>The count of lines.</summary>
		[System.ComponentModel.Description("The count of lines")]
		public int LineCount
		{
			get { return GetObjectCount(); }
		}
	}
}
