/*
 * Tests that draw through ViewerControl and read the result back from screen pixels. One checks
 * that a paint clears to BackColor. The other checks that a PolyfaceMesh is drawn in its current
 * colour after a recolour, and that a face added later is drawn once the mesh is rebuilt.
 */
using System.Drawing;
using System.Windows.Forms;
using TeldeVo.Entities;
using TeldeVo.Geometry;
using Xunit;

namespace TeldeVo.Tests
{
	public class ViewerTests
	{
		[Fact]
		public void PaintClearsToTheBackgroundColour()
		{
			ViewerControl viewer = new ViewerControl();
			viewer.BackColor = Color.FromArgb(40, 90, 200);
			using (Form form = TestScreen.Show(viewer))
			{
				Assert.Equal(Color.FromArgb(40, 90, 200), TestScreen.Pixel(viewer, 100, 100));
				// (2, 197) is near the bottom left corner of the 200 px view, so the clear has to
				// cover more than the centre.
				Assert.Equal(Color.FromArgb(40, 90, 200), TestScreen.Pixel(viewer, 2, 197));
			}
		}

		[Fact]
		public void RecolouredPolyfaceMeshIsDrawnInItsNewColour()
		{
			ViewerControl viewer = new ViewerControl();
			PolyfaceMesh mesh = new PolyfaceMesh();
			mesh.AddVertex(new Vector(-1, -1, 0));
			mesh.AddVertex(new Vector(1, -1, 0));
			mesh.AddVertex(new Vector(1, 1, 0));
			mesh.AddVertex(new Vector(-1, 1, 0));
			// The quad spans −1 to 1 around the origin, so it covers the centre pixel (100, 100).
			mesh.AddPolyFace(0, 1, 2, 3);
			// Normal indices can be set before the first build, which computes them again.
			mesh.SetVertexNormal(0, 0, 1, 2, 3);
			mesh.Color = Color.Red;
			viewer.Entities.Add(mesh);
			using (Form form = TestScreen.Show(viewer))
			{
				Color before = TestScreen.Pixel(viewer, 100, 100);
				// The loose thresholds allow for shading of the face.
				Assert.True(before.R > 200 && before.B < 50, before.ToString());
				mesh.Color = Color.Blue;
				TestScreen.Paint(viewer);
				Color after = TestScreen.Pixel(viewer, 100, 100);
				Assert.True(after.B > 200 && after.R < 50, after.ToString());

				// A face added after the first build is drawn once the mesh is rebuilt.
				mesh.AddPolyFace(2, 1, mesh.AddVertex(new Vector(3, 0, 0)));
				// The test relies on this change to rebuild the mesh before the next paint.
				mesh.SmoothAngle = 30;
				TestScreen.Paint(viewer);
				Vector onAdded = viewer.WorldToScreenCoord(new Vector(1.5f, 0, 0));
				Color added = TestScreen.Pixel(viewer, (int)onAdded.X, (int)onAdded.Y);
				Assert.True(added.B > 200 && added.R < 50, added.ToString());
			}
		}
	}
}
