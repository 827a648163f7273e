/*
 * Checks small geometry and export helpers directly: the DXF line and face writers, the vector
 * product operators, plane clipping of segments and polygons, matrix composition and inversion,
 * and a bounding cube that grows. Each test builds its own inputs and shares no state with the
 * others.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using Core;
using TeldeVo.Geometry;
using TeldeVo.IO;
using Xunit;

namespace TeldeVo.Tests
{
	public class GeometryTests
	{
		[Fact]
		public void DxfWritersPutGroupCodesAndCoordinatesInOrder()
		{
			StringWriter line = new StringWriter();
			DXFExporter.WriteLine(new Vector(1, 2, 3), new Vector(4, 5, 6), Color.Red, line);
			// Output is split on newlines and trimmed, so the line-ending style does not matter;
			// the layer is written as "0" and red as colour 1.
			Assert.Equal(new[] { "0", "LINE", "8", "0", "62", "1", "10", "1", "20", "2", "30", "3", "11", "4", "21", "5", "31", "6" },
				line.ToString().TrimEnd().Split('\n').Select(s => s.Trim()).ToArray());

			StringWriter face = new StringWriter();
			DXFExporter.Write3DFace(new Vector(0, 0, 0), new Vector(1, 0, 0), new Vector(1, 1, 0), new Vector(0, 1, 0), Color.Blue, face);
			string[] f = face.ToString().TrimEnd().Split('\n').Select(s => s.Trim()).ToArray();
			// Blue is written as colour 5, and the four corners follow as codes 10 to 13 with
			// their 20 and 30 partners.
			Assert.Equal(new[] { "0", "3DFACE", "8", "0", "62", "5" }, f.Take(6).ToArray());
			Assert.Equal(new[] { "10", "0", "20", "0", "30", "0", "11", "1", "21", "0", "31", "0",
				"12", "1", "22", "1", "32", "0", "13", "0", "23", "1", "33", "0" }, f.Skip(6).ToArray());
		}

		[Fact]
		public void CrossAndDotProducts()
		{
			Vector x = new Vector(1, 0, 0), y = new Vector(0, 1, 0);
			// & is the cross product: x × y = z, and swapping the operands flips the sign.
			Assert.Equal(new Vector(0, 0, 1), x & y);
			Assert.Equal(new Vector(0, 0, -1), y & x);
			Assert.Equal(0f, x | y);
			// | is the dot product: 1·4 + 2·5 + 3·6 = 32.
			Assert.Equal(32f, new Vector(1, 2, 3) | new Vector(4, 5, 6));
		}

		[Fact]
		public void PlaneClipperKeepsTheFrontPartAndInterpolatesTheCrossing()
		{
			Vector origin = new Vector(0, 0, 0), normal = new Vector(1, 0, 0);

			// From (-1, 0, 0) to (3, 4, 0) the plane x = 0 is crossed at a quarter of the way, (0,
			// 1, 0), and the part from there to (3, 4, 0) is kept.
			Vector[] seg = PlaneClipper.PlaneCut(new Vector(-1, 0, 0), new Vector(3, 4, 0), origin, normal);
			Assert.Equal(2, seg.Length);
			Assert.Contains(new Vector(3, 4, 0), seg);
			Assert.Contains(new Vector(0, 1, 0), seg);
			Assert.Equal(new Vector(0, 1, 0), PlaneClipper.PlaneCross(new Vector(-1, 0, 0), new Vector(3, 4, 0), origin, normal));
			// With both ends behind the plane, PlaneCut returns null and PlaneCross returns an
			// invalid vector.
			Assert.Null(PlaneClipper.PlaneCut(new Vector(-1, 0, 0), new Vector(-3, 4, 0), origin, normal));
			Assert.False(PlaneClipper.PlaneCross(new Vector(-1, 0, 0), new Vector(-3, 4, 0), origin, normal).IsValid());

			Vector up = new Vector(0, 0, 1);
			Vector[] square = { new Vector(-1, -1, 0), new Vector(1, -1, 0), new Vector(1, 1, 0), new Vector(-1, 1, 0) };
			Vector[] normals = { up, up, up, up };
			Vector[] front, frontNormals;
			// Clipping keeps the half with x >= 0, corners (0,-1), (1,-1), (1,1) and (0,1), and
			// returns one normal for each kept vertex.
			Assert.True(PlaneClipper.Clip(square, normals, origin, normal, out front, out frontNormals));
			Assert.Equal(4, front.Length);
			Assert.All(front, v => Assert.True(v.X >= -1e-6f));
			Assert.Contains(new Vector(0, -1, 0), front);
			Assert.Contains(new Vector(1, 1, 0), front);
			Assert.Equal(front.Length, frontNormals.Length);

			Vector[] section;
			// This overload returns the section, the points where the square's edges meet the
			// plane.
			Assert.True(PlaneClipper.Clip(square, origin, normal, out section));
			Assert.Contains(new Vector(0, -1, 0), section);
			Assert.Contains(new Vector(0, 1, 0), section);

			// At x = 2 the whole square lies behind the plane, so Clip reports false.
			Assert.False(PlaneClipper.Clip(square, normals, new Vector(2, 0, 0), normal, out front, out frontNormals));
		}

		[Fact]
		public void MatrixInverseUndoesTheTransform()
		{
			float[] m = MatrixMath.MultiplyMatrix(MatrixMath.TranslationMatrix(1, 2, 3), MatrixMath.TranslationMatrix(4, 0, -1));
			Vector p = MatrixMath.Multiply(m, new Vector(1, 1, 1));
			// The two translations add to (5, 2, 2), which moves (1, 1, 1) to (6, 3, 3).
			Assert.Equal(new Vector(6, 3, 3), p);
			Vector back = MatrixMath.Multiply(MatrixMath.Invert(m), p);
			Assert.Equal(new Vector(1, 1, 1), back);
		}

		[Fact]
		public void CubeGrowsToIncludePoints()
		{
			Cube c = new Cube();
			// After Nothing the first included point sets both the minimum and the maximum, as the
			// next asserts show.
			c.Nothing();
			c.ResizeToInclude(new Vector(1, 2, 3));
			Assert.Equal(1f, c.MinimumX);
			Assert.Equal(1f, c.MaximumX);
			c.ResizeToInclude(new Vector(-1, 5, 0));
			Assert.Equal(new[] { -1f, 1f, 2f, 5f, 0f, 3f }, new[] { c.MinimumX, c.MaximumX, c.MinimumY, c.MaximumY, c.MinimumZ, c.MaximumZ });
			Assert.Equal(2f, c.Width());
			// X spans -1 to 1, so the width is 2, and the centroid is the middle of each axis: (0,
			// 3.5, 1.5).
			Assert.Equal(new Vector(0, 3.5f, 1.5f), c.Centroid());
		}
	}
}
