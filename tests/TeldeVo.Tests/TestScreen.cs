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
}
