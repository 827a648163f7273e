using System.Drawing;
using System.Windows.Forms;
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
				Assert.Equal(Color.FromArgb(40, 90, 200), TestScreen.Pixel(viewer, 2, 197));
			}
		}
	}
}
