using System;
using System.Runtime.InteropServices;

namespace Core
{
    /// <summary>
    /// The Win32 GLYPHMETRICSFLOAT, filled for each glyph by wglUseFontOutlines. Sizes are in
    /// the units of the font's em square.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct GlyphMetricsFloat
    {
        /// <summary>Width of the glyph's black box.</summary>
        internal float gmfBlackBoxX;
        /// <summary>Height of the glyph's black box.</summary>
        internal float gmfBlackBoxY;
        /// <summary>X of the black box's upper-left corner.</summary>
        internal float gmfptGlyphOriginX;
        /// <summary>Y of the black box's upper-left corner.</summary>
        internal float gmfptGlyphOriginY;
        /// <summary>Horizontal step from this glyph's origin to the next one's.</summary>
        internal float gmfCellIncX;
        /// <summary>Vertical step from this glyph's origin to the next one's.</summary>
        internal float gmfCellIncY;
    }
}
