/*
 * Gathers WGL extension constants and P/Invoke bindings to OPENGL32.DLL and kernel32. The bindings
 * create, activate, share and delete OpenGL rendering contexts and look up entry points. The class
 * holds no state, and device contexts and rendering contexts pass through as plain int handles.
 * The constants from 8192 up are attribute names and values for the alternating name/value integer
 * lists that the ARB and EXT pixel-format, pbuffer and render-texture functions take. Those
 * functions are reached through WglGetProcAddress while a context is current.
 */
using System;
using System.Runtime.InteropServices;

namespace Core
{
    /// <summary>
    /// WGL (Windows OpenGL) functions and extension constants.
    /// </summary>
    internal class WglNative
    {
        /// <summary>
        /// These are plain numbers, not attribute names. WGL_ARB_buffer_region's value of 1 is not
        /// a buffer bit, even though WGL_FRONT_COLOR_BUFFER_BIT_ARB is also 1.
        /// </summary>
        internal const int WGL_WGLEXT_VERSION = 4;
        internal const int WGL_ARB_buffer_region = 1;

        // WGL_ARB_buffer_region
        internal const int WGL_FRONT_COLOR_BUFFER_BIT_ARB = 1;
        /// <summary>
        /// The buffer-region bits are powers of two combined with |, e.g. back colour plus depth is
        /// 2 | 4 = 6.
        /// </summary>
        internal const int WGL_BACK_COLOR_BUFFER_BIT_ARB = 2;
        internal const int WGL_DEPTH_BUFFER_BIT_ARB = 4;
        internal const int WGL_STENCIL_BUFFER_BIT_ARB = 8;

        // WGL_ARB_multisample
        internal const int WGL_SAMPLE_BUFFERS_ARB = 8257;
        /// <summary>
        /// These go in pairs in an attribute list, e.g. WGL_SAMPLE_BUFFERS_ARB, 1, WGL_SAMPLES_ARB,
        /// 4 asks for four samples per pixel.
        /// </summary>
        internal const int WGL_SAMPLES_ARB = 8258;

