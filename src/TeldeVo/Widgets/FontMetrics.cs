/*
 * Converts a GDI+ font's design-unit metrics into whole units at the font's size, and measures
 * strings on a throwaway one-pixel bitmap. The constructor computes every metric once, and the
 * getters only return the stored values.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;

namespace TeldeVo.Widgets
{
	public class FontMetrics
	{
		private int _ascent;

		private int _descent;

		private int _linespacing;

		private int _leading;

		private Font _font;

		public FontMetrics(Font font)
		{
			this._font = font;
			FontFamily fontFamily = font.FontFamily;
			float size = font.Size;
            int emHeight = fontFamily.GetEmHeight(font.Style);
            int cellAscent = fontFamily.GetCellAscent(font.Style);
            int cellDescent = fontFamily.GetCellDescent(font.Style);
            int lineSpacing = fontFamily.GetLineSpacing(font.Style);
            // Each design-unit value is scaled by size over em height and truncated toward zero.
            // For example, an ascent of 1854 on a 2048 em at size 12 gives 10.86, which becomes
            // 10.
            this._ascent = (int)(cellAscent * (size / emHeight));
            this._descent = (int)(cellDescent * (size / emHeight));
            this._linespacing = (int)(lineSpacing * (size / emHeight));
            // Ascent and descent are already truncated separately. The result can be zero or
            // negative when the cell is no taller than the size.
            this._leading = this._ascent + this._descent - (int)size;
		}

		public SizeF SizeOf(string text)
		{
			using (Bitmap image = new Bitmap(1, 1, PixelFormat.Format32bppArgb))
			using (Graphics graphics = Graphics.FromImage(image))
			{
				return graphics.MeasureString(text, this._font);
			}
		}

		public int LineSpacing
		{
			get
			{
				return this._linespacing;
			}
		}

		public int Ascent
		{
			get
			{
				return this._ascent;
			}
		}

		public int Descent
		{
			get
			{
				return this._descent;
			}
		}

		public int Leading
		{
			get
			{
				return this._leading;
			}
		}
	}
}
