using System;
using System.Runtime.InteropServices;

namespace Core
{
    /// <summary>
    /// Win32 calls for loading OpenGL32.dll, getting a window's device context, setting its pixel
    /// format and presenting the back buffer.
    /// </summary>
    internal static class PixelFormatNative
    {
        /// <summary>
        /// Loads a library into the process and returns its module handle, 0 on failure.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "LoadLibrary")]
        internal static extern int LoadLibrary(string fileName);

        /// <summary>
        /// Returns the device context of the window's client area, 0 on failure.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetDC")]
        internal static extern int GetDC(int windowHandle);

        /// <summary>
        /// Releases a device context obtained with GetDC; returns 1 when released.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "ReleaseDC")]
        internal static extern int ReleaseDC(int windowHandle, int deviceContext);

        /// <summary>
        /// Returns the pixel format of the device context that best matches the descriptor,
        /// 0 when none matches.
        /// </summary>
        [DllImport("gdi32.dll", EntryPoint = "ChoosePixelFormat")]
        internal static extern int ChoosePixelFormat(int deviceContext, PixelFormatDescriptor descriptor);

        /// <summary>
        /// Sets the pixel format of the device context; a window's format can be set only once.
        /// </summary>
        [DllImport("gdi32.dll", EntryPoint = "SetPixelFormat")]
        internal static extern bool SetPixelFormat(int deviceContext, int pixelFormat, PixelFormatDescriptor descriptor);

        /// <summary>
        /// Exchanges the front and back buffers of the device context's window.
        /// </summary>
        [DllImport("gdi32.dll", EntryPoint = "SwapBuffers")]
        internal static extern bool SwapBuffers(int deviceContext);
    }
}
