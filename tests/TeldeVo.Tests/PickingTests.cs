/*
 * Tests that clicks, drags and coordinate queries on a ViewerControl pick, turn and map the scene
 * as expected. Each test builds entities, adds them to a viewer and shows it in a 200 by 200 form
 * through TestScreen, which also paints it once. Only after that do the tests map world points to
 * pixels with Under and call the viewer's click, pick, snap and pick-info methods. The mouse tests
 * drive the handlers through MouseViewer, and a repaint is forced before any screen pixel is read
 * back.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using TeldeVo.Entities;
using TeldeVo.Geometry;
using Xunit;

namespace TeldeVo.Tests
{
	public class PickingTests
	{
		/// <summary>
		/// Projects a world point to the viewer's screen and floors both coordinates to the pixel
		/// that contains it, so screen X 124.7 becomes 124. Math.Floor matters for values below
		/// zero, where a plain int cast would round toward zero.
		/// </summary>
		private static Point Under(ViewerControl viewer, Vector world)
		{
			Vector s = viewer.WorldToScreenCoord(world);
			return new Point((int)Math.Floor(s.X), (int)Math.Floor(s.Y));
		}

		[Fact]
		public void ClickPicksTheEntityUnderTheCursorAndNothingOnTheBackground()
		{
			MouseViewer viewer = new MouseViewer();
			Quad left = new Quad(new Vector(0, 0, 0), new Vector(10, 0, 0), new Vector(10, 10, 0), new Vector(0, 10, 0), Color.Blue);
			Quad right = new Quad(new Vector(20, 0, 0), new Vector(30, 0, 0), new Vector(30, 10, 0), new Vector(20, 10, 0), Color.Blue);
			viewer.Entities.Add(left);
			viewer.Entities.Add(right);
			using (Form form = TestScreen.Show(viewer))
			{
				// World (25, 5) is the middle of the right quad, which spans x 20 to 30 and y 0 to
				// 10.
				Point onRight = Under(viewer, new Vector(25, 5, 0));
				viewer.Click(onRight.X, onRight.Y);
				Assert.True(right.Picked);
				Assert.False(left.Picked);
				TestScreen.Paint(viewer);
				// The quad was made blue, so reading pure red at the clicked pixel after a paint
				// shows that a picked entity is drawn in a different colour from its own.
				Assert.Equal(Color.FromArgb(255, 0, 0), TestScreen.Pixel(viewer, onRight.X, onRight.Y));

				// World x 15 falls in the gap between the quads at x 10 and x 20. The click hits
				// only background and must clear the earlier pick on the right quad.
				Point between = Under(viewer, new Vector(15, 5, 0));
				viewer.Click(between.X, between.Y);
				Assert.False(right.Picked);
				Assert.False(left.Picked);
			}
		}

		[Fact]
		public void DragTurnsTheViewAndDoesNotPick()
		{
			MouseViewer viewer = new MouseViewer();
			// The line lies along the Z axis through the origin, so before any turn its near end
			// (0, 0, 1) sits at the view centre, 100 px in a 200 px view.
			Line line = new Line(new Vector(0, 0, -1), new Vector(0, 0, 1), Color.Black);
			viewer.Entities.Add(line);
			using (Form form = TestScreen.Show(viewer))
			{
				Vector front = new Vector(0, 0, 1);
				Vector before = viewer.WorldToScreenCoord(front);
				// This is a 50 px drag to the right at a fixed Y: a press, two moves with the left
				// button held, then a release at the end point.
				viewer.Down(100, 100);
				viewer.Move(130, 100, MouseButtons.Left);
				viewer.Move(150, 100, MouseButtons.Left);
				viewer.Up(150, 100);
				TestScreen.Paint(viewer);
				Vector after = viewer.WorldToScreenCoord(front);
				// A drag to the right turns the near end of the line to the right.
				Assert.InRange(before.X, 99f, 101f);
				Assert.True(after.X > before.X + 10, "screen X " + before.X + " -> " + after.X);
				Assert.InRange(after.Y, before.Y - 1, before.Y + 1);
				Assert.False(line.Picked);
			}
		}

		[Fact]
		public void ScreenAndWorldCoordinatesInvertEachOther()
		{
			ViewerControl viewer = new ViewerControl();
			// The line gives the scene a nonzero extent centred on the origin, which the centre
			// checks below rely on.
			viewer.Entities.Add(new Line(new Vector(-2, -1, 0), new Vector(2, 1, 0), Color.Black));
			using (Form form = TestScreen.Show(viewer))
			{
				// Pixel (60, 140) is unprojected at depth 0.25, and the result is projected back.
				// The round trip must return the same pixel, with the depth coming back as screen
				// Z.
				Vector world = viewer.ScreenToWorldCoord(new Point(60, 140), 0.25f);
				Vector screen = viewer.WorldToScreenCoord(world);
				Assert.InRange(screen.X, 59.99f, 60.01f);
				Assert.InRange(screen.Y, 139.99f, 140.01f);
				Assert.InRange(screen.Z, 0.2499f, 0.2501f);

				// The centre of the scene is the centre of the view, and world up is screen up.
				Vector centre = viewer.WorldToScreenCoord(new Vector(0, 0, 0));
				Assert.InRange(centre.X, 99.99f, 100.01f);
				Assert.InRange(centre.Y, 99.99f, 100.01f);
				// Screen Y grows downward, so world y 1 must land more than 10 px above the centre
				// row at 100.
				Assert.True(viewer.WorldToScreenCoord(new Vector(0, 1, 0)).Y < 90);
			}
		}

		[Fact]
		public void PickVertexReturnsTheVertexUnderTheCursor()
		{
			ViewerControl viewer = new ViewerControl();
			VertexSet points = new VertexSet();
			points.AddVertex(new Vector(0, 0, 0), Color.Black);
			points.AddVertex(new Vector(4, 0.3f, 0), Color.Black);
			points.AddVertex(new Vector(0.7f, 3, 0), Color.Black);
			viewer.Entities.Add(points);
			using (Form form = TestScreen.Show(viewer))
			{
				Assert.Equal(new Vector(4, 0.3f, 0), viewer.PickVertex(Under(viewer, new Vector(4, 0.3f, 0))));
				Assert.Equal(new Vector(0.7f, 3, 0), viewer.PickVertex(Under(viewer, new Vector(0.7f, 3, 0))));
				// World (2, 2) is well away from all three vertices, so the pick returns an
				// invalid vector rather than the nearest vertex.
				Assert.False(viewer.PickVertex(Under(viewer, new Vector(2, 2, 0))).IsValid());

				// Chained after other entities, the set numbers its objects on from the index it is handed.
				viewer.MakeCurrent();
				// Handed start index 10, the set's three vertices take 10, 11 and 12, and the call
				// returns 13, the next free index. The viewer is made current first because this
				// renders outside a paint.
				Assert.Equal(13, points.RenderObjectPickColors(viewer, 10));
			}
		}

		[Fact]
		public void SnapToEdgeReturnsAPointOnThePickedSegment()
		{
			ViewerControl viewer = new ViewerControl();
			// The first segment runs from (0, 0) to (10, 0.4), so every point on it has y = 0.04x.
			// The second segment is vertical at x 10, from y 0.4 to 6.
			Polyline polyline = new Polyline(new[] { new Vector(0, 0, 0), new Vector(10, 0.4f, 0), new Vector(10, 6, 0) }, Color.Black);
			viewer.Entities.Add(polyline);
			using (Form form = TestScreen.Show(viewer))
			{
				// World (3, 0.12) lies on the first segment, so the snapped point must stay near x
				// 3 and satisfy y = 0.04x.
				Vector onFirst = viewer.SnapToEdge(Under(viewer, new Vector(3, 0.12f, 0)), 0);
				Assert.InRange(onFirst.X, 2.7f, 3.3f);
				Assert.InRange(onFirst.Y, onFirst.X * 0.04f - 0.001f, onFirst.X * 0.04f + 0.001f);
				Assert.InRange(onFirst.Z, -0.001f, 0.001f);

				Vector onSecond = viewer.SnapToEdge(Under(viewer, new Vector(10, 4, 0)), 0);
				Assert.InRange(onSecond.X, 9.999f, 10.001f);
				Assert.InRange(onSecond.Y, 3.7f, 4.3f);

				// World (3, 4) is far from both segments, so no edge is picked and the result is
				// invalid.
				Assert.False(viewer.SnapToEdge(Under(viewer, new Vector(3, 4, 0)), 0).IsValid());
			}
		}

		[Fact]
		public void GetPickInfoGivesThePointAndTheLinesOfThePartUnderTheCursor()
		{
			ViewerControl viewer = new ViewerControl();
			// The values follow x + 2y, which the contour interpolates exactly.
			PolygonsWithContour triangle = new PolygonsWithContour();
			// The three values match x + 2y at the corners: (0, 0) gives 0, (4, 0) gives 4 and (0,
			// 4) gives 8. At (1, 1) the interpolated value is 3.
			triangle.AddPolygon(new[] { new Vector(0, 0, 0), new Vector(4, 0, 0), new Vector(0, 4, 0) }, new float[] { 0, 4, 8 });
			VertexSet points = new VertexSet();
			points.AddVertex(new Vector(6, 0, 0), Color.Black);
			points.AddVertex(new Vector(6, 3, 0), Color.Black);
			viewer.Entities.Add(triangle);
			viewer.Entities.Add(points);
			using (Form form = TestScreen.Show(viewer))
			{
				List<string> info = new List<string>();
				Vector onTriangle = viewer.GetPickInfo(Under(viewer, new Vector(1, 1, 0)), info);
				Assert.InRange(onTriangle.X, 0.9f, 1.1f);
				Assert.InRange(onTriangle.Y, 0.9f, 1.1f);
				// The hidden-string stand-in gives the id; the interpolated value follows it.
				string valueLine = info[info.Count - 1];
				Assert.StartsWith("1514", valueLine);
				// The text after the first four characters is parsed as the value, and it must
				// equal x + 2y at the point actually returned.
				Assert.InRange(float.Parse(valueLine.Substring(4)), onTriangle.X + 2 * onTriangle.Y - 0.001f, onTriangle.X + 2 * onTriangle.Y + 0.001f);

				info.Clear();
				// A vertex of the point set comes back exactly, with a single info line.
				Assert.Equal(new Vector(6, 3, 0), viewer.GetPickInfo(Under(viewer, new Vector(6, 3, 0)), info));
				Assert.Equal(new[] { "6001" }, info);

				info.Clear();
				// World (5, 2) is outside the triangle and away from both vertices, so the result
				// is invalid and nothing is added to the list.
				Assert.False(viewer.GetPickInfo(Under(viewer, new Vector(5, 2, 0)), info).IsValid());
				Assert.Empty(info);
			}
		}
	}
}
