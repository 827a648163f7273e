using System;
using System.Windows.Forms;
using TeldeVo;

namespace Core
{
    /// <summary>
    /// OpenGL rendering context created on a window.
    /// </summary>
    internal partial class RenderContext : IDisposable
    {
        #region Private implementation
        internal int DeviceContextId;

        internal int RenderContextHandle;

        internal int WindowHandle;

        /// <summary>
        /// Creates the device context and the OpenGL context for the given control.
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="colorBits"></param>
        /// <param name="depthBits"></param>
        /// <param name="stencilBits"></param>
        internal RenderContext(Control owner, byte colorBits, byte depthBits, byte stencilBits)
        {
            // This is set only when this instance loads the library, so extension setup below runs
            // just once, for the first context created.
            bool libraryLoaded = false;

            WindowHandle = owner.Handle.ToInt32();

            // A non-zero handle means an earlier context already loaded OpenGL32.dll, so it is not
            // loaded again.
            if (OpenGlNativeMethods.LibraryHandle == 0)
            {
                OpenGlNativeMethods.LibraryHandle = PixelFormatNative.LoadLibrary("OpenGL32.dll");
                libraryLoaded = true;
            }

            if (ViewerControl.Log != null)
            {
                ViewerControl.Log.WriteLine("1. Retrieved pDC from wPBoxGLcDC.");
            }

            // Step 1 - retrieve the system's DC for the picture box.
            DeviceContextId = PixelFormatNative.GetDC(WindowHandle);

            // The colour, depth and stencil sizes are requests; ChoosePixelFormat returns the
            // closest format the driver supports.
            PixelFormatDescriptor descriptor = new PixelFormatDescriptor();                       // pixel format descriptor

            // Step 2 - specify the pixel format
            descriptor.cColorBits = colorBits;
            descriptor.cDepthBits = depthBits;
            descriptor.cStencilBits = stencilBits;


            Activate(DeviceContextId);

            // Step 3 - we need a pixel format that Windows supports. Use the
            // ChoosePixelFormat method to get the pixel format
            // that we need.
            int pixelFormat = PixelFormatNative.ChoosePixelFormat(DeviceContextId, descriptor);
            // A zero format means no match was found. Construction stops here with
            // RenderContextHandle still 0, and Dispose then only releases the device context.
            if (pixelFormat == 0)
            {
                if (ViewerControl.Log != null)
                {
                    ViewerControl.Log.WriteLine("Selected default Pixel Format.");
                }
                return;
            }

            if (ViewerControl.Log != null)
            {
                ViewerControl.Log.WriteLine("2.1 Retrieved Pixel Format." +
                    " Now setting device context's pixel format.");
            }
            if (ViewerControl.Log != null)
            {
                ViewerControl.Log.WriteLine("2. PixelFormat: " + pixelFormat);
            }

            // Step 4 - having retrieved the pixel format, set the device context's
            // pixel format. Without doing so, we'd have no rendering and no context
            // creation on our device and our program wouldn't run.
            bool pixelFormatSet = PixelFormatNative.SetPixelFormat(DeviceContextId, pixelFormat, descriptor);

            // Step 5 - create the OpenGL context
            RenderContextHandle = WglNative.WglCreateContext(DeviceContextId);
            // Step 5.1: Activate OpenGL

            Activate();

            // Extension pointers are resolved after Activate because wglGetProcAddress needs a
            // current context.
            if (libraryLoaded)
            {
                OpenGlNativeMethods.InitializeExtensions();
            }
        }

        /// <summary>
        /// Makes this OpenGL context current on its own device context. Every GL call that draws
        /// into the window must follow it on the same thread.
        /// </summary>
        internal void Activate()
        {
            Activate(DeviceContextId);
        }

        /// <summary>
        /// Makes this OpenGL context current on the given device context. While no OpenGL context
        /// has been created yet this releases the thread's current context.
        /// </summary>
        /// <param name="deviceContext"></param>
        internal void Activate(int deviceContext)
        {
            WglNative.WglMakeCurrent(deviceContext, RenderContextHandle);
        }

        #endregion

        #region "Accessor Functions"
        /// <summary>
        /// The device context handle.
        /// </summary>
        internal int DeviceContext
        {
            get { return DeviceContextId; }
        }

        /// <summary>
        /// The OpenGL rendering context handle.
        /// </summary>
        internal int GlContext
        {
            get { return RenderContextHandle; }
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Deletes the OpenGL context and releases the device context.
        /// </summary>
        public void Dispose()
        {
            // The OpenGL context is deleted before the device context it was created on is
            // released.
            if (RenderContextHandle != 0)
            {
                int deleted = WglNative.WglDeleteContext(RenderContextHandle);
            }
            if (DeviceContextId != 0)
            {
                int released = PixelFormatNative.ReleaseDC(WindowHandle, DeviceContextId);
            }

            // Zeroing the handles makes a second Dispose call do nothing.
            RenderContextHandle = 0;
            DeviceContextId = 0;
        }

        #endregion
    }
}
