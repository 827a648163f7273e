using System;
using System.Drawing;
using System.Windows.Forms;
using TeldeVo.Entities;
using TeldeVo.Geometry;
using TeldeVo.Utilities;
using TeldeVo.Widgets;
using Xunit;

namespace TeldeVo.Tests
{
	public class WidgetTests
	{
		[Fact]
		public void Widget2DIsMovedByItsInsideAndResizedByItsEdgeAndCorner()
		{
			MouseViewer viewer = new MouseViewer();
			Widget2D widget = new Widget2D();
			widget.Extent = new RectangleF(50, 50, 100, 80);
			viewer.Widgets2D.Add(widget);
			using (Form form = TestScreen.Show(viewer, 300, 300))
			{
				viewer.Down(100, 90);
				viewer.Up(100, 90);
				Assert.True(widget.Picked);

				viewer.Drag(100, 90, 120, 100);
				Assert.Equal(new RectangleF(70, 60, 100, 80), widget.Extent);

				// The right edge, then the bottom right corner, each pressed just inside.
				viewer.Drag(168, 100, 188, 100);
				Assert.Equal(new RectangleF(70, 60, 120, 80), widget.Extent);
				viewer.Drag(188, 138, 178, 148);
				Assert.Equal(new RectangleF(70, 60, 110, 90), widget.Extent);
			}

			// An image list keeps the opposite edge when its top or bottom edge is dragged.
			viewer = new MouseViewer();
			VTPImageList list = new VTPImageList();
			list.Extent = new RectangleF(50, 50, 100, 120);
			viewer.Widgets2D.Add(list);
			using (Form form = TestScreen.Show(viewer, 300, 300))
			{
				viewer.Click(100, 100);
				viewer.Drag(100, 52, 100, 32);
				Assert.Equal(new RectangleF(50, 30, 100, 140), list.Extent);
				viewer.Drag(100, 168, 100, 178);
				Assert.Equal(new RectangleF(50, 30, 100, 150), list.Extent);
			}
		}

		[Fact]
		public void LegendDrawsTextAtItsIndentThenTheRampBelowIt()
		{
			ViewerControl viewer = new ViewerControl();
			Legend legend = new Legend();
			legend.Extent = new RectangleF(20, 10, 200, 260);
			// Without an indent the text starts one indent unit (10 px) left of the widget.
			legend.Add("MMMM", new Font(FontFamily.GenericSansSerif, 16f), Color.Black);
			legend.Add(new ColorRamp(new Color[] { Color.Blue, Color.Cyan, Color.Lime, Color.Yellow, Color.Red }, 0f, 1f));
			viewer.Widgets2D.Add(legend);
			using (Form form = TestScreen.Show(viewer, 300, 300))
			{
				int textBottom = -1;
				for (int y = 10; y < 60; y++)
				{
					for (int x = 10; x < 20; x++)
					{
						if (TestScreen.Pixel(viewer, x, y) == Color.FromArgb(0, 0, 0))
						{
							textBottom = y;
						}
					}
				}
				Assert.True(textBottom > 0, "the text left of the widget is drawn");

				// Five bands from one indent unit in to one unit before the right edge: 36 px each.
				int rampY = -1;
				for (int y = 10; y < 120 && rampY < 0; y++)
				{
					if (TestScreen.Pixel(viewer, 48, y) == Color.FromArgb(0, 0, 255))
					{
						rampY = y;
					}
				}
				Assert.True(rampY > textBottom);
				Assert.Equal(Color.FromArgb(0, 255, 255), TestScreen.Pixel(viewer, 84, rampY + 3));
				Assert.Equal(Color.FromArgb(255, 0, 0), TestScreen.Pixel(viewer, 192, rampY + 3));
			}
		}

		[Fact]
		public void DrawingBoardTakesAVertexAtEveryClickOnTheBoard()
		{
			MouseViewer viewer = new MouseViewer();
			DrawingBoard board = new DrawingBoard(-0.8f, 0.8f, -0.6f, 0.6f, 0f);
			board.Update();
			viewer.Widgets3D.Add(board);
			using (Form form = TestScreen.Show(viewer, 300, 300))
			{
				board.StartDraw(DrawingBoard.actionType.DrawPolyline);
				Point[] clicks = { new Point(120, 120), new Point(180, 130), new Point(150, 190) };
				foreach (Point p in clicks)
				{
					viewer.Down(p.X, p.Y);
					viewer.Up(p.X, p.Y);
				}
				// A click beside the board adds nothing.
				viewer.Down(5, 5);
				viewer.Up(5, 5);

				Polyline drawn = board.GetDrawnPolyline();
				Assert.Equal(3, drawn.Vertices.Length);
				for (int i = 0; i < 3; i++)
				{
					Vector onScreen = viewer.WorldToScreenCoord(drawn.Vertices[i]);
					Assert.InRange(onScreen.X, clicks[i].X - 1, clicks[i].X + 1);
					Assert.InRange(onScreen.Y, clicks[i].Y - 1, clicks[i].Y + 1);
					Assert.Equal(0f, drawn.Vertices[i].Z, 4);
				}
				Assert.Equal(3, board.EndDraw().Vertices.Length);
				Assert.Null(board.GetDrawnPolyline());
			}
		}