        // WGL_ARB_pixel_format
        internal const int WGL_NUMBER_PIXEL_FORMATS_ARB = 8192;
        /// <summary>
        /// Pixel-format attribute names start at 8192. A list alternates names and values and ends
        /// with 0. WGL_NUMBER_PIXEL_FORMATS_ARB is only queried.
        /// </summary>
        internal const int WGL_DRAW_TO_WINDOW_ARB = 8193;
        internal const int WGL_DRAW_TO_BITMAP_ARB = 8194;
        /// <summary>
        /// WGL_ACCELERATION_ARB takes one of the values from 8229 to 8231, and
        /// WGL_FULL_ACCELERATION_ARB asks for hardware acceleration.
        /// </summary>
        internal const int WGL_ACCELERATION_ARB = 8195;
        internal const int WGL_NEED_PALETTE_ARB = 8196;
        internal const int WGL_NEED_SYSTEM_PALETTE_ARB = 8197;
        internal const int WGL_SWAP_LAYER_BUFFERS_ARB = 8198;
        /// <summary>
        /// WGL_SWAP_METHOD_ARB takes WGL_SWAP_EXCHANGE_ARB, WGL_SWAP_COPY_ARB or
        /// WGL_SWAP_UNDEFINED_ARB, 8232 to 8234.
        /// </summary>
        internal const int WGL_SWAP_METHOD_ARB = 8199;
        internal const int WGL_NUMBER_OVERLAYS_ARB = 8200;
        internal const int WGL_NUMBER_UNDERLAYS_ARB = 8201;
        /// <summary>
        /// The ARB list skips 8203. Its transparent colour is given per channel by the five names
        /// from 8247 to 8251.
        /// </summary>
        internal const int WGL_TRANSPARENT_ARB = 8202;
        internal const int WGL_TRANSPARENT_RED_VALUE_ARB = 8247;
        internal const int WGL_TRANSPARENT_GREEN_VALUE_ARB = 8248;
        internal const int WGL_TRANSPARENT_BLUE_VALUE_ARB = 8249;
        internal const int WGL_TRANSPARENT_ALPHA_VALUE_ARB = 8250;
        internal const int WGL_TRANSPARENT_INDEX_VALUE_ARB = 8251;
        /// <summary>
        /// These report whether a layer plane shares the main plane's depth, stencil or
        /// accumulation buffer.
        /// </summary>
        internal const int WGL_SHARE_DEPTH_ARB = 8204;
        internal const int WGL_SHARE_STENCIL_ARB = 8205;
        internal const int WGL_SHARE_ACCUM_ARB = 8206;
        internal const int WGL_SUPPORT_GDI_ARB = 8207;
        internal const int WGL_SUPPORT_OPENGL_ARB = 8208;
        internal const int WGL_DOUBLE_BUFFER_ARB = 8209;
        internal const int WGL_STEREO_ARB = 8210;
        /// <summary>
        /// WGL_PIXEL_TYPE_ARB takes WGL_TYPE_RGBA_ARB (8235) or WGL_TYPE_COLORINDEX_ARB (8236).
        /// </summary>
        internal const int WGL_PIXEL_TYPE_ARB = 8211;
        /// <summary>
        /// Per-channel bit counts and shifts describe the pixel layout; e.g. 8 red bits at a red
        /// shift of 16 place red in bits 16 to 23.
        /// </summary>
        internal const int WGL_COLOR_BITS_ARB = 8212;
        internal const int WGL_RED_BITS_ARB = 8213;
        internal const int WGL_RED_SHIFT_ARB = 8214;
        internal const int WGL_GREEN_BITS_ARB = 8215;
        internal const int WGL_GREEN_SHIFT_ARB = 8216;
        internal const int WGL_BLUE_BITS_ARB = 8217;
        internal const int WGL_BLUE_SHIFT_ARB = 8218;
        internal const int WGL_ALPHA_BITS_ARB = 8219;
        internal const int WGL_ALPHA_SHIFT_ARB = 8220;
        internal const int WGL_ACCUM_BITS_ARB = 8221;
        internal const int WGL_ACCUM_RED_BITS_ARB = 8222;
        internal const int WGL_ACCUM_GREEN_BITS_ARB = 8223;
        internal const int WGL_ACCUM_BLUE_BITS_ARB = 8224;
        internal const int WGL_ACCUM_ALPHA_BITS_ARB = 8225;
        /// <summary>
        /// These are the attribute-list counterparts of the depth and stencil sizes that
        /// RenderContext sets in its pixel format descriptor.
        /// </summary>
        internal const int WGL_DEPTH_BITS_ARB = 8226;
        internal const int WGL_STENCIL_BITS_ARB = 8227;
        internal const int WGL_AUX_BUFFERS_ARB = 8228;
        internal const int WGL_NO_ACCELERATION_ARB = 8229;
        internal const int WGL_GENERIC_ACCELERATION_ARB = 8230;
        internal const int WGL_FULL_ACCELERATION_ARB = 8231;
        internal const int WGL_SWAP_EXCHANGE_ARB = 8232;
        internal const int WGL_SWAP_COPY_ARB = 8233;
        internal const int WGL_SWAP_UNDEFINED_ARB = 8234;
        internal const int WGL_TYPE_RGBA_ARB = 8235;
        internal const int WGL_TYPE_COLORINDEX_ARB = 8236;

        // WGL_ARB_make_current_read
        internal const int WGL_ERROR_INVALID_PIXEL_TYPE_ARB = 8259;
        internal const int WGL_ERROR_INCOMPATIBLE_DEVICE_CONTEXTS_ARB = 8276;

        // WGL_ARB_pbuffer
        internal const int WGL_DRAW_TO_PBUFFER_ARB = 8237;
        internal const int WGL_MAX_PBUFFER_PIXELS_ARB = 8238;
        internal const int WGL_MAX_PBUFFER_WIDTH_ARB = 8239;
        internal const int WGL_MAX_PBUFFER_HEIGHT_ARB = 8240;
        internal const int WGL_PBUFFER_LARGEST_ARB = 8243;
        internal const int WGL_PBUFFER_WIDTH_ARB = 8244;
        internal const int WGL_PBUFFER_HEIGHT_ARB = 8245;
        internal const int WGL_PBUFFER_LOST_ARB = 8246;

