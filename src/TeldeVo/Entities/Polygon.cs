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
	/// A planar polygon with one face normal, drawn with a polygon attribute (fill and edges).
	/// </summary>
	[Serializable]
	public class Polygon : Entity
	{
		private const int GL_POLYGON = 0x0009;

		/// <summary>The face normal; Update computes it from the vertices.</summary>
		private Vector _normal;

		/// <summary>Constructor: a polygon without vertices.</summary>
		public Polygon()
			: this(0)
		{
		}

		/// <summary>Constructor for polygons with a fixed number of vertices, all at the origin.</summary>
		/// <param name="vertexCount">The number of vertices</param>
		protected Polygon(int vertexCount)
		{
			_vertices = new Vector[vertexCount];
			_normal = new Vector(0, 0, 1);
			_att = new PolygonAttribute();
		}

		/// <summary>Computes the face normal from the vertices (counter-clockwise seen from its front).</summary>
		protected void CalculateNormal()
		{
			if (_vertices == null || _vertices.Length < 3)
			{
				return;
			}
			Vector normal = PolygonNormal(_vertices, 0, _vertices.Length);
			if (normal.Mag() > 0)
			{
				_normal = normal;
			}
		}

		/// <summary>Computes the face normal; uses no viewer, so it may be called with null.</summary>
		public override void Update(ViewerControl viewer)
		{
			CalculateNormal();
			base.Update(viewer);
		}

		/// <summary>Transforms the vertices by a 4x4 matrix (OpenGL order) and recomputes the normal.</summary>
		/// <param name="m">16 floats, column-major</param>
		public void ApplyTransformation(float[] m)
		{
			for (int i = 0; i < _vertices.Length; i++)
			{
				_vertices[i] = MatrixMath.Multiply(m, _vertices[i]);
			}
			CalculateNormal();
			_updateRequired = true;
			SetExtentUpdateRequired(true);
		}

		/// <summary>Sends the polygon with its normal in the current colour and state.</summary>
		internal override void RenderWire(ViewerControl viewer)
		{
			OpenGlNativeMethods.glBegin(GL_POLYGON);
			OpenGlNativeMethods.glNormal3fv(ref _normal);
			for (int i = 0; i < _vertices.Length; i++)
			{
				OpenGlNativeMethods.glVertex3fv(ref _vertices[i]);
			}
			OpenGlNativeMethods.glEnd();
		}

		/// <summary>Where the mouse ray meets the plane of the polygon (not limited to its inside).</summary>
		internal override Vector GetSurfaceIntersection(ViewerControl viewer, Point location, int index, Widget3D widget)
		{
			if (_vertices.Length == 0)
			{
				return Vector.NotValid;
			}
			Vector near, far;
			viewer.GetMouseRay(ref location, widget, out near, out far);
			return IntersectRayPlane(near, far, _vertices[0], _normal);
		}

		/// <summary>The front part of the polygon: itself when whole, null when none.</summary>
		public override Entity OnPlaneFrontSide(Vector origin, Vector normal)
		{
			if (IsAllFrontSide(origin, normal))
			{
				return this;
			}
			Vector[] normals = new Vector[_vertices.Length];
			for (int i = 0; i < normals.Length; i++)
			{
				normals[i] = _normal;
			}
			Vector[] clipped, clippedNormals;
			if (!PlaneClipper.Clip(_vertices, normals, origin, normal, out clipped, out clippedNormals))
			{
				return null;
			}
			Polygon polygon = new Polygon();
			polygon._att = (EntityAttribute)_att.Clone();
			polygon._vertices = clipped;
			polygon._normal = _normal;
			return polygon;
		}

		/// <summary>The segment where the polygon crosses the plane, or null.</summary>
		public override Entity OnPlane(Vector origin, Vector normal)
		{
			Vector[] segment;
			if (!PlaneClipper.Clip(_vertices, origin, normal, out segment))
			{
				return null;
			}
			return new Line(segment[0], segment[1], Color);
		}

		/// <summary>Writes DXF 3DFACEs: one for three or four vertices, a triangle fan for more.</summary>
		public override void SaveDXF(TextWriter tw)
		{
			int size = _vertices.Length;
			if (size == 3 || size == 4)
			{
				DXFExporter.Write3DFace(_vertices, Color, Name, tw);
			}
			else if (size > 4)
			{
				for (int j = 1; j < size - 1; j++)
				{
					Vector[] triangle = { _vertices[0], _vertices[j], _vertices[j + 1] };
					DXFExporter.Write3DFace(triangle, Color, Name, tw);
				}
			}
		}

		/// <summary>See Entity.Copy; the normal comes with the vertices.</summary>
		public override void Copy(VTPObject source)
		{
			base.Copy(source);
			_normal = ((Polygon)source).Normal;
		}

		/// <summary>See Entity.Clone</summary>
		public override VTPObject Clone()
		{
			Polygon polygon = new Polygon();
			polygon.Copy(this);
			return polygon;
		}

		/// <summary>Writes the normal after the entity data.</summary>
		public override void Save(BinaryWriter bw)
		{
			base.Save(bw);
			_normal.Save(bw);
		}

		/// <summary>Reads what Save wrote.</summary>
		public override void Restore(BinaryReader br)
		{
			base.Restore(br);
			_normal.Restore(br);
		}

		/// <summary>The face normal.</summary>
		[Description("The normal of the polygon")]
		public Vector Normal
		{
			get { return _normal; }
			set { _normal = value; }
		}

		/// <summary>The first vertex.</summary>
		[Description("The first vertex")]
		public Vector Vertex1
		{
			get { return _vertices[0]; }
			set { _vertices[0] = value; _updateRequired = true; }
		}

		/// <summary>The second vertex.</summary>
		[Description("The second vertex")]
		public Vector Vertex2
		{
			get { return _vertices[1]; }
			set { _vertices[1] = value; _updateRequired = true; }
		}

		/// <summary>The third vertex.</summary>
		[Description("The third vertex")]
		public Vector Vertex3
		{
			get { return _vertices[2]; }
			set { _vertices[2] = value; _updateRequired = true; }
		}
	}
}