		[Fact]
		public void DrawingBoardGrowsWhenItsSideIsDraggedAndItsCloneResizesApart()
		{
			MouseViewer viewer = new MouseViewer();
			DrawingBoard board = new DrawingBoard(-0.8f, 0.8f, -0.6f, 0.6f, 0f);
			board.Update();
			board.Action = DrawingBoard.actionType.Resize;
			viewer.Widgets3D.Add(board);
			using (Form form = TestScreen.Show(viewer, 300, 300))
			{
				// With no face under the press the board takes the side nearest to it: the right
				// side, whose normal lies along screen X. It follows a drag to the right.
				Vector side = viewer.WorldToScreenCoord(new Vector(0.8f, 0, 0));
				board.OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, (int)side.X, (int)side.Y, 0), viewer);
				board.OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, (int)side.X + 40, (int)side.Y, 0), viewer);
				Assert.True(board.Width > 1.8f, "Width " + board.Width);
				Assert.Equal(1.2f, board.Height, 4);
			}

			float width = board.Width;
			DrawingBoard copy = (DrawingBoard)board.Clone();
			copy.Width = 3f;
			board.Height = 2f;
			Assert.Equal(3f, copy.Width, 4);
			Assert.Equal(width, board.Width, 4);
		}

		[Fact]
		public void EditableBoxGrowsWhenAFaceIsDraggedOutwards()
		{
			MouseViewer viewer = new MouseViewer();
			EditableBox box = new EditableBox(-0.5f, 0.5f, -0.4f, 0.4f, -0.3f, 0.3f);
			box.Update();
			box.Action = EditableBox.actionType.Resize;
			viewer.Widgets3D.Add(box);
			using (Form form = TestScreen.Show(viewer, 800, 600))
			{
				// A face turned to the viewer has no drag direction on the screen: it stays put.
				box.Height = 1f;
				Vector middle = viewer.WorldToScreenCoord(new Vector(0, 0, 0));
				viewer.Drag((int)middle.X, (int)middle.Y, (int)middle.X + 40, (int)middle.Y + 40);
				Assert.Equal(-0.5f, box.GetExtent().MinimumZ, 4);
				Assert.Equal(0.5f, box.GetExtent().MaximumZ, 4);
				box.Height = 0.6f;

				// Turn the view beside the box so that its -X face shows.
				viewer.Drag(20, 20, 80, 50);
				Vector centre = new Vector(0, 0, 0);
				foreach (Vector v in box.GetNegativeXPlane().Vertices)
				{
					centre = centre + v * 0.25f;
				}
				Vector face = viewer.WorldToScreenCoord(centre);

				// The hover before the press reaches the box too: with no face picked it changes nothing.
				viewer.Drag((int)face.X, (int)face.Y, (int)face.X - 80, (int)face.Y);
				Cube extent = box.GetExtent();
				Assert.True(extent.MinimumX < -0.6f, "MinimumX " + extent.MinimumX);
				Assert.Equal(0.5f, extent.MaximumX, 4);
				Assert.Equal(-0.3f, extent.MinimumZ, 4);
				Assert.Equal(0.3f, extent.MaximumZ, 4);

				// Resizing a clone leaves the box as it was.
				EditableBox copy = (EditableBox)box.Clone();
				copy.Width = 3f;
				box.Depth = 1f;
				Assert.Equal(3f, copy.Width, 4);
				Assert.Equal(extent.MinimumX, box.GetExtent().MinimumX, 4);
				Assert.Equal(0.5f, box.GetExtent().MaximumX, 4);
			}
		}

		[Fact]
		public void Widget3DMovesByAndToAndResetsToTheOrigin()
		{
			Widget3D widget = new Widget3D();
			widget.Move(1, 2, 3);
			widget.Move(1, 0, 0);
			Assert.Equal(new Vector(2, 2, 3), widget.Center);
			widget.MoveTo(new Vector(-1, 5, 0));
			Assert.Equal(new Vector(-1, 5, 0), widget.Center);
			Assert.Equal(new Vector(-1, 5, 0), widget.CenterOffset);

			widget.Picked = true;
			widget.Reset();
			Assert.Equal(new Vector(0, 0, 0), widget.Center);
			Assert.False(widget.Picked);
		}
	}
}