        // WGL_ARB_render_texture
        internal const int WGL_BIND_TO_TEXTURE_RGB_ARB = 8304;
        internal const int WGL_BIND_TO_TEXTURE_RGBA_ARB = 8305;
        internal const int WGL_TEXTURE_FORMAT_ARB = 8306;
        internal const int WGL_TEXTURE_TARGET_ARB = 8307;
        internal const int WGL_MIPMAP_TEXTURE_ARB = 8308;
        internal const int WGL_TEXTURE_RGB_ARB = 8309;
        internal const int WGL_TEXTURE_RGBA_ARB = 8310;
        internal const int WGL_NO_TEXTURE_ARB = 8311;
        internal const int WGL_TEXTURE_CUBE_MAP_ARB = 8312;
        internal const int WGL_TEXTURE_1D_ARB = 8313;
        internal const int WGL_TEXTURE_2D_ARB = 8314;
        /// <summary>
        /// The cube faces are consecutive, so face n, counting from 0 for +X up to 5 for -Z, is
        /// 8317 + n; e.g. -Y is 8320.
        /// </summary>
        internal const int WGL_MIPMAP_LEVEL_ARB = 8315;
        internal const int WGL_CUBE_MAP_FACE_ARB = 8316;
        internal const int WGL_TEXTURE_CUBE_MAP_POSITIVE_X_ARB = 8317;
        internal const int WGL_TEXTURE_CUBE_MAP_NEGATIVE_X_ARB = 8318;
        internal const int WGL_TEXTURE_CUBE_MAP_POSITIVE_Y_ARB = 8319;
        internal const int WGL_TEXTURE_CUBE_MAP_NEGATIVE_Y_ARB = 8320;
        internal const int WGL_TEXTURE_CUBE_MAP_POSITIVE_Z_ARB = 8321;
        internal const int WGL_TEXTURE_CUBE_MAP_NEGATIVE_Z_ARB = 8322;
        /// <summary>
        /// These buffer names are for binding a pbuffer as a texture. Auxiliary buffer n is 8327 +
        /// n, e.g. WGL_AUX3_ARB is 8330.
        /// </summary>
        internal const int WGL_FRONT_LEFT_ARB = 8323;
        internal const int WGL_FRONT_RIGHT_ARB = 8324;
        internal const int WGL_BACK_LEFT_ARB = 8325;
        internal const int WGL_BACK_RIGHT_ARB = 8326;
        internal const int WGL_AUX0_ARB = 8327;
        internal const int WGL_AUX1_ARB = 8328;
        internal const int WGL_AUX2_ARB = 8329;
        internal const int WGL_AUX3_ARB = 8330;
        internal const int WGL_AUX4_ARB = 8331;
        internal const int WGL_AUX5_ARB = 8332;
        internal const int WGL_AUX6_ARB = 8333;
        internal const int WGL_AUX7_ARB = 8334;
        internal const int WGL_AUX8_ARB = 8335;
        internal const int WGL_AUX9_ARB = 8336;

        // WGL_EXT_make_current_read
        internal const int WGL_ERROR_INVALID_PIXEL_TYPE_EXT = 8259;

        // WGL_EXT_pixel_format
        internal const int WGL_NUMBER_PIXEL_FORMATS_EXT = 8192;
        internal const int WGL_DRAW_TO_WINDOW_EXT = 8193;
        internal const int WGL_DRAW_TO_BITMAP_EXT = 8194;
        internal const int WGL_ACCELERATION_EXT = 8195;
        internal const int WGL_NEED_PALETTE_EXT = 8196;
        internal const int WGL_NEED_SYSTEM_PALETTE_EXT = 8197;
        internal const int WGL_SWAP_LAYER_BUFFERS_EXT = 8198;
        internal const int WGL_SWAP_METHOD_EXT = 8199;
        internal const int WGL_NUMBER_OVERLAYS_EXT = 8200;
        internal const int WGL_NUMBER_UNDERLAYS_EXT = 8201;
        internal const int WGL_TRANSPARENT_EXT = 8202;
        internal const int WGL_TRANSPARENT_VALUE_EXT = 8203;
        internal const int WGL_SHARE_DEPTH_EXT = 8204;
        internal const int WGL_SHARE_STENCIL_EXT = 8205;
        internal const int WGL_SHARE_ACCUM_EXT = 8206;
        internal const int WGL_SUPPORT_GDI_EXT = 8207;
        internal const int WGL_SUPPORT_OPENGL_EXT = 8208;
        internal const int WGL_DOUBLE_BUFFER_EXT = 8209;
        internal const int WGL_STEREO_EXT = 8210;
        internal const int WGL_PIXEL_TYPE_EXT = 8211;
        internal const int WGL_COLOR_BITS_EXT = 8212;
        internal const int WGL_RED_BITS_EXT = 8213;
        internal const int WGL_RED_SHIFT_EXT = 8214;
        internal const int WGL_GREEN_BITS_EXT = 8215;
        internal const int WGL_GREEN_SHIFT_EXT = 8216;
        internal const int WGL_BLUE_BITS_EXT = 8217;
        internal const int WGL_BLUE_SHIFT_EXT = 8218;
        internal const int WGL_ALPHA_BITS_EXT = 8219;
        internal const int WGL_ALPHA_SHIFT_EXT = 8220;
        internal const int WGL_ACCUM_BITS_EXT = 8221;
        internal const int WGL_ACCUM_RED_BITS_EXT = 8222;
        internal const int WGL_ACCUM_GREEN_BITS_EXT = 8223;
        internal const int WGL_ACCUM_BLUE_BITS_EXT = 8224;
        internal const int WGL_ACCUM_ALPHA_BITS_EXT = 8225;
        internal const int WGL_DEPTH_BITS_EXT = 8226;
        internal const int WGL_STENCIL_BITS_EXT = 8227;
        internal const int WGL_AUX_BUFFERS_EXT = 8228;
        internal const int WGL_NO_ACCELERATION_EXT = 8229;
        internal const int WGL_GENERIC_ACCELERATION_EXT = 8230;
        internal const int WGL_FULL_ACCELERATION_EXT = 8231;
        internal const int WGL_SWAP_EXCHANGE_EXT = 8232;
        internal const int WGL_SWAP_COPY_EXT = 8233;
        internal const int WGL_SWAP_UNDEFINED_EXT = 8234;
        internal const int WGL_TYPE_RGBA_EXT = 8235;
        internal const int WGL_TYPE_COLORINDEX_EXT = 8236;

