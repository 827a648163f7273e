using System.Drawing;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TeldeVo.Tests
{
	/// <summary>
	/// Shows a ViewerControl in a form on the test's X display and reads back what it drew.
	/// </summary>
	internal static class TestScreen
	{
		public static Form Show(ViewerControl viewer, int width = 200, int height = 200)
		{
			Form form = new Form();
			form.ClientSize = new Size(width, height);
			viewer.Dock = DockStyle.Fill;
			form.Controls.Add(viewer);
			form.Show();
			for (int i = 0; i < 10; i++)
			{
				Application.DoEvents();
				System.Threading.Thread.Sleep(20);
			}
			Paint(viewer);
			return form;
		}

		/// <summary>Paints now, as a WM_PAINT would.</summary>
		public static void Paint(ViewerControl viewer)
		{
			viewer.Refresh();
			Application.DoEvents();
		}

		/// <summary>The colour shown on the screen at (x, y) in the viewer's client coordinates.</summary>
		public static Color Pixel(ViewerControl viewer, int x, int y)
		{
			using (Bitmap pixel = new Bitmap(1, 1))
			using (Graphics g = Graphics.FromImage(pixel))
			{
				g.CopyFromScreen(viewer.PointToScreen(new Point(x, y)), Point.Empty, new Size(1, 1));
				Color c = pixel.GetPixel(0, 0);
				return Color.FromArgb(c.R, c.G, c.B);
			}
		}
	}

	/// <summary>A viewer whose mouse handlers the tests call as Windows Forms would.</summary>
	internal class MouseViewer : ViewerControl
	{
		public void Down(int x, int y) { OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, x, y, 0)); }
		public void Move(int x, int y, MouseButtons button) { OnMouseMove(new MouseEventArgs(button, 0, x, y, 0)); }
		public void Up(int x, int y) { OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, x, y, 0)); }
		public void Click(int x, int y) { Down(x, y); Up(x, y); }

		/// <summary>Hovers over the start (the widget chooses its action), then drags to the end.</summary>
		public void Drag(int x0, int y0, int x1, int y1)
		{
			Move(x0, y0, MouseButtons.None);
			Down(x0, y0);
			for (int i = 1; i <= 4; i++)
			{
				Move(x0 + (x1 - x0) * i / 4, y0 + (y1 - y0) * i / 4, MouseButtons.Left);
			}
			Up(x1, y1);
		}
	}
}
