using System;
using System.ComponentModel;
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
	/// A set of polygons with a normal per vertex. Each polygon is one object of the vertex set.
	/// Drawn filled with per-vertex colours and, when the polygon attribute asks for it, with edges.
	/// </summary>
	[Serializable]
	public class Polygons : VertexSet
	{
		private const int GL_POLYGON = 0x0009;
		private const int GL_UNSIGNED_BYTE = 0x1401;
		private const int GL_FLOAT = 0x1406;
		private const int GL_VERTEX_ARRAY = 0x8074;
		private const int GL_NORMAL_ARRAY = 0x8075;
		private const int GL_COLOR_ARRAY = 0x8076;
		private const int GL_ARRAY_BUFFER = 0x8892;

		/// <summary>Constructor</summary>
		public Polygons()
		{
			_hasNormal = true;
			_att = new PolygonAttribute();
		}

		#region Building

		/// <summary>Adds a vertex to the polygon being built; MarkPolygon closes it and gives it the plane normal.</summary>
		/// <param name="vertex">The vertex</param>
		public override void AddVertex(Vector vertex)
		{
			AddVertex(vertex, new Vector(0, 0, 0));
		}

		/// <summary>Adds a vertex with its normal to the polygon being built; MarkPolygon closes it.</summary>
		/// <param name="vertex">The vertex</param>
		/// <param name="normal">The normal at the vertex</param>
		public virtual void AddVertex(Vector vertex, Vector normal)
		{
			Append(vertex, normal, new RGBA(Color.Black));
		}

		private void Append(Vector vertex, Vector normal, RGBA color)
		{
			Add(vertex);
			SetColorAt(_nVertex - 1, color);
			SetNormalAt(_nVertex - 1, normal);
		}

		/// <summary>Closes the last polygon; vertices without a normal get the plane normal.</summary>
		/// <returns>The count of its vertices, 0 when none was added</returns>
		private int ClosePolygon()
		{
			int size = MarkObject();
			if (size > 0)
			{
				int polygon = _nObject - 1;
				Vector plane = GetPlaneNormal(polygon);
				int end = GetObjectEnd(polygon);
				for (int i = GetObjectStart(polygon); i <= end; i++)
				{
					if (_normals[i].Mag() == 0)
						_normals[i] = plane;
				}
			}
			return size;
		}

		/// <summary>Closes the vertices added since the last mark into one polygon of the given colour.</summary>
		/// <param name="color">The colour of the polygon</param>
		/// <returns>The count of vertices of the polygon, 0 when none was added</returns>
		public int MarkPolygon(Color color)
		{
			int size = ClosePolygon();
			if (size > 0)
				SetObjectColor(_nObject - 1, color);
			return size;
		}

		/// <summary>Adds one polygon with its plane normal at every vertex.</summary>
		/// <param name="vertices">The vertices in order</param>
		/// <param name="color">The colour of the polygon</param>
		public void AddPolygon(Vector[] vertices, Color color)
		{
			RGBA c = new RGBA(color);
			foreach (Vector v in vertices)
				Append(v, new Vector(0, 0, 0), c);
			ClosePolygon();
		}

		/// <summary>Adds one polygon with a normal per vertex.</summary>
		/// <param name="vertices">The vertices in order</param>
		/// <param name="color">The colour of the polygon</param>
		/// <param name="normals">The normal of each vertex</param>
		public void AddPolygon(Vector[] vertices, RGBA color, Vector[] normals)
		{
			for (int i = 0; i < vertices.Length; i++)
				Append(vertices[i], normals[i], color);
			ClosePolygon();
		}

		/// <summary>Adds one polygon with one normal for all its vertices.</summary>
		/// <param name="vertices">The vertices in order</param>
		/// <param name="color">The colour of the polygon</param>
		/// <param name="normal">The normal of the polygon</param>
		public void AddPolygon(Vector[] vertices, RGBA color, Vector normal)
		{
			foreach (Vector v in vertices)
				Append(v, normal, color);
			ClosePolygon();
		}

		#endregion

		#region Polygon data

		/// <summary>Returns the colour of a polygon (that of its first vertex).</summary>
		/// <param name="localPolygon">The polygon index</param>
		public RGBA GetPolygonColor(int localPolygon)
		{
			return GetObjectColor(localPolygon);
		}

		/// <summary>Sets the colour of all vertices of a polygon.</summary>
		/// <param name="localPolygon">The polygon index</param>
		/// <param name="color">The colour</param>
		public void SetPolygonColor(int localPolygon, RGBA color)
		{
			int end = GetObjectEnd(localPolygon);
			for (int i = GetObjectStart(localPolygon); i <= end; i++)
				SetColorAt(i, color);
		}

		/// <summary>Sets the colour of all vertices of a polygon.</summary>
		/// <param name="localPolygon">The polygon index</param>
		/// <param name="color">The colour</param>
		public void SetPolygonColor(int localPolygon, Color color)
		{
			SetObjectColor(localPolygon, color);
		}

		/// <summary>Returns the vertex normals of a polygon.</summary>
		/// <param name="localPolygon">The polygon index</param>
		public Vector[] GetVertexNormals(int localPolygon)
		{
			int size = GetObjectSize(localPolygon);
			Vector[] normals = new Vector[size];
			Array.Copy(_normals, GetObjectStart(localPolygon), normals, 0, size);
			return normals;
		}

		/// <summary>Returns the unit normal of the plane of a polygon (counter-clockwise seen from its front).</summary>
		/// <param name="localPolygon">The polygon index</param>
		public Vector GetPlaneNormal(int localPolygon)
		{
			return PolygonNormal(_vertices, GetObjectStart(localPolygon), GetObjectSize(localPolygon));
		}

		#endregion

		#region Drawing

		/// <summary>Draws every polygon with the arrays the caller has set.</summary>
		internal override void DrawPoints(ViewerControl viewer)
		{
			for (int i = 0; i < _nObject; i++)
			{
				OpenGlNativeMethods.glDrawArrays(GL_POLYGON, GetObjectStart(i), GetObjectSize(i));
			}
		}

		/// <summary>
		/// Sets the vertex and normal arrays (and the colour array when asked) and draws the polygons.
		/// Arrays the caller has set otherwise (colours, texture coordinates) are left as they are.
		/// </summary>
		private void DrawArrays(ViewerControl viewer, bool withColors)
		{
			if (ViewerControl.UsingVBO())
				OpenGlNativeMethods.glBindBuffer(GL_ARRAY_BUFFER, 0);

			if (withColors)
			{
				OpenGlNativeMethods.glEnableClientState(GL_COLOR_ARRAY);
				// A picked entity draws in the uniform highlight colours built by Update.
				if (Picked && _pickedColors != null)
					OpenGlNativeMethods.glColorPointer(4, GL_UNSIGNED_BYTE, 0, _pickedColors);
				else
					OpenGlNativeMethods.glColorPointer(4, GL_UNSIGNED_BYTE, 0, _colors);
			}
			OpenGlNativeMethods.glEnableClientState(GL_NORMAL_ARRAY);
			OpenGlNativeMethods.glNormalPointer(GL_FLOAT, 0, _normals);
			OpenGlNativeMethods.glEnableClientState(GL_VERTEX_ARRAY);
			OpenGlNativeMethods.glVertexPointer(3, GL_FLOAT, 0, _vertices);

			DrawPoints(viewer);

			OpenGlNativeMethods.glDisableClientState(GL_VERTEX_ARRAY);
			OpenGlNativeMethods.glDisableClientState(GL_NORMAL_ARRAY);
			if (withColors)
				OpenGlNativeMethods.glDisableClientState(GL_COLOR_ARRAY);
		}

		/// <summary>Sends the polygons with their normals in the current colour and state.</summary>
		internal override void RenderWire(ViewerControl viewer)
		{
			if (_nVertex == 0 || _normals == null)
				return;
			DrawArrays(viewer, false);
		}

		/// <summary>
		/// Draws the polygons filled in their vertex colours, then their edges, as the polygon
		/// attribute says. Polygons showing a contour or texture go through that pass instead.
		/// </summary>
		internal override void RenderPoints(ViewerControl viewer)
		{
			if (!VertBufferValid)
				return;

			if (IsTextureShown())
			{
				RenderTextured(viewer);
				return;
			}

			PolygonAttribute attribute = (PolygonAttribute)_att;
			if (_att.BeginRendering(viewer, Picked))
			{
				// Without fill the attribute sets up the edge pass, drawn in the edge colour.
				DrawArrays(viewer, attribute.Filled);
				_att.EndRendering(viewer);
			}

			if (attribute.Filled && attribute.EdgeOn && attribute.EdgeAttribute.BeginRendering(viewer, Picked))
			{
				DrawArrays(viewer, false);
				attribute.EdgeAttribute.EndRendering(viewer);
			}
		}

		#endregion

		#region Picking and cutting

		/// <summary>Where the mouse ray meets the plane of polygon index.</summary>
		internal override Vector GetSurfaceIntersection(ViewerControl viewer, Point location, int index, Widget3D widget)
		{
			if (index < 0 || index >= _nObject)
				return base.GetSurfaceIntersection(viewer, location, index, widget);

			Vector near, far;
			viewer.GetMouseRay(ref location, widget, out near, out far);
			return IntersectRayPlane(near, far, _vertices[GetObjectStart(index)], GetPlaneNormal(index));
		}

		/// <summary>The parts of the polygons on the front side: itself when whole, null when none.</summary>
		public override Entity OnPlaneFrontSide(Vector origin, Vector normal)
		{
			if (IsAllFrontSide(origin, normal))
				return this;

			Polygons polygons = new Polygons();
			for (int i = 0; i < _nObject; i++)
			{
				Vector[] clipped, clippedNormals;
				if (PlaneClipper.Clip(GetVertices(i), GetVertexNormals(i), origin, normal, out clipped, out clippedNormals))
					polygons.AddPolygon(clipped, GetPolygonColor(i), clippedNormals);
			}
			if (polygons.PolygonCount == 0)
				return null;
			return polygons;
		}

		/// <summary>The segments where the polygons cross the plane, or null.</summary>
		public override Entity OnPlane(Vector origin, Vector normal)
		{
			Lines lines = new Lines();
			for (int i = 0; i < _nObject; i++)
			{
				Vector[] segment;
				if (PlaneClipper.Clip(GetVertices(i), origin, normal, out segment))
					lines.AddLine(segment, GetPolygonColor(i));
			}
			if (lines.LineCount == 0)
				return null;
			return lines;
		}

		/// <summary>Writes DXF 3DFACEs: one per polygon of three or four vertices, a triangle fan for larger ones.</summary>
		public override void SaveDXF(TextWriter tw)
		{
			for (int i = 0; i < _nObject; i++)
			{
				int size = GetObjectSize(i);
				Color color = GetPolygonColor(i).ToColor();
				Vector[] vertices = GetVertices(i);
				if (size == 3 || size == 4)
				{
					DXFExporter.Write3DFace(vertices, color, Name, tw);
				}
				else if (size > 4)
				{
					for (int j = 1; j < size - 1; j++)
					{
						Vector[] triangle = { vertices[0], vertices[j], vertices[j + 1] };
						DXFExporter.Write3DFace(triangle, color, Name, tw);
					}
				}
			}
		}

		#endregion

		#region VTPObject

		/// <summary>See VertexSet.Clear</summary>
		public override void Clear()
		{
			base.Clear();
			_normals = null;
		}

		/// <summary>See VertexSet.Copy; the normals are copied too.</summary>
		public override void Copy(VTPObject source)
		{
			base.Copy(source);
			Vector[] normals = ((Polygons)source).Normals;
			_normals = (normals == null) ? null : (Vector[])normals.Clone();
		}

		/// <summary>See VertexSet.Clone</summary>
		public override VTPObject Clone()
		{
			Polygons polygons = new Polygons();
			polygons.Copy(this);
			return polygons;
		}

		/// <summary>See VertexSet.Save; the normals follow, one per vertex.</summary>
		public override void Save(BinaryWriter bw)
		{
			base.Save(bw);
			for (int i = 0; i < _nVertex; i++)
				_normals[i].Save(bw);
		}

		/// <summary>Reads what Save wrote.</summary>
		public override void Restore(BinaryReader br)
		{
			base.Restore(br);
			_normals = new Vector[_nVertex];
			for (int i = 0; i < _nVertex; i++)
			{
				Vector n = new Vector();
				n.Restore(br);
				_normals[i] = n;
			}
		}

		#endregion

		/// <summary>The count of polygons.</summary>
		[Description("The count of polygons")]
		public int PolygonCount
		{
			get { return GetObjectCount(); }
		}
	}
}