        // WGL_EXT_pbuffer
        internal const int WGL_DRAW_TO_PBUFFER_EXT = 8237;
        internal const int WGL_MAX_PBUFFER_PIXELS_EXT = 8238;
        internal const int WGL_MAX_PBUFFER_WIDTH_EXT = 8239;
        internal const int WGL_MAX_PBUFFER_HEIGHT_EXT = 8240;
        internal const int WGL_OPTIMAL_PBUFFER_WIDTH_EXT = 8241;
        internal const int WGL_OPTIMAL_PBUFFER_HEIGHT_EXT = 8242;
        internal const int WGL_PBUFFER_LARGEST_EXT = 8243;
        internal const int WGL_PBUFFER_WIDTH_EXT = 8244;
        internal const int WGL_PBUFFER_HEIGHT_EXT = 8245;

        // WGL_EXT_depth_float
        internal const int WGL_DEPTH_FLOAT_EXT = 8256;

        // WGL_3DFX_multisample
        internal const int WGL_SAMPLE_BUFFERS_3DFX = 8288;
        internal const int WGL_SAMPLES_3DFX = 8289;

        // WGL_EXT_multisample
        internal const int WGL_SAMPLE_BUFFERS_EXT = 8257;
        internal const int WGL_SAMPLES_EXT = 8258;

        // WGL_I3D_digital_video_control
        internal const int WGL_DIGITAL_VIDEO_CURSOR_ALPHA_VALUE_I3D = 8273;
        internal const int WGL_DIGITAL_VIDEO_CURSOR_INCLUDED_I3D = 8274;
        internal const int WGL_DIGITAL_VIDEO_GAMMA_CORRECTED_I3D = 8275;

        // WGL_I3D_gamma
        internal const int WGL_GAMMA_TABLE_SIZE_I3D = 8270;
        internal const int WGL_GAMMA_EXCLUDE_DESKTOP_I3D = 8271;

        // WGL_I3D_genlock
        internal const int WGL_GENLOCK_SOURCE_MULTIVIEW_I3D = 8260;
        internal const int WGL_GENLOCK_SOURCE_EXTENAL_SYNC_I3D = 8261;
        internal const int WGL_GENLOCK_SOURCE_EXTENAL_FIELD_I3D = 8262;
        internal const int WGL_GENLOCK_SOURCE_EXTENAL_TTL_I3D = 8263;
        internal const int WGL_GENLOCK_SOURCE_DIGITAL_SYNC_I3D = 8264;
        internal const int WGL_GENLOCK_SOURCE_DIGITAL_FIELD_I3D = 8265;
        internal const int WGL_GENLOCK_SOURCE_EDGE_FALLING_I3D = 8266;
        internal const int WGL_GENLOCK_SOURCE_EDGE_RISING_I3D = 8267;
        internal const int WGL_GENLOCK_SOURCE_EDGE_BOTH_I3D = 8268;

        // WGL_I3D_image_buffer
        internal const int WGL_IMAGE_BUFFER_MIN_ACCESS_I3D = 1;
        internal const int WGL_IMAGE_BUFFER_LOCK_I3D = 2;

