using System;
using System.Runtime.InteropServices;

namespace Core
{
    /// <summary>
    /// The Win32 PIXELFORMATDESCRIPTOR, passed by reference to ChoosePixelFormat and
    /// SetPixelFormat. A new instance asks for a double-buffered RGBA format that draws to a
    /// window with OpenGL; the caller sets the colour, depth and stencil sizes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal class PixelFormatDescriptor
    {
        internal const int PFD_DOUBLEBUFFER = 1;
        internal const int PFD_DRAW_TO_WINDOW = 4;
        internal const int PFD_SUPPORT_OPENGL = 32;
        internal const byte PFD_TYPE_RGBA = 0;
        internal const byte PFD_MAIN_PLANE = 0;

        internal short nSize = (short)Marshal.SizeOf(typeof(PixelFormatDescriptor));
        internal short nVersion = 1;
        internal int dwFlags = PFD_DRAW_TO_WINDOW | PFD_SUPPORT_OPENGL | PFD_DOUBLEBUFFER;
        internal byte iPixelType = PFD_TYPE_RGBA;
        internal byte cColorBits;
        internal byte cRedBits;
        internal byte cRedShift;
        internal byte cGreenBits;
        internal byte cGreenShift;
        internal byte cBlueBits;
        internal byte cBlueShift;
        internal byte cAlphaBits;
        internal byte cAlphaShift;
        internal byte cAccumBits;
        internal byte cAccumRedBits;
        internal byte cAccumGreenBits;
        internal byte cAccumBlueBits;
        internal byte cAccumAlphaBits;
        internal byte cDepthBits;
        internal byte cStencilBits;
        internal byte cAuxBuffers;
        internal byte iLayerType = PFD_MAIN_PLANE;
        internal byte bReserved;
        internal int dwLayerMask;
        internal int dwVisibleMask;
        internal int dwDamageMask;
    }
}
