using System;
using System.ComponentModel;
using System.Drawing;
using TeldeVo.Geometry;

namespace TeldeVo.Entities
{
	/// <summary>
	/// A polygon of three vertices.
	/// </summary>
	[Serializable]
	public class Triangle : Polygon
	{
		/// <summary>Constructor: three vertices at the origin.</summary>
		public Triangle()
			: base(3)
		{
		}

		/// <summary>Constructor</summary>
		/// <param name="v1">First vertex</param>
		/// <param name="v2">Second vertex</param>
		/// <param name="v3">Third vertex</param>
		/// <param name="color">The colour of the triangle</param>
		public Triangle(Vector v1, Vector v2, Vector v3, Color color)
			: base(3)
		{
			_vertices[0] = v1;
			_vertices[1] = v2;
			_vertices[2] = v3;
			_att.Color = color;
			CalculateNormal();
		}

		/// <summary>See Entity.Clone</summary>
		public override VTPObject Clone()
		{
			Triangle triangle = new Triangle();
			triangle.Copy(this);
			return triangle;
		}
	}
}