        // WGL_NV_render_depth_texture
        internal const int WGL_BIND_TO_TEXTURE_DEPTH_NV = 8355;
        internal const int WGL_BIND_TO_TEXTURE_RECTANGLE_DEPTH_NV = 8356;
        internal const int WGL_DEPTH_TEXTURE_FORMAT_NV = 8357;
        internal const int WGL_TEXTURE_DEPTH_COMPONENT_NV = 8358;
        internal const int WGL_DEPTH_COMPONENT_NV = 8359;

        // WGL_NV_render_texture_rectangle
        internal const int WGL_BIND_TO_TEXTURE_RECTANGLE_RGB_NV = 8352;
        internal const int WGL_BIND_TO_TEXTURE_RECTANGLE_RGBA_NV = 8353;
        /// <summary>
        /// WGL_TEXTURE_RECTANGLE_NV is one more value for WGL_TEXTURE_TARGET_ARB, beside the 1D, 2D
        /// and cube-map targets.
        /// </summary>
        internal const int WGL_TEXTURE_RECTANGLE_NV = 8354;

        // WGL_NV_float_buffer
        internal const int WGL_FLOAT_COMPONENTS_NV = 8368;
        internal const int WGL_TEXTURE_FLOAT_R_NV = 8373;
        internal const int WGL_TEXTURE_FLOAT_RG_NV = 8374;
        internal const int WGL_TEXTURE_FLOAT_RGB_NV = 8375;
        internal const int WGL_TEXTURE_FLOAT_RGBA_NV = 8376;

        //---------------------------
        // Declared functions
        //---------------------------

        // Desc : returns the address of an exported function
        [DllImport("kernel32.dll", EntryPoint = "GetProcAddress")]
        internal static extern IntPtr GetProcAddress(IntPtr p0, string p1); // module handle, function name

        // Desc : creates a new OpenGL rendering context for the device context
        [DllImport("OPENGL32.DLL", EntryPoint = "wglCreateContext")]
        internal static extern int WglCreateContext(int p0); // int CreateContext( HDC

        // Desc : makes the OpenGL context the current rendering context,
        //  or releases the current rendering context
        // Params : p0 - Type param for the device context (ptr) and p1
        //      - Type param for the opengl context (ptr)
        [DllImport("OPENGL32.DLL", EntryPoint = "wglMakeCurrent")]
        internal static extern int WglMakeCurrent(int p0, int p1);

        // Desc : free the OpenGL rendering context
        // Params : p0 - Type param for the opengl context
        [DllImport("OPENGL32.DLL", EntryPoint = "wglDeleteContext")]
        internal static extern int WglDeleteContext(int p0);


        // Desc : returns the current context
        // Params : none
        [DllImport("OPENGL32.DLL", EntryPoint = "wglGetCurrentContext")]
        internal static extern int WglGetCurrentContext();


        // Desc : returns the device context
        // Params : none
        [DllImport("OPENGL32.DLL", EntryPoint = "wglGetCurrentDC")]
        internal static extern int WglGetCurrentDC();

        // Desc : Enable two rendering contexts to share the same object space.
        // Params : p0 - Type param for the first opengl context , p1 - Type param for the
        //          second opengl context
        [DllImport("OPENGL32.DLL", EntryPoint = "wglShareLists")]
        internal static extern int WglShareLists(int p0, int p1);


        // Desc : return a function pointer for an OpenGL extension
        // Params : p0 - the name of the function to get the pointer to (string)
        // Retn : a pointer to the function
        [DllImport("OPENGL32.DLL", EntryPoint = "wglGetProcAddress")]
        internal static extern int WglGetProcAddress(string p0);

        // Desc : Creates a set of bitmap display lists for use in the current OpenGL rendering context.
        // Params : device context, first glyph, number of glyphs, start of the display lists
        [DllImport("OPENGL32.DLL", EntryPoint = "wglUseFontBitmaps")]
        internal static extern bool WglUseFontBitmaps(IntPtr p0, int p1, int p2, int p3);

        /// <summary>Creates a set of outline display lists for use in the current OpenGL rendering context.</summary>
        [DllImport("OPENGL32.DLL", EntryPoint = "wglUseFontOutlines")]
        internal static extern bool WglUseFontOutlines(IntPtr p0,
            [MarshalAs(UnmanagedType.U4)] uint p1,
            [MarshalAs(UnmanagedType.U4)] uint p2,
            [MarshalAs(UnmanagedType.U4)] uint p3,
            [MarshalAs(UnmanagedType.R4)] float p4,
            [MarshalAs(UnmanagedType.R4)] float p5,
            [MarshalAs(UnmanagedType.I4)] int p6,
            [Out] GlyphMetricsFloat[] p7);
    }
}
