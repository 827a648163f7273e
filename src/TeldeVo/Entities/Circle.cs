using System;
using System.Drawing;
using System.IO;
using TeldeVo.Geometry;
using TeldeVo.IO;

namespace TeldeVo.Entities
{
	/// <summary>
	/// A circle as DXF gives it: the centre in the object coordinate system of the normal. It is
	/// the full arc and is drawn as such.
	/// </summary>
	[Serializable]
	public class Circle : Arc
	{
		/// <summary>Constructor: the unit circle about the origin in the XY plane.</summary>
		public Circle()
		{
		}

		/// <summary>Constructor</summary>
		/// <param name="center">The centre, in the object coordinate system of normal</param>
		/// <param name="radius">The radius</param>
		/// <param name="normal">The normal of the plane of the circle (zero means +Z)</param>
		/// <param name="color">The colour</param>
		public Circle(Vector center, float radius, Vector normal, Color color)
			: base(center, radius, 0, 360, normal, color)
		{
		}

		/// <summary>Writes a DXF CIRCLE.</summary>
		public override void SaveDXF(TextWriter tw)
		{
			DXFExporter.WriteCircle(_center, _radius, _normal, Color, tw);
		}

		/// <summary>See Entity.Clone</summary>
		public override VTPObject Clone()
		{
			Circle circle = new Circle();
			circle.Copy(this);
			return circle;
		}
	}
}
