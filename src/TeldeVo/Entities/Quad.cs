using System;
using System.ComponentModel;
using System.Drawing;
using TeldeVo.Geometry;

namespace TeldeVo.Entities
{
	/// <summary>
	/// A polygon of four vertices.
	/// </summary>
	[Serializable]
	public class Quad : Polygon
	{
		/// <summary>Constructor: four vertices at the origin.</summary>
		public Quad()
			: base(4)
		{
		}

		/// <summary>Constructor</summary>
		/// <param name="v1">First vertex</param>
		/// <param name="v2">Second vertex</param>
		/// <param name="v3">Third vertex</param>
		/// <param name="v4">Fourth vertex</param>
		/// <param name="color">The colour of the quad</param>
		public Quad(Vector v1, Vector v2, Vector v3, Vector v4, Color color)
			: base(4)
		{
			_vertices[0] = v1;
			_vertices[1] = v2;
			_vertices[2] = v3;
			_vertices[3] = v4;
			_att.Color = color;
			CalculateNormal();
		}

		/// <summary>See Entity.Clone</summary>
		public override VTPObject Clone()
		{
			Quad quad = new Quad();
			quad.Copy(this);
			return quad;
		}

		/// <summary>The fourth vertex.</summary>
		[Description("The fourth vertex")]
		public Vector Vertex4
		{
			get { return _vertices[3]; }
			set { _vertices[3] = value; _updateRequired = true; }
		}
	}
}
