/*
 * Exposes the Windows OpenGL 1.1 entry points to managed code as P/Invoke declarations, along with
 * the integer enum values of the core API and several extensions, which callers pass as the int
 * parameters. The buffer-object functions are not exported by that library, so
 * InitializeExtensions looks them up through WglNative.WglGetProcAddress and stores them in static
 * delegate slots; the glGenBuffers, glBindBuffer and glBufferData wrappers call through those
 * slots. Further wrappers turn managed arrays into the addresses the client-array pointer calls
 * need, keeping each array pinned in a static GCHandle until it is replaced. All state is static
 * and shared by every caller in the process. The calls must come in order: a rendering context
 * must be current before InitializeExtensions, the slots must be filled before the buffer wrappers
 * run, and each pointer call must come before the draw call that reads its array.
 */
using System;
using System.Runtime.InteropServices;

namespace Core
{
    /// <summary>
    /// Every member is static, const or extern. The extension slots and pinned-array handles
    /// therefore exist once per process and are shared by every rendering context and thread that
    /// uses the class.
    /// </summary>
    internal class OpenGlNativeMethods
    {
        /// <summary>
        /// The DllImport attributes below repeat the library name as a literal and do not refer to
        /// this constant, so editing the constant does not change which file the externs load.
        /// Windows matches the file name case-insensitively, so the upper-case spelling finds
        /// opengl32.dll.
        /// </summary>
        internal const string OpenGlLibrary = "OPENGL32.DLL";

        /// <summary>
        /// These four values are the availability flags of the C header, each set to 1. They record
        /// which feature the bindings follow and are not enum values to pass to any GL call.
        /// </summary>
        internal const int GL_VERSION_1_1 = 1;
        internal const int GL_EXT_VERTEX_ARRAY = 1;
        internal const int GL_EXT_BGRA = 1;
        internal const int GL_EXT_PALETTED_TEXTURE = 1;
        /// <summary>
        /// Operations for glAccum, starting at 256 (0x100). GL_ACCUM adds the read buffer, scaled
        /// by value, into the accumulation buffer, and GL_RETURN writes it back scaled. GL_ACCUM
        /// shares 256 with GL_DEPTH_BUFFER_BIT. Every parameter here is a plain int, so passing a
        /// constant from the wrong group compiles and only shows up at run time as GL_INVALID_ENUM
        /// or a wrong result.
        /// </summary>
        internal const int GL_ACCUM = 256;
        internal const int GL_LOAD = 257;
        internal const int GL_RETURN = 258;
        internal const int GL_MULT = 259;
        internal const int GL_ADD = 260;
        /// <summary>
        /// Comparison functions for glDepthFunc, glAlphaFunc and glStencilFunc, numbered 512
        /// (0x200) to 519 (0x207) in this order. glDepthFunc(GL_LEQUAL) lets a fragment pass when
        /// its depth equals the stored one, which a second pass over the same geometry needs;
        /// GL_LESS rejects such a fragment.
        /// </summary>
        internal const int GL_NEVER = 512;
        internal const int GL_LESS = 513;
        internal const int GL_EQUAL = 514;
        internal const int GL_LEQUAL = 515;
        internal const int GL_GREATER = 516;
        internal const int GL_NOTEQUAL = 517;
        internal const int GL_GEQUAL = 518;
        internal const int GL_ALWAYS = 519;
        /// <summary>
        /// Mask bits for glPushAttrib, one bit each, from 1 (bit 0) to 524288 (bit 19).
        /// GL_DEPTH_BUFFER_BIT, GL_STENCIL_BUFFER_BIT and GL_COLOR_BUFFER_BIT also form the mask of
        /// glClear; clearing colour and depth passes 16384 | 256 = 16640.
        /// </summary>
        internal const int GL_CURRENT_BIT = 1;
        internal const int GL_POINT_BIT = 2;
        internal const int GL_LINE_BIT = 4;
        internal const int GL_POLYGON_BIT = 8;
        internal const int GL_POLYGON_STIPPLE_BIT = 16;
        internal const int GL_PIXEL_MODE_BIT = 32;
        internal const int GL_LIGHTING_BIT = 64;
        internal const int GL_FOG_BIT = 128;
        internal const int GL_DEPTH_BUFFER_BIT = 256;
        internal const int GL_ACCUM_BUFFER_BIT = 512;
        internal const int GL_STENCIL_BUFFER_BIT = 1024;
        internal const int GL_VIEWPORT_BIT = 2048;
        internal const int GL_TRANSFORM_BIT = 4096;
        internal const int GL_ENABLE_BIT = 8192;
        internal const int GL_COLOR_BUFFER_BIT = 16384;
        internal const int GL_HINT_BIT = 32768;
        internal const int GL_EVAL_BIT = 65536;
        internal const int GL_LIST_BIT = 131072;
        internal const int GL_TEXTURE_BIT = 262144;
        internal const int GL_SCISSOR_BIT = 524288;
        /// <summary>
        /// The twenty bits 2^0 through 2^19 ORed together give 2^20 - 1 = 1048575 (0xFFFFF).
        /// Pushing this mask saves every group above in one glPushAttrib call, and a matching
        /// glPopAttrib restores them on the same context.
        /// </summary>
        internal const int GL_ALL_ATTRIB_BITS = 1048575;
        /// <summary>
        /// Primitive modes 0 to 9 for glBegin, glDrawArrays and glDrawElements. The mode sets how
        /// many vertices each primitive uses: GL_TRIANGLES takes 3 per triangle, GL_TRIANGLE_STRIP
        /// and GL_TRIANGLE_FAN take n + 2 for n triangles, and GL_QUADS takes 4 per quad. Extra
        /// vertices that do not complete a primitive are ignored.
        /// </summary>
        internal const int GL_POINTS = 0;
        internal const int GL_LINES = 1;
        internal const int GL_LINE_LOOP = 2;
        internal const int GL_LINE_STRIP = 3;
        internal const int GL_TRIANGLES = 4;
        internal const int GL_TRIANGLE_STRIP = 5;
        internal const int GL_TRIANGLE_FAN = 6;
        internal const int GL_QUADS = 7;
        internal const int GL_QUAD_STRIP = 8;
        internal const int GL_POLYGON = 9;
        /// <summary>
        /// Blend factors for glBlendFunc. GL_ZERO and GL_ONE reuse 0 and 1, the same numbers as
        /// GL_FALSE, GL_TRUE, GL_POINTS and GL_LINES, so a mistyped constant here still compiles.
        /// The usual transparency setting is glBlendFunc(GL_SRC_ALPHA, GL_ONE_MINUS_SRC_ALPHA),
        /// that is 770 and 771, with GL_BLEND enabled.
        /// </summary>
        internal const int GL_ZERO = 0;
        internal const int GL_ONE = 1;
        internal const int GL_SRC_COLOR = 768;
        internal const int GL_ONE_MINUS_SRC_COLOR = 769;
        internal const int GL_SRC_ALPHA = 770;
        internal const int GL_ONE_MINUS_SRC_ALPHA = 771;
        internal const int GL_DST_ALPHA = 772;
        internal const int GL_ONE_MINUS_DST_ALPHA = 773;
        internal const int GL_DST_COLOR = 774;
        internal const int GL_ONE_MINUS_DST_COLOR = 775;
        internal const int GL_SRC_ALPHA_SATURATE = 776;
        /// <summary>
        /// Boolean values as integers, for calls that take the flag as an int, such as
        /// glLightModeli(GL_LIGHT_MODEL_TWO_SIDE, GL_TRUE).
        /// </summary>
        internal const int GL_TRUE = 1;
        internal const int GL_FALSE = 0;
        /// <summary>
        /// Clip plane names for glClipPlane and glEnable, laid out as 12288 (0x3000) plus the plane
        /// number, so plane i can be computed as GL_CLIP_PLANE0 + i for i from 0 to 5. Every
        /// implementation has at least six planes, and GL_MAX_CLIP_PLANES reports the real count.
        /// </summary>
        internal const int GL_CLIP_PLANE0 = 12288;
        internal const int GL_CLIP_PLANE1 = 12289;
        internal const int GL_CLIP_PLANE2 = 12290;
        internal const int GL_CLIP_PLANE3 = 12291;
        internal const int GL_CLIP_PLANE4 = 12292;
        internal const int GL_CLIP_PLANE5 = 12293;
        /// <summary>
        /// Component types 5120 (0x1400) to 5130 (0x140A) for the type parameter of the pointer,
        /// pixel and draw calls. An int[] of indices for glDrawElements goes with GL_UNSIGNED_INT,
        /// and a float[] vertex array goes with GL_FLOAT. GL_2_BYTES to GL_4_BYTES only have
        /// meaning for glCallLists.
        /// </summary>
        internal const int GL_BYTE = 5120;
        internal const int GL_UNSIGNED_BYTE = 5121;
        internal const int GL_SHORT = 5122;
        internal const int GL_UNSIGNED_SHORT = 5123;
        internal const int GL_INT = 5124;
        internal const int GL_UNSIGNED_INT = 5125;
        internal const int GL_FLOAT = 5126;
        internal const int GL_2_BYTES = 5127;
        internal const int GL_3_BYTES = 5128;
        internal const int GL_4_BYTES = 5129;
        internal const int GL_DOUBLE = 5130;
        /// <summary>
        /// Colour buffers for glDrawBuffer and glReadBuffer; GL_NONE shares 0 with GL_ZERO and
        /// GL_FALSE. A double-buffered window draws into GL_BACK by default, so reading back what
        /// was just rendered, before the swap, needs glReadBuffer(GL_BACK).
        /// </summary>
        internal const int GL_NONE = 0;
        internal const int GL_FRONT_LEFT = 1024;
        internal const int GL_FRONT_RIGHT = 1025;
        internal const int GL_BACK_LEFT = 1026;
        internal const int GL_BACK_RIGHT = 1027;
        internal const int GL_FRONT = 1028;
        internal const int GL_BACK = 1029;
        internal const int GL_LEFT = 1030;
        internal const int GL_RIGHT = 1031;
        internal const int GL_FRONT_AND_BACK = 1032;
        internal const int GL_AUX0 = 1033;
        internal const int GL_AUX1 = 1034;
        internal const int GL_AUX2 = 1035;
        internal const int GL_AUX3 = 1036;
        /// <summary>
        /// Codes returned by glGetError. The driver keeps one flag per error kind, and each
        /// glGetError call returns and clears one of them. To collect every pending error, call it
        /// in a loop until it returns GL_NO_ERROR (0).
        /// </summary>
        internal const int GL_NO_ERROR = 0;
        internal const int GL_INVALID_ENUM = 1280;
        internal const int GL_INVALID_VALUE = 1281;
        internal const int GL_INVALID_OPERATION = 1282;
        internal const int GL_STACK_OVERFLOW = 1283;
        internal const int GL_STACK_UNDERFLOW = 1284;
        internal const int GL_OUT_OF_MEMORY = 1285;
        /// <summary>
        /// Vertex formats for glFeedbackBuffer (GL_2D up to GL_4D_COLOR_TEXTURE), followed by the
        /// token values that mark each record in the feedback buffer. The tokens arrive as floats
        /// among the other values, so a reader converts each one to int before comparing. For
        /// example, 1795.0 matches GL_POLYGON_TOKEN, and the vertex count of that polygon follows
        /// it.
        /// </summary>
        internal const int GL_2D = 1536;
        internal const int GL_3D = 1537;
        internal const int GL_3D_COLOR = 1538;
        internal const int GL_3D_COLOR_TEXTURE = 1539;
        internal const int GL_4D_COLOR_TEXTURE = 1540;
        internal const int GL_PASS_THROUGH_TOKEN = 1792;
        internal const int GL_POINT_TOKEN = 1793;
        internal const int GL_LINE_TOKEN = 1794;
        internal const int GL_POLYGON_TOKEN = 1795;
        internal const int GL_BITMAP_TOKEN = 1796;
        internal const int GL_DRAW_PIXEL_TOKEN = 1797;
        internal const int GL_COPY_PIXEL_TOKEN = 1798;
        internal const int GL_LINE_RESET_TOKEN = 1799;
        /// <summary>
        /// Fog modes for glFogi(GL_FOG_MODE, ...). GL_LINEAR, declared further down as 9729, is the
        /// third mode; it uses GL_FOG_START and GL_FOG_END instead of GL_FOG_DENSITY.
        /// </summary>
        internal const int GL_EXP = 2048;
        internal const int GL_EXP2 = 2049;
        /// <summary>
        /// Winding order for glFrontFace. With the default GL_CCW, a triangle whose vertices appear
        /// counter-clockwise on screen is front-facing. This decides what GL_CULL_FACE removes and
        /// which side two-sided lighting treats as the back.
        /// </summary>
        internal const int GL_CW = 2304;
        internal const int GL_CCW = 2305;
        /// <summary>
        /// Query names for glGetMapdv, glGetMapfv and glGetMapiv. GL_COEFF returns the control
        /// points, GL_ORDER the order (two values for a MAP2 target), and GL_DOMAIN returns u1, u2
        /// plus v1, v2 for MAP2 targets. The result array must be sized for the target.
        /// </summary>
        internal const int GL_COEFF = 2560;
        internal const int GL_ORDER = 2561;
        internal const int GL_DOMAIN = 2562;
        /// <summary>
        /// From here to GL_SELECTION_BUFFER_SIZE the values are state names, read with
        /// glGetBooleanv, glGetIntegerv, glGetFloatv or glGetDoublev; many are also capabilities
        /// for glEnable and glIsEnabled. Each query writes as many elements as the state has
        /// (GL_CURRENT_COLOR four, GL_CURRENT_NORMAL three), and nothing checks the marshaled array
        /// against that number, so the array must be large enough.
        /// </summary>
        internal const int GL_CURRENT_COLOR = 2816;
        internal const int GL_CURRENT_INDEX = 2817;
        internal const int GL_CURRENT_NORMAL = 2818;
        internal const int GL_CURRENT_TEXTURE_COORDS = 2819;
        internal const int GL_CURRENT_RASTER_COLOR = 2820;
        internal const int GL_CURRENT_RASTER_INDEX = 2821;
        internal const int GL_CURRENT_RASTER_TEXTURE_COORDS = 2822;
        internal const int GL_CURRENT_RASTER_POSITION = 2823;
        internal const int GL_CURRENT_RASTER_POSITION_VALID = 2824;
        internal const int GL_CURRENT_RASTER_DISTANCE = 2825;
        /// <summary>
        /// Point and line state. GL_POINT_SIZE_RANGE and GL_LINE_WIDTH_RANGE each return two
        /// elements, a minimum and a maximum. GL_LINE_STIPPLE is also the capability that makes
        /// glLineStipple take effect.
        /// </summary>
        internal const int GL_POINT_SMOOTH = 2832;
        internal const int GL_POINT_SIZE = 2833;
        internal const int GL_POINT_SIZE_RANGE = 2834;
        internal const int GL_POINT_SIZE_GRANULARITY = 2835;
        internal const int GL_LINE_SMOOTH = 2848;
        internal const int GL_LINE_WIDTH = 2849;
        internal const int GL_LINE_WIDTH_RANGE = 2850;
        internal const int GL_LINE_WIDTH_GRANULARITY = 2851;
        internal const int GL_LINE_STIPPLE = 2852;
        internal const int GL_LINE_STIPPLE_PATTERN = 2853;
        internal const int GL_LINE_STIPPLE_REPEAT = 2854;
        internal const int GL_LIST_MODE = 2864;
        internal const int GL_MAX_LIST_NESTING = 2865;
        internal const int GL_LIST_BASE = 2866;
        internal const int GL_LIST_INDEX = 2867;
        /// <summary>
        /// Polygon state. GL_POLYGON_MODE returns two values, front then back. GL_CULL_FACE enables
        /// culling, while GL_CULL_FACE_MODE and GL_FRONT_FACE report the settings of glCullFace and
        /// glFrontFace.
        /// </summary>
        internal const int GL_POLYGON_MODE = 2880;
        internal const int GL_POLYGON_SMOOTH = 2881;
        internal const int GL_POLYGON_STIPPLE = 2882;
        internal const int GL_EDGE_FLAG = 2883;
        internal const int GL_CULL_FACE = 2884;
        internal const int GL_CULL_FACE_MODE = 2885;
        internal const int GL_FRONT_FACE = 2886;
        /// <summary>
        /// Lighting state. GL_LIGHTING and GL_COLOR_MATERIAL are capabilities. With
        /// GL_COLOR_MATERIAL enabled, the glColor calls update the material parameter chosen by
        /// glColorMaterial; without it, the material stays fixed while lighting is on.
        /// </summary>
        internal const int GL_LIGHTING = 2896;
        internal const int GL_LIGHT_MODEL_LOCAL_VIEWER = 2897;
        internal const int GL_LIGHT_MODEL_TWO_SIDE = 2898;
        internal const int GL_LIGHT_MODEL_AMBIENT = 2899;
        internal const int GL_SHADE_MODEL = 2900;
        internal const int GL_COLOR_MATERIAL_FACE = 2901;
        internal const int GL_COLOR_MATERIAL_PARAMETER = 2902;
        internal const int GL_COLOR_MATERIAL = 2903;
        /// <summary>
        /// Fog parameters for glFogf, glFogi, glFogfv and glFogiv, and also state names.
        /// GL_FOG_COLOR takes four floats through glFogfv; GL_FOG is the capability.
        /// </summary>
        internal const int GL_FOG = 2912;
        internal const int GL_FOG_INDEX = 2913;
        internal const int GL_FOG_DENSITY = 2914;
        internal const int GL_FOG_START = 2915;
        internal const int GL_FOG_END = 2916;
        internal const int GL_FOG_MODE = 2917;
        internal const int GL_FOG_COLOR = 2918;
        /// <summary>
        /// Depth state. GL_DEPTH_RANGE returns two values. GL_DEPTH_WRITEMASK reflects glDepthMask:
        /// with it off, the depth test still rejects fragments but no new depths are stored.
        /// </summary>
        internal const int GL_DEPTH_RANGE = 2928;
        internal const int GL_DEPTH_TEST = 2929;
        internal const int GL_DEPTH_WRITEMASK = 2930;
        internal const int GL_DEPTH_CLEAR_VALUE = 2931;
        internal const int GL_DEPTH_FUNC = 2932;
        internal const int GL_ACCUM_CLEAR_VALUE = 2944;
        /// <summary>
        /// Stencil state set by glStencilFunc, glStencilOp and glStencilMask. GL_STENCIL_TEST must
        /// be enabled for the stencil function to reject fragments, and the window needs a stencil
        /// buffer (GL_STENCIL_BITS above zero) for it to have any effect.
        /// </summary>
        internal const int GL_STENCIL_TEST = 2960;
        internal const int GL_STENCIL_CLEAR_VALUE = 2961;
        internal const int GL_STENCIL_FUNC = 2962;
        internal const int GL_STENCIL_VALUE_MASK = 2963;
        internal const int GL_STENCIL_FAIL = 2964;
        internal const int GL_STENCIL_PASS_DEPTH_FAIL = 2965;
        internal const int GL_STENCIL_PASS_DEPTH_PASS = 2966;
        internal const int GL_STENCIL_REF = 2967;
        internal const int GL_STENCIL_WRITEMASK = 2968;
        /// <summary>
        /// Matrix state. GL_MODELVIEW_MATRIX, GL_PROJECTION_MATRIX and GL_TEXTURE_MATRIX return
        /// sixteen values in column-major order, so glGetDoublev needs a double[16], and the
        /// translation sits in elements 12, 13 and 14. GL_NORMALIZE rescales normals after
        /// transformation, which matters once glScale has been applied.
        /// </summary>
        internal const int GL_MATRIX_MODE = 2976;
        internal const int GL_NORMALIZE = 2977;
        internal const int GL_VIEWPORT = 2978;
        internal const int GL_MODELVIEW_STACK_DEPTH = 2979;
        internal const int GL_PROJECTION_STACK_DEPTH = 2980;
        internal const int GL_TEXTURE_STACK_DEPTH = 2981;
        internal const int GL_MODELVIEW_MATRIX = 2982;
        internal const int GL_PROJECTION_MATRIX = 2983;
        internal const int GL_TEXTURE_MATRIX = 2984;
        /// <summary>
        /// Depths of the server and client attribute stacks. Each glPushAttrib or
        /// glPushClientAttrib raises its stack by one, and pushing past GL_MAX_ATTRIB_STACK_DEPTH
        /// or GL_MAX_CLIENT_ATTRIB_STACK_DEPTH raises GL_STACK_OVERFLOW.
        /// </summary>
        internal const int GL_ATTRIB_STACK_DEPTH = 2992;
        internal const int GL_CLIENT_ATTRIB_STACK_DEPTH = 2993;
        /// <summary>
        /// Alpha test, dithering and blending state. GL_ALPHA_TEST and GL_BLEND are capabilities;
        /// GL_BLEND_SRC and GL_BLEND_DST read back the factors last given to glBlendFunc.
        /// </summary>
        internal const int GL_ALPHA_TEST = 3008;
        internal const int GL_ALPHA_TEST_FUNC = 3009;
        internal const int GL_ALPHA_TEST_REF = 3010;
        internal const int GL_DITHER = 3024;
        internal const int GL_BLEND_DST = 3040;
        internal const int GL_BLEND_SRC = 3041;
        internal const int GL_BLEND = 3042;
        internal const int GL_LOGIC_OP_MODE = 3056;
        /// <summary>
        /// GL_INDEX_LOGIC_OP has the same value, 3057, as GL_LOGIC_OP declared further down, so
        /// either name enables the colour-index logic operation. GL_COLOR_LOGIC_OP enables
        /// glLogicOp for RGBA drawing.
        /// </summary>
        internal const int GL_INDEX_LOGIC_OP = 3057;
        internal const int GL_COLOR_LOGIC_OP = 3058;
        /// <summary>
        /// Buffer selection and scissor state. GL_SCISSOR_BOX returns four ints: x, y, width and
        /// height. GL_SCISSOR_TEST must be enabled before glScissor limits drawing or glClear.
        /// </summary>
        internal const int GL_AUX_BUFFERS = 3072;
        internal const int GL_DRAW_BUFFER = 3073;
        internal const int GL_READ_BUFFER = 3074;
        internal const int GL_SCISSOR_BOX = 3088;
        internal const int GL_SCISSOR_TEST = 3089;
        /// <summary>
        /// Clear values and write masks. GL_COLOR_CLEAR_VALUE returns four components and
        /// GL_COLOR_WRITEMASK four booleans. glClear honours the write masks, so a masked-out
        /// channel is not cleared either.
        /// </summary>
        internal const int GL_INDEX_CLEAR_VALUE = 3104;
        internal const int GL_INDEX_WRITEMASK = 3105;
        internal const int GL_COLOR_CLEAR_VALUE = 3106;
        internal const int GL_COLOR_WRITEMASK = 3107;
        /// <summary>
        /// Framebuffer properties. GL_DOUBLEBUFFER returns whether the pixel format has a back
        /// buffer, which decides whether GL_BACK can be drawn to.
        /// </summary>
        internal const int GL_INDEX_MODE = 3120;
        internal const int GL_RGBA_MODE = 3121;
        internal const int GL_DOUBLEBUFFER = 3122;
        internal const int GL_STEREO = 3123;
        /// <summary>
        /// Hint targets for glHint, each paired with GL_DONT_CARE, GL_FASTEST or GL_NICEST; a
        /// driver may ignore any hint.
        /// </summary>
        internal const int GL_RENDER_MODE = 3136;
        internal const int GL_PERSPECTIVE_CORRECTION_HINT = 3152;
        internal const int GL_POINT_SMOOTH_HINT = 3153;
        internal const int GL_LINE_SMOOTH_HINT = 3154;
        internal const int GL_POLYGON_SMOOTH_HINT = 3155;
        internal const int GL_FOG_HINT = 3156;
        /// <summary>
        /// Capabilities that switch on automatic texture coordinate generation, one per coordinate.
        /// glTexGeni sets the mode, but a coordinate keeps its glTexCoord value until its
        /// GL_TEXTURE_GEN_ capability is enabled.
        /// </summary>
        internal const int GL_TEXTURE_GEN_S = 3168;
        internal const int GL_TEXTURE_GEN_T = 3169;
        internal const int GL_TEXTURE_GEN_R = 3170;
        internal const int GL_TEXTURE_GEN_Q = 3171;
        /// <summary>
        /// Pixel map tables for glPixelMapfv, glPixelMapuiv and glPixelMapusv. Each size query
        /// below is the table name plus 64: 3184 + 64 = 3248 for GL_PIXEL_MAP_I_TO_I_SIZE, up to
        /// 3193 + 64 = 3257. Tables indexed by a colour or stencil index (the I_ and S_ maps) need
        /// a power-of-two size.
        /// </summary>
        internal const int GL_PIXEL_MAP_I_TO_I = 3184;
        internal const int GL_PIXEL_MAP_S_TO_S = 3185;
        internal const int GL_PIXEL_MAP_I_TO_R = 3186;
        internal const int GL_PIXEL_MAP_I_TO_G = 3187;
        internal const int GL_PIXEL_MAP_I_TO_B = 3188;
        internal const int GL_PIXEL_MAP_I_TO_A = 3189;
        internal const int GL_PIXEL_MAP_R_TO_R = 3190;
        internal const int GL_PIXEL_MAP_G_TO_G = 3191;
        internal const int GL_PIXEL_MAP_B_TO_B = 3192;
        internal const int GL_PIXEL_MAP_A_TO_A = 3193;
        internal const int GL_PIXEL_MAP_I_TO_I_SIZE = 3248;
        internal const int GL_PIXEL_MAP_S_TO_S_SIZE = 3249;
        internal const int GL_PIXEL_MAP_I_TO_R_SIZE = 3250;
        internal const int GL_PIXEL_MAP_I_TO_G_SIZE = 3251;
        internal const int GL_PIXEL_MAP_I_TO_B_SIZE = 3252;
        internal const int GL_PIXEL_MAP_I_TO_A_SIZE = 3253;
        internal const int GL_PIXEL_MAP_R_TO_R_SIZE = 3254;
        internal const int GL_PIXEL_MAP_G_TO_G_SIZE = 3255;
        internal const int GL_PIXEL_MAP_B_TO_B_SIZE = 3256;
        internal const int GL_PIXEL_MAP_A_TO_A_SIZE = 3257;
        /// <summary>
        /// Pixel store parameters for glPixelStorei. With the default GL_UNPACK_ALIGNMENT of 4, an
        /// RGB byte image 3 pixels wide has 9 bytes of data per row, but GL starts each row 12
        /// bytes after the previous one. A tightly packed byte[] therefore needs
        /// glPixelStorei(GL_UNPACK_ALIGNMENT, 1) before glTexImage2D or glDrawPixels.
        /// GL_PACK_ALIGNMENT plays the same role for glReadPixels.
        /// </summary>
        internal const int GL_UNPACK_SWAP_BYTES = 3312;
        internal const int GL_UNPACK_LSB_FIRST = 3313;
        internal const int GL_UNPACK_ROW_LENGTH = 3314;
        internal const int GL_UNPACK_SKIP_ROWS = 3315;
        internal const int GL_UNPACK_SKIP_PIXELS = 3316;
        internal const int GL_UNPACK_ALIGNMENT = 3317;
        internal const int GL_PACK_SWAP_BYTES = 3328;
        internal const int GL_PACK_LSB_FIRST = 3329;
        internal const int GL_PACK_ROW_LENGTH = 3330;
        internal const int GL_PACK_SKIP_ROWS = 3331;
        internal const int GL_PACK_SKIP_PIXELS = 3332;
        internal const int GL_PACK_ALIGNMENT = 3333;
        /// <summary>
        /// Pixel transfer parameters for glPixelTransferf and glPixelTransferi. They apply to
        /// pixels moving through glDrawPixels, glReadPixels, glCopyPixels and the texture image
        /// calls: each component is multiplied by its scale, then its bias is added; the defaults
        /// are 1 and 0.
        /// </summary>
        internal const int GL_MAP_COLOR = 3344;
        internal const int GL_MAP_STENCIL = 3345;
        internal const int GL_INDEX_SHIFT = 3346;
        internal const int GL_INDEX_OFFSET = 3347;
        internal const int GL_RED_SCALE = 3348;
        internal const int GL_RED_BIAS = 3349;
        internal const int GL_ZOOM_X = 3350;
        internal const int GL_ZOOM_Y = 3351;
        internal const int GL_GREEN_SCALE = 3352;
        internal const int GL_GREEN_BIAS = 3353;
        internal const int GL_BLUE_SCALE = 3354;
        internal const int GL_BLUE_BIAS = 3355;
        internal const int GL_ALPHA_SCALE = 3356;
        internal const int GL_ALPHA_BIAS = 3357;
        internal const int GL_DEPTH_SCALE = 3358;
        internal const int GL_DEPTH_BIAS = 3359;
        /// <summary>
        /// Implementation limits, read with glGetIntegerv. GL_MAX_VIEWPORT_DIMS writes two ints,
        /// width then height. GL_MAX_TEXTURE_SIZE bounds the width and height that glTexImage2D
        /// accepts; a proxy target tells whether a particular format and size fit.
        /// </summary>
        internal const int GL_MAX_EVAL_ORDER = 3376;
        internal const int GL_MAX_LIGHTS = 3377;
        internal const int GL_MAX_CLIP_PLANES = 3378;
        internal const int GL_MAX_TEXTURE_SIZE = 3379;
        internal const int GL_MAX_PIXEL_MAP_TABLE = 3380;
        internal const int GL_MAX_ATTRIB_STACK_DEPTH = 3381;
        internal const int GL_MAX_MODELVIEW_STACK_DEPTH = 3382;
        internal const int GL_MAX_NAME_STACK_DEPTH = 3383;
        internal const int GL_MAX_PROJECTION_STACK_DEPTH = 3384;
        internal const int GL_MAX_TEXTURE_STACK_DEPTH = 3385;
        internal const int GL_MAX_VIEWPORT_DIMS = 3386;
        internal const int GL_MAX_CLIENT_ATTRIB_STACK_DEPTH = 3387;
        /// <summary>
        /// Bit depths of the current framebuffer. A value of zero means the buffer does not exist,
        /// for example GL_STENCIL_BITS of 0 on a pixel format chosen without a stencil buffer.
        /// </summary>
        internal const int GL_SUBPIXEL_BITS = 3408;
        internal const int GL_INDEX_BITS = 3409;
        internal const int GL_RED_BITS = 3410;
        internal const int GL_GREEN_BITS = 3411;
        internal const int GL_BLUE_BITS = 3412;
        internal const int GL_ALPHA_BITS = 3413;
        internal const int GL_DEPTH_BITS = 3414;
        internal const int GL_STENCIL_BITS = 3415;
        internal const int GL_ACCUM_RED_BITS = 3416;
        internal const int GL_ACCUM_GREEN_BITS = 3417;
        internal const int GL_ACCUM_BLUE_BITS = 3418;
        internal const int GL_ACCUM_ALPHA_BITS = 3419;
        /// <summary>
        /// Name stack depth for selection, and the capability GL_AUTO_NORMAL, which derives normals
        /// for surfaces evaluated from GL_MAP2_VERTEX_3 and GL_MAP2_VERTEX_4.
        /// </summary>
        internal const int GL_NAME_STACK_DEPTH = 3440;
        internal const int GL_AUTO_NORMAL = 3456;
        /// <summary>
        /// Evaluator targets for glMap1f, glMap1d, glMap2f and glMap2d; each is also a capability
        /// that must be enabled. A cubic Bezier curve with GL_MAP1_VERTEX_3 has four control points
        /// of three floats each: stride 3, order 4, and a float[12] of points.
        /// </summary>
        internal const int GL_MAP1_COLOR_4 = 3472;
        internal const int GL_MAP1_INDEX = 3473;
        internal const int GL_MAP1_NORMAL = 3474;
        internal const int GL_MAP1_TEXTURE_COORD_1 = 3475;
        internal const int GL_MAP1_TEXTURE_COORD_2 = 3476;
        internal const int GL_MAP1_TEXTURE_COORD_3 = 3477;
        internal const int GL_MAP1_TEXTURE_COORD_4 = 3478;
        internal const int GL_MAP1_VERTEX_3 = 3479;
        internal const int GL_MAP1_VERTEX_4 = 3480;
        internal const int GL_MAP2_COLOR_4 = 3504;
        internal const int GL_MAP2_INDEX = 3505;
        internal const int GL_MAP2_NORMAL = 3506;
        internal const int GL_MAP2_TEXTURE_COORD_1 = 3507;
        internal const int GL_MAP2_TEXTURE_COORD_2 = 3508;
        internal const int GL_MAP2_TEXTURE_COORD_3 = 3509;
        internal const int GL_MAP2_TEXTURE_COORD_4 = 3510;
        internal const int GL_MAP2_VERTEX_3 = 3511;
        internal const int GL_MAP2_VERTEX_4 = 3512;
        /// <summary>
        /// Grid state set by glMapGrid1 and glMapGrid2. The DOMAIN queries return the start and end
        /// values; the SEGMENTS queries return the step counts.
        /// </summary>
        internal const int GL_MAP1_GRID_DOMAIN = 3536;
        internal const int GL_MAP1_GRID_SEGMENTS = 3537;
        internal const int GL_MAP2_GRID_DOMAIN = 3538;
        internal const int GL_MAP2_GRID_SEGMENTS = 3539;
        /// <summary>
        /// Texture targets and feedback and selection buffer queries. GL_TEXTURE_2D is the target
        /// of glBindTexture and glTexImage2D, and also the capability that turns on texturing for
        /// fixed-function drawing.
        /// </summary>
        internal const int GL_TEXTURE_1D = 3552;
        internal const int GL_TEXTURE_2D = 3553;
        internal const int GL_FEEDBACK_BUFFER_POINTER = 3568;
        internal const int GL_FEEDBACK_BUFFER_SIZE = 3569;
        internal const int GL_FEEDBACK_BUFFER_TYPE = 3570;
        internal const int GL_SELECTION_BUFFER_POINTER = 3571;
        internal const int GL_SELECTION_BUFFER_SIZE = 3572;
        /// <summary>
        /// Level parameters for glGetTexLevelParameteriv. GL_TEXTURE_WIDTH shares 4096 with
        /// GL_TRANSFORM_BIT. GL_TEXTURE_INTERNAL_FORMAT shares 4099 with GL_TEXTURE_COMPONENTS
        /// further down, the older name of the same query.
        /// </summary>
        internal const int GL_TEXTURE_WIDTH = 4096;
        internal const int GL_TEXTURE_HEIGHT = 4097;
        internal const int GL_TEXTURE_INTERNAL_FORMAT = 4099;
        internal const int GL_TEXTURE_BORDER_COLOR = 4100;
        internal const int GL_TEXTURE_BORDER = 4101;
        /// <summary>
        /// Modes paired with the hint targets in glHint.
        /// </summary>
        internal const int GL_DONT_CARE = 4352;
        internal const int GL_FASTEST = 4353;
        internal const int GL_NICEST = 4354;
        /// <summary>
        /// Light names 16384 (0x4000) to 16391, so light i can be computed as GL_LIGHT0 + i;
        /// GL_LIGHT0 shares 16384 with GL_COLOR_BUFFER_BIT. Each light is a capability that must be
        /// enabled in addition to GL_LIGHTING.
        /// </summary>
        internal const int GL_LIGHT0 = 16384;
        internal const int GL_LIGHT1 = 16385;
        internal const int GL_LIGHT2 = 16386;
        internal const int GL_LIGHT3 = 16387;
        internal const int GL_LIGHT4 = 16388;
        internal const int GL_LIGHT5 = 16389;
        internal const int GL_LIGHT6 = 16390;
        internal const int GL_LIGHT7 = 16391;
        /// <summary>
        /// Light parameters for glLightf and glLightfv. GL_POSITION takes four floats and is
        /// transformed by the modelview matrix current at the time of the call; w = 0 makes the
        /// light directional, w = 1 places it at a point. GL_SPOT_CUTOFF is in degrees, from 0 to
        /// 90 or the special value 180.
        /// </summary>
        internal const int GL_AMBIENT = 4608;
        internal const int GL_DIFFUSE = 4609;
        internal const int GL_SPECULAR = 4610;
        internal const int GL_POSITION = 4611;
        internal const int GL_SPOT_DIRECTION = 4612;
        internal const int GL_SPOT_EXPONENT = 4613;
        internal const int GL_SPOT_CUTOFF = 4614;
        internal const int GL_CONSTANT_ATTENUATION = 4615;
        internal const int GL_LINEAR_ATTENUATION = 4616;
        internal const int GL_QUADRATIC_ATTENUATION = 4617;
        /// <summary>
        /// Modes for glNewList. GL_COMPILE only records the commands; GL_COMPILE_AND_EXECUTE also
        /// runs them while recording.
        /// </summary>
        internal const int GL_COMPILE = 4864;
        internal const int GL_COMPILE_AND_EXECUTE = 4865;
        /// <summary>
        /// Logic operations for glLogicOp, 5376 (0x1500) to 5391 (0x150F), applied while
        /// GL_COLOR_LOGIC_OP is enabled. Drawing the same shape twice with GL_XOR restores the
        /// original pixels.
        /// </summary>
        internal const int GL_CLEAR = 5376;
        internal const int GL_AND = 5377;
        internal const int GL_AND_REVERSE = 5378;
        internal const int GL_COPY = 5379;
        internal const int GL_AND_INVERTED = 5380;
        internal const int GL_NOOP = 5381;
        internal const int GL_XOR = 5382;
        internal const int GL_OR = 5383;
        internal const int GL_NOR = 5384;
        internal const int GL_EQUIV = 5385;
        internal const int GL_INVERT = 5386;
        internal const int GL_OR_REVERSE = 5387;
        internal const int GL_COPY_INVERTED = 5388;
        internal const int GL_OR_INVERTED = 5389;
        internal const int GL_NAND = 5390;
        internal const int GL_SET = 5391;
        /// <summary>
        /// Material parameters for glMaterialf and glMaterialfv. GL_SHININESS takes one value from
        /// 0 to 128. GL_AMBIENT_AND_DIFFUSE sets both colours from one four-float array.
        /// </summary>
        internal const int GL_EMISSION = 5632;
        internal const int GL_SHININESS = 5633;
        internal const int GL_AMBIENT_AND_DIFFUSE = 5634;
        internal const int GL_COLOR_INDEXES = 5635;
        /// <summary>
        /// Matrix modes for glMatrixMode. The matrix and stack calls act on whichever mode was
        /// selected last, and that choice persists until the next glMatrixMode.
        /// </summary>
        internal const int GL_MODELVIEW = 5888;
        internal const int GL_PROJECTION = 5889;
        internal const int GL_TEXTURE = 5890;
        /// <summary>
        /// Copy types for glCopyPixels, choosing whether colour, depth or stencil values are
        /// copied.
        /// </summary>
        internal const int GL_COLOR = 6144;
        internal const int GL_DEPTH = 6145;
        internal const int GL_STENCIL = 6146;
        /// <summary>
        /// Pixel formats for glDrawPixels, glReadPixels and the texture image calls. The format
        /// fixes the components per pixel, for example 3 for GL_RGB and 4 for GL_RGBA. Multiplied
        /// by the byte size of the type, this gives the bytes per pixel.
        /// </summary>
        internal const int GL_COLOR_INDEX = 6400;
        internal const int GL_STENCIL_INDEX = 6401;
        internal const int GL_DEPTH_COMPONENT = 6402;
        internal const int GL_RED = 6403;
        internal const int GL_GREEN = 6404;
        internal const int GL_BLUE = 6405;
        internal const int GL_ALPHA = 6406;
        internal const int GL_RGB = 6407;
        internal const int GL_RGBA = 6408;
        internal const int GL_LUMINANCE = 6409;
        internal const int GL_LUMINANCE_ALPHA = 6410;
        /// <summary>
        /// Type value for images with one bit per pixel, valid with the GL_COLOR_INDEX or
        /// GL_STENCIL_INDEX formats.
        /// </summary>
        internal const int GL_BITMAP = 6656;
        /// <summary>
        /// Polygon rasterisation modes for glPolygonMode, also used as mesh modes for glEvalMesh.
        /// GL_LINE draws wireframe; GL_FILL is the default.
        /// </summary>
        internal const int GL_POINT = 6912;
        internal const int GL_LINE = 6913;
        internal const int GL_FILL = 6914;
        /// <summary>
        /// Render modes for glRenderMode. Switching back to GL_RENDER returns the number of hit
        /// records (GL_SELECT) or values (GL_FEEDBACK) written. It returns a negative number when
        /// the buffer was too small.
        /// </summary>
        internal const int GL_RENDER = 7168;
        internal const int GL_FEEDBACK = 7169;
        internal const int GL_SELECT = 7170;
        /// <summary>
        /// Shading models for glShadeModel. GL_FLAT uses the colour of one vertex for the whole
        /// primitive; GL_SMOOTH interpolates across it.
        /// </summary>
        internal const int GL_FLAT = 7424;
        internal const int GL_SMOOTH = 7425;
        /// <summary>
        /// Stencil operations for glStencilOp. GL_INCR and GL_DECR clamp at the ends of the stencil
        /// range, unlike GL_INCR_WRAP and GL_DECR_WRAP further down.
        /// </summary>
        internal const int GL_KEEP = 7680;
        internal const int GL_REPLACE = 7681;
        internal const int GL_INCR = 7682;
        internal const int GL_DECR = 7683;
        /// <summary>
        /// Names of the implementation strings: vendor, renderer, version, and the space-separated
        /// list of extensions.
        /// </summary>
        internal const int GL_VENDOR = 7936;
        internal const int GL_RENDERER = 7937;
        internal const int GL_VERSION = 7938;
        internal const int GL_EXTENSIONS = 7939;
        /// <summary>
        /// Texture coordinate names for glTexGeni, glTexGenfv and their queries.
        /// </summary>
        internal const int GL_S = 8192;
        internal const int GL_T = 8193;
        internal const int GL_R = 8194;
        internal const int GL_Q = 8195;
        /// <summary>
        /// Texture environment modes and parameters for glTexEnvi(GL_TEXTURE_ENV,
        /// GL_TEXTURE_ENV_MODE, ...). GL_MODULATE multiplies the texel by the lit fragment colour.
        /// GL_DECAL and GL_REPLACE show opaque texels without that colour.
        /// </summary>
        internal const int GL_MODULATE = 8448;
        internal const int GL_DECAL = 8449;
        internal const int GL_TEXTURE_ENV_MODE = 8704;
        internal const int GL_TEXTURE_ENV_COLOR = 8705;
        internal const int GL_TEXTURE_ENV = 8960;
        /// <summary>
        /// Texture generation modes and plane parameters for glTexGen; GL_SPHERE_MAP applies only
        /// to S and T.
        /// </summary>
        internal const int GL_EYE_LINEAR = 9216;
        internal const int GL_OBJECT_LINEAR = 9217;
        internal const int GL_SPHERE_MAP = 9218;
        internal const int GL_TEXTURE_GEN_MODE = 9472;
        internal const int GL_OBJECT_PLANE = 9473;
        internal const int GL_EYE_PLANE = 9474;
        /// <summary>
        /// Texture filters. Only GL_NEAREST and GL_LINEAR are valid for GL_TEXTURE_MAG_FILTER; the
        /// four MIPMAP values are for GL_TEXTURE_MIN_FILTER. If one of them is used without every
        /// mipmap level down to 1x1, the texture is incomplete and texturing acts as disabled for
        /// it.
        /// </summary>
        internal const int GL_NEAREST = 9728;
        internal const int GL_LINEAR = 9729;
        internal const int GL_NEAREST_MIPMAP_NEAREST = 9984;
        internal const int GL_LINEAR_MIPMAP_NEAREST = 9985;
        internal const int GL_NEAREST_MIPMAP_LINEAR = 9986;
        internal const int GL_LINEAR_MIPMAP_LINEAR = 9987;
        /// <summary>
        /// Texture parameters for glTexParameteri, and the wrap modes. The default minification
        /// filter uses mipmaps, so a texture with only level 0 needs GL_TEXTURE_MIN_FILTER set to
        /// GL_LINEAR or GL_NEAREST to be usable. With linear filtering, GL_CLAMP blends edge texels
        /// with the border colour; GL_CLAMP_TO_EDGE further down does not.
        /// </summary>
        internal const int GL_TEXTURE_MAG_FILTER = 10240;
        internal const int GL_TEXTURE_MIN_FILTER = 10241;
        internal const int GL_TEXTURE_WRAP_S = 10242;
        internal const int GL_TEXTURE_WRAP_T = 10243;
        internal const int GL_CLAMP = 10496;
        internal const int GL_REPEAT = 10497;

        /// <summary>
        /// Client attribute bits for glPushClientAttrib, saving the pixel store settings and the
        /// vertex array state.
        /// </summary>
        internal const int GL_CLIENT_PIXEL_STORE_BIT = 1;
        internal const int GL_CLIENT_VERTEX_ARRAY_BIT = 2;

        /// <summary>
        /// Every bit set, 0xFFFFFFFF. The value does not fit in an int, so it is declared uint, and
        /// glPushClientAttrib takes its mask as uint to accept it.
        /// </summary>
        internal const uint GL_CLIENT_ALL_ATTRIB_BITS = 4294967295u;

        /// <summary>
        /// Polygon offset state. GL_POLYGON_OFFSET_FILL, LINE and POINT are capabilities. Once one
        /// is enabled, glPolygonOffset(factor, units) shifts depth, which keeps lines drawn over
        /// filled faces from fighting with them in the depth test.
        /// </summary>
        internal const int GL_POLYGON_OFFSET_FACTOR = 32824;

        internal const int GL_POLYGON_OFFSET_UNITS = 10752;
        internal const int GL_POLYGON_OFFSET_POINT = 10753;
        internal const int GL_POLYGON_OFFSET_LINE = 10754;
        internal const int GL_POLYGON_OFFSET_FILL = 32823;
        /// <summary>
        /// Sized internal formats for the internalFormat parameter of glTexImage1D and
        /// glTexImage2D. The driver may store a different precision than requested;
        /// GL_TEXTURE_RED_SIZE and the queries after it report what it chose.
        /// </summary>
        internal const int GL_ALPHA4 = 32827;
        internal const int GL_ALPHA8 = 32828;
        internal const int GL_ALPHA12 = 32829;
        internal const int GL_ALPHA16 = 32830;
        internal const int GL_LUMINANCE4 = 32831;
        internal const int GL_LUMINANCE8 = 32832;
        internal const int GL_LUMINANCE12 = 32833;
        internal const int GL_LUMINANCE16 = 32834;
        internal const int GL_LUMINANCE4_ALPHA4 = 32835;
        internal const int GL_LUMINANCE6_ALPHA2 = 32836;
        internal const int GL_LUMINANCE8_ALPHA8 = 32837;
        internal const int GL_LUMINANCE12_ALPHA4 = 32838;
        internal const int GL_LUMINANCE12_ALPHA12 = 32839;
        internal const int GL_LUMINANCE16_ALPHA16 = 32840;
        internal const int GL_INTENSITY = 32841;
        internal const int GL_INTENSITY4 = 32842;
        internal const int GL_INTENSITY8 = 32843;
        internal const int GL_INTENSITY12 = 32844;
        internal const int GL_INTENSITY16 = 32845;
        internal const int GL_R3_G3_B2 = 10768;
        internal const int GL_RGB4 = 32847;
        internal const int GL_RGB5 = 32848;
        internal const int GL_RGB8 = 32849;
        internal const int GL_RGB10 = 32850;
        internal const int GL_RGB12 = 32851;
        internal const int GL_RGB16 = 32852;
        internal const int GL_RGBA2 = 32853;
        internal const int GL_RGBA4 = 32854;
        internal const int GL_RGB5_A1 = 32855;
        internal const int GL_RGBA8 = 32856;
        internal const int GL_RGB10_A2 = 32857;
        internal const int GL_RGBA12 = 32858;
        internal const int GL_RGBA16 = 32859;
        /// <summary>
        /// Per-level queries that return the number of bits the driver actually allocated for each
        /// component.
        /// </summary>
        internal const int GL_TEXTURE_RED_SIZE = 32860;
        internal const int GL_TEXTURE_GREEN_SIZE = 32861;
        internal const int GL_TEXTURE_BLUE_SIZE = 32862;
        internal const int GL_TEXTURE_ALPHA_SIZE = 32863;
        internal const int GL_TEXTURE_LUMINANCE_SIZE = 32864;
        internal const int GL_TEXTURE_INTENSITY_SIZE = 32865;
        /// <summary>
        /// Proxy targets. glTexImage2D on GL_PROXY_TEXTURE_2D stores no data but updates the level
        /// parameters, so reading GL_TEXTURE_WIDTH back as 0 means the format and size would not
        /// fit.
        /// </summary>
        internal const int GL_PROXY_TEXTURE_1D = 32867;
        internal const int GL_PROXY_TEXTURE_2D = 32868;
        /// <summary>
        /// Texture object state: priorities and residency, as set and read by glPrioritizeTextures
        /// and glAreTexturesResident, and the bound texture name per target, read with
        /// glGetIntegerv.
        /// </summary>
        internal const int GL_TEXTURE_PRIORITY = 32870;
        internal const int GL_TEXTURE_RESIDENT = 32871;
        internal const int GL_TEXTURE_BINDING_1D = 32872;
        internal const int GL_TEXTURE_BINDING_2D = 32873;
        internal const int GL_TEXTURE_BINDING_3D = 32874;
        /// <summary>
        /// Client array names for glEnableClientState and glDisableClientState. A pointer call only
        /// records where an array is; glDrawArrays and glDrawElements read only from the arrays
        /// enabled here.
        /// </summary>
        internal const int GL_VERTEX_ARRAY = 32884;
        internal const int GL_NORMAL_ARRAY = 32885;
        internal const int GL_COLOR_ARRAY = 32886;
        internal const int GL_INDEX_ARRAY = 32887;
        internal const int GL_TEXTURE_COORD_ARRAY = 32888;
        internal const int GL_EDGE_FLAG_ARRAY = 32889;
        /// <summary>
        /// Queries for the size, type, stride and address recorded by the last pointer call of each
        /// array.
        /// </summary>
        internal const int GL_VERTEX_ARRAY_SIZE = 32890;
        internal const int GL_VERTEX_ARRAY_TYPE = 32891;
        internal const int GL_VERTEX_ARRAY_STRIDE = 32892;
        internal const int GL_NORMAL_ARRAY_TYPE = 32894;
        internal const int GL_NORMAL_ARRAY_STRIDE = 32895;
        internal const int GL_COLOR_ARRAY_SIZE = 32897;
        internal const int GL_COLOR_ARRAY_TYPE = 32898;
        internal const int GL_COLOR_ARRAY_STRIDE = 32899;
        internal const int GL_INDEX_ARRAY_TYPE = 32901;
        internal const int GL_INDEX_ARRAY_STRIDE = 32902;
        internal const int GL_TEXTURE_COORD_ARRAY_SIZE = 32904;
        internal const int GL_TEXTURE_COORD_ARRAY_TYPE = 32905;
        internal const int GL_TEXTURE_COORD_ARRAY_STRIDE = 32906;
        internal const int GL_EDGE_FLAG_ARRAY_STRIDE = 32908;
        internal const int GL_VERTEX_ARRAY_POINTER = 32910;
        internal const int GL_NORMAL_ARRAY_POINTER = 32911;
        internal const int GL_COLOR_ARRAY_POINTER = 32912;
        internal const int GL_INDEX_ARRAY_POINTER = 32913;
        internal const int GL_TEXTURE_COORD_ARRAY_POINTER = 32914;
        internal const int GL_EDGE_FLAG_ARRAY_POINTER = 32915;
        /// <summary>
        /// Formats for glInterleavedArrays; each name lists the parts in memory order.
        /// GL_T2F_N3F_V3F is 2 + 3 + 3 = 8 floats, so with stride 0 each vertex takes 32 bytes.
        /// GL_C4UB_V3F is 4 bytes of colour plus 12 bytes of position, 16 bytes in all.
        /// </summary>
        internal const int GL_V2F = 10784;
        internal const int GL_V3F = 10785;
        internal const int GL_C4UB_V2F = 10786;
        internal const int GL_C4UB_V3F = 10787;
        internal const int GL_C3F_V3F = 10788;
        internal const int GL_N3F_V3F = 10789;
        internal const int GL_C4F_N3F_V3F = 10790;
        internal const int GL_T2F_V3F = 10791;
        internal const int GL_T4F_V4F = 10792;
        internal const int GL_T2F_C4UB_V3F = 10793;
        internal const int GL_T2F_C3F_V3F = 10794;
        internal const int GL_T2F_N3F_V3F = 10795;
        internal const int GL_T2F_C4F_N3F_V3F = 10796;
        internal const int GL_T4F_C4F_N3F_V4F = 10797;
        /// <summary>
        /// Blue-first component orders for the format parameter of the pixel and texture calls. A
        /// Windows DIB stores 24-bit pixels as blue, green, red, which GL_BGR_EXT accepts without
        /// swapping.
        /// </summary>
        internal const int GL_BGR_EXT = 32992;
        internal const int GL_BGRA_EXT = 32993;
        /// <summary>
        /// Constant blend factors and blend equations. They have the same values, 32769 to 32779,
        /// as the _EXT names further down, so either spelling gives the same result.
        /// </summary>
        internal const int GL_CONSTANT_COLOR = 32769;
        internal const int GL_ONE_MINUS_CONSTANT_COLOR = 32770;
        internal const int GL_CONSTANT_ALPHA = 32771;
        internal const int GL_ONE_MINUS_CONSTANT_ALPHA = 32772;
        internal const int GL_BLEND_COLOR = 32773;
        internal const int GL_FUNC_ADD = 32774;
        internal const int GL_MIN = 32775;
        internal const int GL_MAX = 32776;
        internal const int GL_BLEND_EQUATION = 32777;
        internal const int GL_FUNC_SUBTRACT = 32778;
        internal const int GL_FUNC_REVERSE_SUBTRACT = 32779;
        /// <summary>
        /// Imaging subset state: colour matrix, colour tables, convolution, histogram and minmax.
        /// An implementation without this subset reports GL_INVALID_ENUM for these names.
        /// </summary>
        internal const int GL_COLOR_MATRIX = 32945;
        internal const int GL_COLOR_MATRIX_STACK_DEPTH = 32946;
        internal const int GL_MAX_COLOR_MATRIX_STACK_DEPTH = 32947;
        internal const int GL_POST_COLOR_MATRIX_RED_SCALE = 32948;
        internal const int GL_POST_COLOR_MATRIX_GREEN_SCALE = 32949;
        internal const int GL_POST_COLOR_MATRIX_BLUE_SCALE = 32950;
        internal const int GL_POST_COLOR_MATRIX_ALPHA_SCALE = 32951;
        internal const int GL_POST_COLOR_MATRIX_RED_BIAS = 32952;
        internal const int GL_POST_COLOR_MATRIX_GREEN_BIAS = 32953;
        internal const int GL_POST_COLOR_MATRIX_BLUE_BIAS = 32954;
        internal const int GL_POST_COLOR_MATRIX_ALPHA_BIAS = 32955;
        internal const int GL_COLOR_TABLE = 32976;
        internal const int GL_POST_CONVOLUTION_COLOR_TABLE = 32977;
        internal const int GL_POST_COLOR_MATRIX_COLOR_TABLE = 32978;
        internal const int GL_PROXY_COLOR_TABLE = 32979;
        internal const int GL_PROXY_POST_CONVOLUTION_COLOR_TABLE = 32980;
        internal const int GL_PROXY_POST_COLOR_MATRIX_COLOR_TABLE = 32981;
        internal const int GL_COLOR_TABLE_SCALE = 32982;
        internal const int GL_COLOR_TABLE_BIAS = 32983;
        internal const int GL_COLOR_TABLE_FORMAT = 32984;
        internal const int GL_COLOR_TABLE_WIDTH = 32985;
        internal const int GL_COLOR_TABLE_RED_SIZE = 32986;
        internal const int GL_COLOR_TABLE_GREEN_SIZE = 32987;
        internal const int GL_COLOR_TABLE_BLUE_SIZE = 32988;
        internal const int GL_COLOR_TABLE_ALPHA_SIZE = 32989;
        internal const int GL_COLOR_TABLE_LUMINANCE_SIZE = 32990;
        internal const int GL_COLOR_TABLE_INTENSITY_SIZE = 32991;
        internal const int GL_CONVOLUTION_1D = 32784;
        internal const int GL_CONVOLUTION_2D = 32785;
        internal const int GL_SEPARABLE_2D = 32786;
        internal const int GL_CONVOLUTION_BORDER_MODE = 32787;
        internal const int GL_CONVOLUTION_FILTER_SCALE = 32788;
        internal const int GL_CONVOLUTION_FILTER_BIAS = 32789;
        internal const int GL_REDUCE = 32790;
        internal const int GL_CONVOLUTION_FORMAT = 32791;
        internal const int GL_CONVOLUTION_WIDTH = 32792;
        internal const int GL_CONVOLUTION_HEIGHT = 32793;
        internal const int GL_MAX_CONVOLUTION_WIDTH = 32794;
        internal const int GL_MAX_CONVOLUTION_HEIGHT = 32795;
        internal const int GL_POST_CONVOLUTION_RED_SCALE = 32796;
        internal const int GL_POST_CONVOLUTION_GREEN_SCALE = 32797;
        internal const int GL_POST_CONVOLUTION_BLUE_SCALE = 32798;
        internal const int GL_POST_CONVOLUTION_ALPHA_SCALE = 32799;
        internal const int GL_POST_CONVOLUTION_RED_BIAS = 32800;
        internal const int GL_POST_CONVOLUTION_GREEN_BIAS = 32801;
        internal const int GL_POST_CONVOLUTION_BLUE_BIAS = 32802;
        internal const int GL_POST_CONVOLUTION_ALPHA_BIAS = 32803;
        /// <summary>
        /// Border modes for convolution, and the border colour parameter used with
        /// GL_CONSTANT_BORDER.
        /// </summary>
        internal const int GL_CONSTANT_BORDER = 33105;
        internal const int GL_REPLICATE_BORDER = 33107;
        internal const int GL_CONVOLUTION_BORDER_COLOR = 33108;
        /// <summary>
        /// Recommended maximum vertex and index counts for one ranged draw call; larger draws still
        /// work but may be slower.
        /// </summary>
        internal const int GL_MAX_ELEMENTS_VERTICES = 33000;
        internal const int GL_MAX_ELEMENTS_INDICES = 33001;
        internal const int GL_HISTOGRAM = 32804;
        internal const int GL_PROXY_HISTOGRAM = 32805;
        internal const int GL_HISTOGRAM_WIDTH = 32806;
        internal const int GL_HISTOGRAM_FORMAT = 32807;
        internal const int GL_HISTOGRAM_RED_SIZE = 32808;
        internal const int GL_HISTOGRAM_GREEN_SIZE = 32809;
        internal const int GL_HISTOGRAM_BLUE_SIZE = 32810;
        internal const int GL_HISTOGRAM_ALPHA_SIZE = 32811;
        internal const int GL_HISTOGRAM_LUMINANCE_SIZE = 32812;
        internal const int GL_HISTOGRAM_SINK = 32813;
        internal const int GL_MINMAX = 32814;
        internal const int GL_MINMAX_FORMAT = 32815;
        internal const int GL_MINMAX_SINK = 32816;
        internal const int GL_TABLE_TOO_LARGE = 32817;
        /// <summary>
        /// Packed pixel types; each name lists the bit widths in component order.
        /// GL_UNSIGNED_SHORT_5_6_5 packs red into the top 5 bits, green into the next 6 and blue
        /// into the low 5 of one 16-bit value. The _REV variants reverse the component order within
        /// the value.
        /// </summary>
        internal const int GL_UNSIGNED_BYTE_3_3_2 = 32818;
        internal const int GL_UNSIGNED_SHORT_4_4_4_4 = 32819;
        internal const int GL_UNSIGNED_SHORT_5_5_5_1 = 32820;
        internal const int GL_UNSIGNED_INT_8_8_8_8 = 32821;
        internal const int GL_UNSIGNED_INT_10_10_10_2 = 32822;
        internal const int GL_UNSIGNED_BYTE_2_3_3_REV = 33634;
        internal const int GL_UNSIGNED_SHORT_5_6_5 = 33635;
        internal const int GL_UNSIGNED_SHORT_5_6_5_REV = 33636;
        internal const int GL_UNSIGNED_SHORT_4_4_4_4_REV = 33637;
        internal const int GL_UNSIGNED_SHORT_1_5_5_5_REV = 33638;
        internal const int GL_UNSIGNED_INT_8_8_8_8_REV = 33639;
        internal const int GL_UNSIGNED_INT_2_10_10_10_REV = 33640;
        /// <summary>
        /// GL_RESCALE_NORMAL, and the light model colour control. With GL_SEPARATE_SPECULAR_COLOR
        /// set, the specular colour is added after texturing instead of before.
        /// </summary>
        internal const int GL_RESCALE_NORMAL = 32826;
        internal const int GL_LIGHT_MODEL_COLOR_CONTROL = 33272;
        internal const int GL_SINGLE_COLOR = 33273;
        internal const int GL_SEPARATE_SPECULAR_COLOR = 33274;
        /// <summary>
        /// 3D texture state, including the pixel store parameters that skip whole images in packed
        /// data.
        /// </summary>
        internal const int GL_PACK_SKIP_IMAGES = 32875;
        internal const int GL_PACK_IMAGE_HEIGHT = 32876;
        internal const int GL_UNPACK_SKIP_IMAGES = 32877;
        internal const int GL_UNPACK_IMAGE_HEIGHT = 32878;
        internal const int GL_TEXTURE_3D = 32879;
        internal const int GL_PROXY_TEXTURE_3D = 32880;
        internal const int GL_TEXTURE_DEPTH = 32881;
        internal const int GL_TEXTURE_WRAP_R = 32882;
        internal const int GL_MAX_3D_TEXTURE_SIZE = 32883;
        /// <summary>
        /// Wrap modes and level-of-detail parameters. GL_MIRRORED_REPEAT_ARB has the same value,
        /// 33648, as GL_MIRRORED_REPEAT further down.
        /// </summary>
        internal const int GL_CLAMP_TO_EDGE = 33071;
        internal const int GL_MIRRORED_REPEAT_ARB = 33648;
        internal const int GL_TEXTURE_MIN_LOD = 33082;
        internal const int GL_TEXTURE_MAX_LOD = 33083;
        internal const int GL_TEXTURE_BASE_LEVEL = 33084;
        internal const int GL_TEXTURE_MAX_LEVEL = 33085;
        /// <summary>
        /// Aliases. The SMOOTH_ names reuse the values of GL_POINT_SIZE_RANGE,
        /// GL_POINT_SIZE_GRANULARITY, GL_LINE_WIDTH_RANGE and GL_LINE_WIDTH_GRANULARITY (2834,
        /// 2835, 2850, 2851), while the ALIASED_ ranges are separate queries.
        /// </summary>
        internal const int GL_SMOOTH_POINT_SIZE_RANGE = 2834;
        internal const int GL_SMOOTH_POINT_SIZE_GRANULARITY = 2835;
        internal const int GL_SMOOTH_LINE_WIDTH_RANGE = 2850;
        internal const int GL_SMOOTH_LINE_WIDTH_GRANULARITY = 2851;
        internal const int GL_ALIASED_POINT_SIZE_RANGE = 33901;
        internal const int GL_ALIASED_LINE_WIDTH_RANGE = 33902;
        /// <summary>
        /// Texture units from 33984 (0x84C0), one value per unit, so unit i is GL_TEXTURE0 + i; for
        /// example GL_TEXTURE5 = 33984 + 5 = 33989. Only units below the count returned for
        /// GL_MAX_TEXTURE_UNITS are valid.
        /// </summary>
        internal const int GL_TEXTURE0 = 33984;
        internal const int GL_TEXTURE1 = 33985;
        internal const int GL_TEXTURE2 = 33986;
        internal const int GL_TEXTURE3 = 33987;
        internal const int GL_TEXTURE4 = 33988;
        internal const int GL_TEXTURE5 = 33989;
        internal const int GL_TEXTURE6 = 33990;
        internal const int GL_TEXTURE7 = 33991;
        internal const int GL_TEXTURE8 = 33992;
        internal const int GL_TEXTURE9 = 33993;
        internal const int GL_TEXTURE10 = 33994;
        internal const int GL_TEXTURE11 = 33995;
        internal const int GL_TEXTURE12 = 33996;
        internal const int GL_TEXTURE13 = 33997;
        internal const int GL_TEXTURE14 = 33998;
        internal const int GL_TEXTURE15 = 33999;
        internal const int GL_TEXTURE16 = 34000;
        internal const int GL_TEXTURE17 = 34001;
        internal const int GL_TEXTURE18 = 34002;
        internal const int GL_TEXTURE19 = 34003;
        internal const int GL_TEXTURE20 = 34004;
        internal const int GL_TEXTURE21 = 34005;
        internal const int GL_TEXTURE22 = 34006;
        internal const int GL_TEXTURE23 = 34007;
        internal const int GL_TEXTURE24 = 34008;
        internal const int GL_TEXTURE25 = 34009;
        internal const int GL_TEXTURE26 = 34010;
        internal const int GL_TEXTURE27 = 34011;
        internal const int GL_TEXTURE28 = 34012;
        internal const int GL_TEXTURE29 = 34013;
        internal const int GL_TEXTURE30 = 34014;
        internal const int GL_TEXTURE31 = 34015;
        /// <summary>
        /// GL_ACTIVE_TEXTURE and GL_CLIENT_ACTIVE_TEXTURE read back which unit the texture calls
        /// and the texture-coordinate-array calls currently address.
        /// </summary>
        internal const int GL_ACTIVE_TEXTURE = 34016;
        internal const int GL_CLIENT_ACTIVE_TEXTURE = 34017;
        internal const int GL_MAX_TEXTURE_UNITS = 34018;
        /// <summary>
        /// A reversed component order format, then the _EXT spellings of the constant blend and
        /// blend equation values declared above, with identical numbers.
        /// </summary>
        internal const int GL_ABGR_EXT = 32768;
        internal const int GL_CONSTANT_COLOR_EXT = 32769;
        internal const int GL_ONE_MINUS_CONSTANT_COLOR_EXT = 32770;
        internal const int GL_CONSTANT_ALPHA_EXT = 32771;
        internal const int GL_ONE_MINUS_CONSTANT_ALPHA_EXT = 32772;
        internal const int GL_BLEND_COLOR_EXT = 32773;
        internal const int GL_FUNC_ADD_EXT = 32774;
        internal const int GL_MIN_EXT = 32775;
        internal const int GL_MAX_EXT = 32776;
        internal const int GL_BLEND_EQUATION_EXT = 32777;
        internal const int GL_FUNC_SUBTRACT_EXT = 32778;
        internal const int GL_FUNC_REVERSE_SUBTRACT_EXT = 32779;
        /// <summary>
        /// Texture combiner mode and parameters, used with glTexEnvi once GL_TEXTURE_ENV_MODE is
        /// GL_COMBINE. SOURCEn picks each input, OPERANDn picks which part of it is used, and
        /// GL_RGB_SCALE multiplies the result by 1, 2 or 4.
        /// </summary>
        internal const int GL_COMBINE = 34160;
        internal const int GL_COMBINE_RGB = 34161;
        internal const int GL_COMBINE_ALPHA = 34162;
        internal const int GL_RGB_SCALE = 34163;
        internal const int GL_ADD_SIGNED = 34164;
        internal const int GL_INTERPOLATE = 34165;
        internal const int GL_CONSTANT = 34166;
        internal const int GL_PRIMARY_COLOR = 34167;
        internal const int GL_PREVIOUS = 34168;
        internal const int GL_SOURCE0_RGB = 34176;
        internal const int GL_SOURCE1_RGB = 34177;
        internal const int GL_SOURCE2_RGB = 34178;
        internal const int GL_SOURCE0_ALPHA = 34184;
        internal const int GL_SOURCE1_ALPHA = 34185;
        internal const int GL_SOURCE2_ALPHA = 34186;
        internal const int GL_OPERAND0_RGB = 34192;
        internal const int GL_OPERAND1_RGB = 34193;
        internal const int GL_OPERAND2_RGB = 34194;
        internal const int GL_OPERAND0_ALPHA = 34200;
        internal const int GL_OPERAND1_ALPHA = 34201;
        internal const int GL_OPERAND2_ALPHA = 34202;
        // maksEnableParameter
        internal const int GL_LOGIC_OP = 3057;
        // maksTexParameter
        internal const int GL_TEXTURE_COMPONENTS = 4099;

        // Vertex Buffer Object constants

        internal const int GL_ARRAY_BUFFER = 34962;
        /// <summary>
        /// Buffer binding points and the queries that report what is bound. While a nonzero buffer
        /// is bound to GL_ELEMENT_ARRAY_BUFFER, the last argument of glDrawElements is read as a
        /// byte offset into it rather than as a client address.
        /// </summary>
        internal const int GL_ELEMENT_ARRAY_BUFFER = 34963;
        internal const int GL_ARRAY_BUFFER_BINDING = 34964;
        internal const int GL_ELEMENT_ARRAY_BUFFER_BINDING = 34965;
        internal const int GL_VERTEX_ARRAY_BUFFER_BINDING = 34966;
        internal const int GL_NORMAL_ARRAY_BUFFER_BINDING = 34967;
        internal const int GL_COLOR_ARRAY_BUFFER_BINDING = 34968;
        internal const int GL_INDEX_ARRAY_BUFFER_BINDING = 34969;
        internal const int GL_TEXTURE_COORD_ARRAY_BUFFER_BINDING = 34970;
        internal const int GL_EDGE_FLAG_ARRAY_BUFFER_BINDING = 34971;
        internal const int GL_SECONDARY_COLOR_ARRAY_BUFFER_BINDING = 34972;
        internal const int GL_FOG_COORDINATE_ARRAY_BUFFER_BINDING = 34973;
        internal const int GL_WEIGHT_ARRAY_BUFFER_BINDING = 34974;
        internal const int GL_VERTEX_ATTRIB_ARRAY_BUFFER_BINDING = 34975;
        /// <summary>
        /// Usage hints for glBufferData. STREAM means data set once and used a few times, STATIC
        /// set once and used many times, DYNAMIC changed repeatedly; DRAW, READ and COPY say who
        /// reads it. The hint only guides where the driver places the data, so a buffer can be
        /// drawn or read whatever its hint.
        /// </summary>
        internal const int GL_STREAM_DRAW = 35040;
        internal const int GL_STREAM_READ = 35041;
        internal const int GL_STREAM_COPY = 35042;
        internal const int GL_STATIC_DRAW = 35044;
        internal const int GL_STATIC_READ = 35045;
        internal const int GL_STATIC_COPY = 35046;
        internal const int GL_DYNAMIC_DRAW = 35048;
        internal const int GL_DYNAMIC_READ = 35049;
        internal const int GL_DYNAMIC_COPY = 35050;
        /// <summary>
        /// Access modes and buffer parameter queries. GL_BUFFER_SIZE reports the byte count last
        /// given to glBufferData.
        /// </summary>
        internal const int GL_READ_ONLY = 35000;
        internal const int GL_WRITE_ONLY = 35001;
        internal const int GL_READ_WRITE = 35002;
        internal const int GL_BUFFER_SIZE = 34660;
        internal const int GL_BUFFER_USAGE = 34661;
        internal const int GL_BUFFER_ACCESS = 35003;
        internal const int GL_BUFFER_MAPPED = 35004;
        internal const int GL_BUFFER_MAP_POINTER = 35005;
        /// <summary>
        /// Occlusion query names. GL_SAMPLES_PASSED counts the fragments that pass the depth test
        /// between the begin and end of a query. Check GL_QUERY_RESULT_AVAILABLE before reading
        /// GL_QUERY_RESULT so the read does not stall.
        /// </summary>
        internal const int GL_SAMPLES_PASSED = 35092;
        internal const int GL_QUERY_COUNTER_BITS = 34916;
        internal const int GL_CURRENT_QUERY = 34917;
        internal const int GL_QUERY_RESULT = 34918;
        internal const int GL_QUERY_RESULT_AVAILABLE = 34919;
        /// <summary>
        /// Fragment and vertex program targets and their error reporting. After a failed program
        /// load, GL_PROGRAM_ERROR_POSITION_ARB gives the character offset of the error, or -1 when
        /// there is none.
        /// </summary>
        internal const int GL_FRAGMENT_PROGRAM_ARB = 34820;

        internal const int GL_VERTEX_PROGRAM_ARB = 34336;
        internal const int GL_PROGRAM_ERROR_POSITION_ARB = 34379;
        internal const int GL_PROGRAM_ERROR_STRING_ARB = 34932;
        internal const int GL_VERTEX_PROGRAM_POINT_SIZE_ARB = 34370;
        internal const int GL_VERTEX_PROGRAM_TWO_SIDE_ARB = 34371;
        internal const int GL_COLOR_SUM_ARB = 33880;
        internal const int GL_PROGRAM_FORMAT_ASCII_ARB = 34933;
        internal const int GL_PROGRAM_LENGTH_ARB = 34343;
        internal const int GL_PROGRAM_FORMAT_ARB = 34934;

        /// <summary>
        /// Program resource counts and limits. Each NATIVE query reports what the hardware needs
        /// after translation, and GL_PROGRAM_UNDER_NATIVE_LIMITS_ARB returns whether the program
        /// fits.
        /// </summary>
        internal const int GL_PROGRAM_BINDING_ARB = 34423;
        internal const int GL_PROGRAM_INSTRUCTIONS_ARB = 34976;
        internal const int GL_MAX_PROGRAM_INSTRUCTIONS_ARB = 34977;
        internal const int GL_PROGRAM_NATIVE_INSTRUCTIONS_ARB = 34978;
        internal const int GL_MAX_PROGRAM_NATIVE_INSTRUCTIONS_ARB = 34979;
        internal const int GL_PROGRAM_TEMPORARIES_ARB = 34980;
        internal const int GL_MAX_PROGRAM_TEMPORARIES_ARB = 34981;
        internal const int GL_PROGRAM_NATIVE_TEMPORARIES_ARB = 34982;
        internal const int GL_MAX_PROGRAM_NATIVE_TEMPORARIES_ARB = 34983;
        internal const int GL_PROGRAM_PARAMETERS_ARB = 34984;
        internal const int GL_MAX_PROGRAM_PARAMETERS_ARB = 34985;
        internal const int GL_PROGRAM_NATIVE_PARAMETERS_ARB = 34986;
        internal const int GL_MAX_PROGRAM_NATIVE_PARAMETERS_ARB = 34987;
        internal const int GL_PROGRAM_ATTRIBS_ARB = 34988;
        internal const int GL_MAX_PROGRAM_ATTRIBS_ARB = 34989;
        internal const int GL_PROGRAM_NATIVE_ATTRIBS_ARB = 34990;
        internal const int GL_MAX_PROGRAM_NATIVE_ATTRIBS_ARB = 34991;
        internal const int GL_PROGRAM_ADDRESS_REGISTERS_ARB = 34992;
        internal const int GL_MAX_PROGRAM_ADDRESS_REGISTERS_ARB = 34993;
        internal const int GL_PROGRAM_NATIVE_ADDRESS_REGISTERS_ARB = 34994;
        internal const int GL_MAX_PROGRAM_NATIVE_ADDRESS_REGISTERS_ARB = 34995;
        internal const int GL_MAX_PROGRAM_LOCAL_PARAMETERS_ARB = 34996;
        internal const int GL_MAX_PROGRAM_ENV_PARAMETERS_ARB = 34997;
        internal const int GL_PROGRAM_UNDER_NATIVE_LIMITS_ARB = 34998;
        /// <summary>
        /// Per-attribute vertex array state for the generic attributes read by vertex programs.
        /// </summary>
        internal const int GL_VERTEX_ATTRIB_ARRAY_ENABLED_ARB = 34338;
        internal const int GL_VERTEX_ATTRIB_ARRAY_SIZE_ARB = 34339;
        internal const int GL_VERTEX_ATTRIB_ARRAY_STRIDE_ARB = 34340;

        internal const int GL_VERTEX_ATTRIB_ARRAY_TYPE_ARB = 34341;
        internal const int GL_VERTEX_ATTRIB_ARRAY_NORMALIZED_ARB = 34922;
        internal const int GL_CURRENT_VERTEX_ATTRIB_ARB = 34342;
        internal const int GL_VERTEX_ATTRIB_ARRAY_POINTER_ARB = 34373;

        /// <summary>
        /// Program source, current matrix state and limits of the program interface.
        /// </summary>
        internal const int GL_PROGRAM_STRING_ARB = 34344;

        internal const int GL_CURRENT_MATRIX_ARB = 34369;
        internal const int GL_TRANSPOSE_CURRENT_MATRIX_ARB = 34999;

        internal const int GL_CURRENT_MATRIX_STACK_DEPTH_ARB = 34368;
        internal const int GL_MAX_VERTEX_ATTRIBS_ARB = 34921;
        internal const int GL_MAX_PROGRAM_MATRICES_ARB = 34351;
        internal const int GL_MAX_PROGRAM_MATRIX_STACK_DEPTH_ARB = 34350;

        /// <summary>
        /// Program matrices from 35008 (0x88C0), so matrix i is GL_MATRIX0_ARB + i, up to 31. The
        /// usable count is GL_MAX_PROGRAM_MATRICES_ARB.
        /// </summary>
        internal const int GL_MATRIX0_ARB = 35008;
        internal const int GL_MATRIX1_ARB = 35009;
        internal const int GL_MATRIX2_ARB = 35010;
        internal const int GL_MATRIX3_ARB = 35011;
        internal const int GL_MATRIX4_ARB = 35012;
        internal const int GL_MATRIX5_ARB = 35013;
        internal const int GL_MATRIX6_ARB = 35014;
        internal const int GL_MATRIX7_ARB = 35015;
        internal const int GL_MATRIX8_ARB = 35016;
        internal const int GL_MATRIX9_ARB = 35017;
        internal const int GL_MATRIX10_ARB = 35018;
        internal const int GL_MATRIX11_ARB = 35019;
        internal const int GL_MATRIX12_ARB = 35020;
        internal const int GL_MATRIX13_ARB = 35021;
        internal const int GL_MATRIX14_ARB = 35022;
        internal const int GL_MATRIX15_ARB = 35023;
        internal const int GL_MATRIX16_ARB = 35024;
        internal const int GL_MATRIX17_ARB = 35025;
        internal const int GL_MATRIX18_ARB = 35026;
        internal const int GL_MATRIX19_ARB = 35027;
        internal const int GL_MATRIX20_ARB = 35028;
        internal const int GL_MATRIX21_ARB = 35029;
        internal const int GL_MATRIX22_ARB = 35030;
        internal const int GL_MATRIX23_ARB = 35031;
        internal const int GL_MATRIX24_ARB = 35032;
        internal const int GL_MATRIX25_ARB = 35033;
        internal const int GL_MATRIX26_ARB = 35034;
        internal const int GL_MATRIX27_ARB = 35035;
        internal const int GL_MATRIX28_ARB = 35036;
        internal const int GL_MATRIX29_ARB = 35037;
        internal const int GL_MATRIX30_ARB = 35038;
        internal const int GL_MATRIX31_ARB = 35039;

        /// <summary>
        /// Stencil operations that wrap around: incrementing the largest value gives 0, and
        /// decrementing 0 gives the largest value.
        /// </summary>
        internal const int GL_INCR_WRAP = 34055;
        internal const int GL_DECR_WRAP = 34056;
        /// <summary>
        /// Generic compressed internal formats, which let the driver choose the compression, and
        /// the queries that report whether the stored image was compressed and how large it became.
        /// </summary>
        internal const int GL_COMPRESSED_ALPHA = 34025;
        internal const int GL_COMPRESSED_LUMINANCE = 34026;
        internal const int GL_COMPRESSED_LUMINANCE_ALPHA = 34027;
        internal const int GL_COMPRESSED_INTENSITY = 34028;
        internal const int GL_COMPRESSED_RGB = 34029;
        internal const int GL_COMPRESSED_RGBA = 34030;
        internal const int GL_TEXTURE_COMPRESSION_HINT = 34031;
        internal const int GL_TEXTURE_COMPRESSED_IMAGE_SIZE = 34464;
        internal const int GL_TEXTURE_COMPRESSED = 34465;
        internal const int GL_NUM_COMPRESSED_TEXTURE_FORMATS = 34466;
        internal const int GL_COMPRESSED_TEXTURE_FORMATS = 34467;
        /// <summary>
        /// Level-of-detail bias for the texture filter control environment, limited by
        /// GL_MAX_TEXTURE_LOD_BIAS. The _SGIS names that follow repeat the values 33082 to 33085 of
        /// GL_TEXTURE_MIN_LOD to GL_TEXTURE_MAX_LEVEL.
        /// </summary>
        internal const int GL_TEXTURE_FILTER_CONTROL = 34048;
        internal const int GL_TEXTURE_LOD_BIAS = 34049;
        internal const int GL_MAX_TEXTURE_LOD_BIAS = 34045;
        internal const int GL_TEXTURE_MIN_LOD_SGIS = 33082;
        internal const int GL_TEXTURE_MAX_LOD_SGIS = 33083;
        internal const int GL_TEXTURE_BASE_LEVEL_SGIS = 33084;
        internal const int GL_TEXTURE_MAX_LEVEL_SGIS = 33085;

        /// <summary>
        /// As a texture parameter, GL_GENERATE_MIPMAP makes the driver rebuild every smaller level
        /// whenever level 0 changes. The mipmap minification filters then become usable without
        /// uploading each level.
        /// </summary>
        internal const int GL_GENERATE_MIPMAP = 33169;
        internal const int GL_MIRRORED_REPEAT = 33648;
        /// <summary>
        /// Combiner operations that take the dot product of two RGB inputs, as used for per-pixel
        /// lighting with normal maps. The 3D_EXT and WRAP_R_EXT names that follow repeat 32879 and
        /// 32882.
        /// </summary>
        internal const int GL_DOT3_RGB = 34478;
        internal const int GL_DOT3_RGBA = 34479;
        internal const int GL_TEXTURE_3D_EXT = 32879;

        internal const int GL_TEXTURE_WRAP_R_EXT = 32882;

        /// <summary>
        /// Object model of the ARB shader extensions: object types, the uniform types returned by
        /// the active-uniform queries, shader kinds, limits and object status queries.
        /// GL_OBJECT_COMPILE_STATUS_ARB and GL_OBJECT_LINK_STATUS_ARB return 0 on failure.
        /// GL_OBJECT_INFO_LOG_LENGTH_ARB gives the log size including its terminating zero.
        /// </summary>
        internal const int GL_PROGRAM_OBJECT_ARB = 35648;
        internal const int GL_OBJECT_TYPE_ARB = 35662;
        internal const int GL_OBJECT_SUBTYPE_ARB = 35663;
        internal const int GL_SHADER_OBJECT_ARB = 35656;
        internal const int GL_FLOAT_VEC2_ARB = 35664;
        internal const int GL_FLOAT_VEC3_ARB = 35665;
        internal const int GL_FLOAT_VEC4_ARB = 35666;
        internal const int GL_INT_VEC2_ARB = 35667;
        internal const int GL_INT_VEC3_ARB = 35668;
        internal const int GL_INT_VEC4_ARB = 35669;
        internal const int GL_BOOL_ARB = 35670;
        internal const int GL_BOOL_VEC2_ARB = 35671;
        internal const int GL_BOOL_VEC3_ARB = 35672;
        internal const int GL_BOOL_VEC4_ARB = 35673;
        internal const int GL_FLOAT_MAT2_ARB = 35674;
        internal const int GL_FLOAT_MAT3_ARB = 35675;
        internal const int GL_FLOAT_MAT4_ARB = 35676;
        internal const int GL_VERTEX_SHADER_ARB = 35633;
        internal const int GL_MAX_VERTEX_UNIFORM_COMPONENTS_ARB = 35658;
        internal const int GL_MAX_TEXTURE_IMAGE_UNITS_ARB = 34930;
        internal const int GL_MAX_VERTEX_TEXTURE_IMAGE_UNITS_ARB = 35660;
        internal const int GL_MAX_COMBINED_TEXTURE_IMAGE_UNITS_ARB = 35661;
        internal const int GL_MAX_TEXTURE_COORDS_ARB = 34929;
        internal const int GL_FRAGMENT_SHADER_ARB = 35632;
        internal const int GL_MAX_FRAGMENT_UNIFORM_COMPONENTS_ARB = 35657;
        internal const int GL_MAX_VARYING_FLOATS_ARB = 35659;
        internal const int GL_OBJECT_DELETE_STATUS_ARB = 35712;
        internal const int GL_OBJECT_COMPILE_STATUS_ARB = 35713;
        internal const int GL_OBJECT_LINK_STATUS_ARB = 35714;
        internal const int GL_OBJECT_VALIDATE_STATUS_ARB = 35715;
        internal const int GL_OBJECT_INFO_LOG_LENGTH_ARB = 35716;
        internal const int GL_OBJECT_ATTACHED_OBJECTS_ARB = 35717;
        internal const int GL_OBJECT_ACTIVE_UNIFORMS_ARB = 35718;
        internal const int GL_OBJECT_ACTIVE_UNIFORM_MAX_LENGTH_ARB = 35719;
        internal const int GL_OBJECT_SHADER_SOURCE_LENGTH_ARB = 35720;
        internal const int GL_OBJECT_ACTIVE_ATTRIBUTE_MAX_LENGTH_ARB = 35722;
        internal const int GL_OBJECT_ACTIVE_ATTRIBUTES_ARB = 35721;
        /// <summary>
        /// Cube map texture state. The six faces are consecutive: 34069 + i for i from 0 to 5, in
        /// the order +X, -X, +Y, -Y, +Z, -Z. glTexImage2D can therefore loop over
        /// GL_TEXTURE_CUBE_MAP_POSITIVE_X + i, while binding uses GL_TEXTURE_CUBE_MAP.
        /// </summary>
        internal const int GL_NORMAL_MAP = 34065;
        internal const int GL_REFLECTION_MAP = 34066;
        internal const int GL_TEXTURE_CUBE_MAP = 34067;
        internal const int GL_TEXTURE_BINDING_CUBE_MAP = 34068;
        internal const int GL_TEXTURE_CUBE_MAP_POSITIVE_X = 34069;
        internal const int GL_TEXTURE_CUBE_MAP_NEGATIVE_X = 34070;
        internal const int GL_TEXTURE_CUBE_MAP_POSITIVE_Y = 34071;
        internal const int GL_TEXTURE_CUBE_MAP_NEGATIVE_Y = 34072;
        internal const int GL_TEXTURE_CUBE_MAP_POSITIVE_Z = 34073;
        internal const int GL_TEXTURE_CUBE_MAP_NEGATIVE_Z = 34074;
        internal const int GL_PROXY_TEXTURE_CUBE_MAP = 34075;
        internal const int GL_MAX_CUBE_MAP_TEXTURE_SIZE = 34076;
        /// <summary>
        /// Framebuffer object extension: targets, renderbuffer formats and sizes, and attachment
        /// queries.
        /// </summary>
        internal const int GL_FRAMEBUFFER_EXT = 36160;
        internal const int GL_RENDERBUFFER_EXT = 36161;
        internal const int GL_STENCIL_INDEX_EXT = 36165;
        internal const int GL_STENCIL_INDEX1_EXT = 36166;
        internal const int GL_STENCIL_INDEX4_EXT = 36167;
        internal const int GL_STENCIL_INDEX8_EXT = 36168;
        internal const int GL_STENCIL_INDEX16_EXT = 36169;
        internal const int GL_RENDERBUFFER_WIDTH_EXT = 36162;
        internal const int GL_RENDERBUFFER_HEIGHT_EXT = 36163;
        internal const int GL_RENDERBUFFER_INTERNAL_FORMAT_EXT = 36164;
        internal const int GL_FRAMEBUFFER_ATTACHMENT_OBJECT_TYPE_EXT = 36048;
        internal const int GL_FRAMEBUFFER_ATTACHMENT_OBJECT_NAME_EXT = 36049;
        internal const int GL_FRAMEBUFFER_ATTACHMENT_TEXTURE_LEVEL_EXT = 36050;
        internal const int GL_FRAMEBUFFER_ATTACHMENT_TEXTURE_CUBE_MAP_FACE_EXT = 36051;
        internal const int GL_FRAMEBUFFER_ATTACHMENT_TEXTURE_3D_ZOFFSET_EXT = 36052;
        /// <summary>
        /// Colour attachment points from 36064, so attachment i is GL_COLOR_ATTACHMENT0_EXT + i, up
        /// to 15. The usable count is GL_MAX_COLOR_ATTACHMENTS_EXT.
        /// </summary>
        internal const int GL_COLOR_ATTACHMENT0_EXT = 36064;
        internal const int GL_COLOR_ATTACHMENT1_EXT = 36065;
        internal const int GL_COLOR_ATTACHMENT2_EXT = 36066;
        internal const int GL_COLOR_ATTACHMENT3_EXT = 36067;
        internal const int GL_COLOR_ATTACHMENT4_EXT = 36068;
        internal const int GL_COLOR_ATTACHMENT5_EXT = 36069;
        internal const int GL_COLOR_ATTACHMENT6_EXT = 36070;
        internal const int GL_COLOR_ATTACHMENT7_EXT = 36071;
        internal const int GL_COLOR_ATTACHMENT8_EXT = 36072;
        internal const int GL_COLOR_ATTACHMENT9_EXT = 36073;
        internal const int GL_COLOR_ATTACHMENT10_EXT = 36074;
        internal const int GL_COLOR_ATTACHMENT11_EXT = 36075;
        internal const int GL_COLOR_ATTACHMENT12_EXT = 36076;
        internal const int GL_COLOR_ATTACHMENT13_EXT = 36077;
        internal const int GL_COLOR_ATTACHMENT14_EXT = 36078;
        internal const int GL_COLOR_ATTACHMENT15_EXT = 36079;
        internal const int GL_DEPTH_ATTACHMENT_EXT = 36096;
        internal const int GL_STENCIL_ATTACHMENT_EXT = 36128;
        /// <summary>
        /// Results of the framebuffer completeness check. Only GL_FRAMEBUFFER_COMPLETE_EXT allows
        /// drawing, and each INCOMPLETE value names the rule broken; attachments of different
        /// sizes, for example, give GL_FRAMEBUFFER_INCOMPLETE_DIMENSIONS_EXT.
        /// </summary>
        internal const int GL_FRAMEBUFFER_COMPLETE_EXT = 36053;
        internal const int GL_FRAMEBUFFER_INCOMPLETE_ATTACHMENT_EXT = 36054;
        internal const int GL_FRAMEBUFFER_INCOMPLETE_MISSING_ATTACHMENT_EXT = 36055;
        internal const int GL_FRAMEBUFFER_INCOMPLETE_DUPLICATE_ATTACHMENT_EXT = 36056;
        internal const int GL_FRAMEBUFFER_INCOMPLETE_DIMENSIONS_EXT = 36057;
        internal const int GL_FRAMEBUFFER_INCOMPLETE_FORMATS_EXT = 36058;
        internal const int GL_FRAMEBUFFER_INCOMPLETE_DRAW_BUFFER_EXT = 36059;
        internal const int GL_FRAMEBUFFER_INCOMPLETE_READ_BUFFER_EXT = 36060;
        internal const int GL_FRAMEBUFFER_UNSUPPORTED_EXT = 36061;
        internal const int GL_FRAMEBUFFER_STATUS_ERROR_EXT = 36062;
        internal const int GL_FRAMEBUFFER_BINDING_EXT = 36006;
        internal const int GL_RENDERBUFFER_BINDING_EXT = 36007;
        internal const int GL_MAX_COLOR_ATTACHMENTS_EXT = 36063;
        internal const int GL_MAX_RENDERBUFFER_SIZE_EXT = 34024;
        /// <summary>
        /// The error glGetError reports when drawing to or reading from an incomplete framebuffer;
        /// it follows GL_OUT_OF_MEMORY (1285) in the error range. GL_BGR and GL_BGRA repeat the
        /// _EXT values.
        /// </summary>
        internal const int GL_INVALID_FRAMEBUFFER_OPERATION_EXT = 1286;
        internal const int GL_BGR = 32992;
        internal const int GL_BGRA = 32993;
        /// <summary>
        /// Set by InitializeExtensions to 1 when glGenBuffers, glBindBuffer and glBufferData were
        /// all found, and to 0 otherwise. As an int field it starts at 0, so it also reads as not
        /// available before InitializeExtensions has run.
        /// </summary>
        internal static int ExtensionState;
        /// <summary>
        /// Each slot is null until InitializeExtensions assigns it, and stays null if the driver
        /// lacks the function. The wrappers below call these slots without checking, so a null slot
        /// surfaces as NullReferenceException. The addresses come from the context that was current
        /// when InitializeExtensions ran.
        /// </summary>
        internal static ExtensionDelegate1 Extension1;
        internal static ExtensionDelegate2 Extension2;
        internal static ExtensionDelegate3 Extension3;
        /// <summary>
        /// Slots 4 to 127 have parameterless void delegate types. InitializeExtensions leaves them
        /// untouched, so they keep their default null.
        /// </summary>
        internal static ExtensionDelegate4 Extension4;
        internal static ExtensionDelegate5 Extension5;
        internal static ExtensionDelegate6 Extension6;
        internal static ExtensionDelegate7 Extension7;
        internal static ExtensionDelegate8 Extension8;
        internal static ExtensionDelegate9 Extension9;
        internal static ExtensionDelegate10 Extension10;
        internal static ExtensionDelegate11 Extension11;
        internal static ExtensionDelegate12 Extension12;
        internal static ExtensionDelegate13 Extension13;
        internal static ExtensionDelegate14 Extension14;
        internal static ExtensionDelegate15 Extension15;
        internal static ExtensionDelegate16 Extension16;
        internal static ExtensionDelegate17 Extension17;
        internal static ExtensionDelegate18 Extension18;
        internal static ExtensionDelegate19 Extension19;
        internal static ExtensionDelegate20 Extension20;
        internal static ExtensionDelegate21 Extension21;
        internal static ExtensionDelegate22 Extension22;
        internal static ExtensionDelegate23 Extension23;
        internal static ExtensionDelegate24 Extension24;
        internal static ExtensionDelegate25 Extension25;
        internal static ExtensionDelegate26 Extension26;
        internal static ExtensionDelegate27 Extension27;
        internal static ExtensionDelegate28 Extension28;
        internal static ExtensionDelegate29 Extension29;
        internal static ExtensionDelegate30 Extension30;
        internal static ExtensionDelegate31 Extension31;
        internal static ExtensionDelegate32 Extension32;
        internal static ExtensionDelegate33 Extension33;
        internal static ExtensionDelegate34 Extension34;
        internal static ExtensionDelegate35 Extension35;
        internal static ExtensionDelegate36 Extension36;
        internal static ExtensionDelegate37 Extension37;
        internal static ExtensionDelegate38 Extension38;
        internal static ExtensionDelegate39 Extension39;
        internal static ExtensionDelegate40 Extension40;
        internal static ExtensionDelegate41 Extension41;
        internal static ExtensionDelegate42 Extension42;
        internal static ExtensionDelegate43 Extension43;
        internal static ExtensionDelegate44 Extension44;
        internal static ExtensionDelegate45 Extension45;
        internal static ExtensionDelegate46 Extension46;
        internal static ExtensionDelegate47 Extension47;
        internal static ExtensionDelegate48 Extension48;
        internal static ExtensionDelegate49 Extension49;
        internal static ExtensionDelegate50 Extension50;
        internal static ExtensionDelegate51 Extension51;
        internal static ExtensionDelegate52 Extension52;
        internal static ExtensionDelegate53 Extension53;
        internal static ExtensionDelegate54 Extension54;
        internal static ExtensionDelegate55 Extension55;
        internal static ExtensionDelegate56 Extension56;
        internal static ExtensionDelegate57 Extension57;
        internal static ExtensionDelegate58 Extension58;
        internal static ExtensionDelegate59 Extension59;
        internal static ExtensionDelegate60 Extension60;
        internal static ExtensionDelegate61 Extension61;
        internal static ExtensionDelegate62 Extension62;
        internal static ExtensionDelegate63 Extension63;
        internal static ExtensionDelegate64 Extension64;
        internal static ExtensionDelegate65 Extension65;
        internal static ExtensionDelegate66 Extension66;
        internal static ExtensionDelegate67 Extension67;
        internal static ExtensionDelegate68 Extension68;
        internal static ExtensionDelegate69 Extension69;
        internal static ExtensionDelegate70 Extension70;
        internal static ExtensionDelegate71 Extension71;
        internal static ExtensionDelegate72 Extension72;
        internal static ExtensionDelegate73 Extension73;
        internal static ExtensionDelegate74 Extension74;
        internal static ExtensionDelegate75 Extension75;
        internal static ExtensionDelegate76 Extension76;
        internal static ExtensionDelegate77 Extension77;
        internal static ExtensionDelegate78 Extension78;
        internal static ExtensionDelegate79 Extension79;
        internal static ExtensionDelegate80 Extension80;
        internal static ExtensionDelegate81 Extension81;
        internal static ExtensionDelegate82 Extension82;
        internal static ExtensionDelegate83 Extension83;
        internal static ExtensionDelegate84 Extension84;
        internal static ExtensionDelegate85 Extension85;
        internal static ExtensionDelegate86 Extension86;
        internal static ExtensionDelegate87 Extension87;
        internal static ExtensionDelegate88 Extension88;
        internal static ExtensionDelegate89 Extension89;
        internal static ExtensionDelegate90 Extension90;
        internal static ExtensionDelegate91 Extension91;
        internal static ExtensionDelegate92 Extension92;
        internal static ExtensionDelegate93 Extension93;
        internal static ExtensionDelegate94 Extension94;
        internal static ExtensionDelegate95 Extension95;
        internal static ExtensionDelegate96 Extension96;
        internal static ExtensionDelegate97 Extension97;
        internal static ExtensionDelegate98 Extension98;
        internal static ExtensionDelegate99 Extension99;
        internal static ExtensionDelegate100 Extension100;
        internal static ExtensionDelegate101 Extension101;
        internal static ExtensionDelegate102 Extension102;
        internal static ExtensionDelegate103 Extension103;
        internal static ExtensionDelegate104 Extension104;
        internal static ExtensionDelegate105 Extension105;
        internal static ExtensionDelegate106 Extension106;
        internal static ExtensionDelegate107 Extension107;
        internal static ExtensionDelegate108 Extension108;
        internal static ExtensionDelegate109 Extension109;
        internal static ExtensionDelegate110 Extension110;
        internal static ExtensionDelegate111 Extension111;
        internal static ExtensionDelegate112 Extension112;
        internal static ExtensionDelegate113 Extension113;
        internal static ExtensionDelegate114 Extension114;
        internal static ExtensionDelegate115 Extension115;
        internal static ExtensionDelegate116 Extension116;
        internal static ExtensionDelegate117 Extension117;
        internal static ExtensionDelegate118 Extension118;
        internal static ExtensionDelegate119 Extension119;
        internal static ExtensionDelegate120 Extension120;
        internal static ExtensionDelegate121 Extension121;
        internal static ExtensionDelegate122 Extension122;
        internal static ExtensionDelegate123 Extension123;
        internal static ExtensionDelegate124 Extension124;
        internal static ExtensionDelegate125 Extension125;
        internal static ExtensionDelegate126 Extension126;
        internal static ExtensionDelegate127 Extension127;
        /// <summary>
        /// Handle of OpenGL32.dll as LoadLibrary returned it; 0 while the library is not loaded.
        /// The first RenderContext loads it and then calls InitializeExtensions.
        /// </summary>
        internal static int LibraryHandle;

        /// <summary>
        /// The client arrays given last to glColorPointer, glVertexPointer, glNormalPointer and
        /// glTexCoordPointer. The driver reads an array when drawing, after the pointer call has
        /// returned, so each stays pinned until the next call of the same pointer function.
        /// </summary>
        private static GCHandle _colorArray;
        /// <summary>
        /// The handles start as default GCHandle values, whose IsAllocated is false; PinClientArray
        /// treats that as nothing to free. Each static handle holds one array for the whole
        /// process, so two contexts or threads setting the same pointer replace each other's pinned
        /// array.
        /// </summary>
        private static GCHandle _vertexArray;
        private static GCHandle _normalArray;
        private static GCHandle _texCoordArray;

        /// <summary>
        /// Fills the extension slots that the wrappers below call: Extension1 glGenBuffers,
        /// Extension2 glBindBuffer, Extension3 glBufferData (OpenGL 1.5 buffer objects, reached
        /// only through wglGetProcAddress). A rendering context must be current. ExtensionState
        /// becomes 1 when all three were found, else 0.
        /// </summary>
        internal static void InitializeExtensions()
        {
            // All three lookups must run while the same context is current, because the addresses
            // wglGetProcAddress returns are only valid for contexts with that context's pixel
            // format.
            Extension1 = GetExtension<ExtensionDelegate1>("glGenBuffers");
            Extension2 = GetExtension<ExtensionDelegate2>("glBindBuffer");
            Extension3 = GetExtension<ExtensionDelegate3>("glBufferData");
            // After a partial lookup, the slots that were found stay set even though
            // ExtensionState is 0. ExtensionState, not any single non-null slot, tells whether all
            // three buffer wrappers can be used.
            ExtensionState = (Extension1 != null && Extension2 != null && Extension3 != null) ? 1 : 0;
        }

        /// <summary>
        /// Returns a delegate for the named entry point of the current context, null when the
        /// driver does not have it.
        /// </summary>
        private static T GetExtension<T>(string name) where T : class
        {
            // The address comes back as an int. The name is matched exactly, including case, and
            // only functions that the current context's driver provides are found.
            int address = WglNative.WglGetProcAddress(name);
            // Zero is the value treated as not found here; returning null leaves the slot empty,
            // which InitializeExtensions counts as missing.
            if (address == 0)
            {
                return null;
            }
            // Marshal.GetDelegateForFunctionPointer wraps the native address in an instance of the
            // given non-generic delegate type, whose signature decides how arguments are
            // marshaled. The result is typed Delegate, and C# allows casting it to the type
            // parameter T only through object, hence the double cast.
            return (T)(object)Marshal.GetDelegateForFunctionPointer(new IntPtr(address), typeof(T));
        }

        /// <summary>
        /// Generates n buffer object names into names (slot Extension1).
        /// </summary>
        internal static void glGenBuffers(int n, int[] names)
        {
            // Calls straight through Extension1; if InitializeExtensions has not run or did not
            // find the function, the slot is null and this throws NullReferenceException. The
            // driver writes n names into the array in place, so names needs at least n elements;
            // glGenBuffers(2, ids) with an int[2] fills ids[0] and ids[1] with nonzero names.
            Extension1(n, names);
        }

        /// <summary>
        /// Binds a buffer object to target, e.g. GL_ARRAY_BUFFER; 0 unbinds (slot Extension2).
        /// </summary>
        internal static void glBindBuffer(int target, int buffer)
        {
            // While a nonzero buffer is bound to GL_ARRAY_BUFFER, the pointer argument of
            // glVertexPointer and the other pointer calls is read as a byte offset into that
            // buffer. The Array wrappers below pass an address, so they point GL at the intended
            // array only while 0 is bound there.
            Extension2(target, buffer);
        }

        /// <summary>
        /// Copies the first bytes bytes of data into the buffer object bound to target (slot
        /// Extension3). The array is pinned only for the call: the driver has copied it when it
        /// returns. A null array only allocates the store.
        /// </summary>
        internal static void glBufferData(int target, int bytes, Array data, int usage)
        {
            // A default GCHandle has IsAllocated false, which lets the finally block tell whether
            // anything was pinned.
            GCHandle pinned = new GCHandle();
            if (data != null)
            {
                // Pinning fixes the array in place so the address handed to the driver cannot move
                // during the call. GCHandle.Alloc throws ArgumentException for arrays with
                // non-blittable elements; that happens before the try is entered, so nothing is
                // left to free.
                pinned = GCHandle.Alloc(data, GCHandleType.Pinned);
            }
            try
            {
                // bytes becomes a pointer-sized integer to match the size parameter of the
                // delegate. The driver reads bytes bytes from the start of the array without
                // knowing its length, so bytes must not exceed the array's byte length; an array
                // of 300 floats gives 1200.
                Extension3(target, new IntPtr(bytes), data != null ? pinned.AddrOfPinnedObject() : IntPtr.Zero, usage);
            }
            finally
            {
                // Freeing in finally releases the pin even when the native call throws, for
                // instance NullReferenceException from an empty slot.
                if (pinned.IsAllocated)
                {
                    pinned.Free();
                }
            }
        }

        /// <summary>
        /// Colour array from a managed array of blittable elements (e.g. RGBA[]). The array stays
        /// pinned until the next glColorPointer call with an array or null. Null means offset 0 into
        /// the buffer object bound to GL_ARRAY_BUFFER.
        /// </summary>
        internal static void glColorPointer(int size, int type, int stride, Array pointer)
        {
            // A null literal resolves to this overload, because IntPtr and int are value types; an
            // int literal such as 0 picks the int offset extern instead. PinClientArray runs
            // before the extern, so the new array is already pinned when the driver stores its
            // address.
            glColorPointer(size, type, stride, PinClientArray(ref _colorArray, pointer));
        }

        /// <summary>
        /// Vertex array from a managed array (e.g. Vector[] or float[]). The array stays pinned
        /// until the next glVertexPointer call with an array or null. Null means offset 0 into the
        /// buffer object bound to GL_ARRAY_BUFFER.
        /// </summary>
        internal static void glVertexPointer(int size, int type, int stride, Array pointer)
        {
            // Typical use: enable GL_VERTEX_ARRAY with glEnableClientState, call this with size 3,
            // GL_FLOAT and stride 0 for a tightly packed float[] of x, y, z triples, then call
            // glDrawArrays(GL_TRIANGLES, 0, count). With stride 0, GL computes 3 × 4 = 12 bytes
            // per vertex; a nonzero stride is the byte distance between vertex starts.
            glVertexPointer(size, type, stride, PinClientArray(ref _vertexArray, pointer));
        }

        /// <summary>
        /// Normal array from a managed array (e.g. Vector[]). The array stays pinned until the next
        /// glNormalPointer call with an array or null. Null means offset 0 into the buffer object
        /// bound to GL_ARRAY_BUFFER.
        /// </summary>
        internal static void glNormalPointer(int type, int stride, Array pointer)
        {
            // Normals always have three components, so unlike the other wrappers this one has no
            // size parameter. type is GL_FLOAT for a float[], or for a Vector[] whose elements
            // consist of three floats.
            glNormalPointer(type, stride, PinClientArray(ref _normalArray, pointer));
        }

        /// <summary>
        /// Texture coordinate array from a managed array (e.g. float[] or Vector2F[]). The array
        /// stays pinned until the next glTexCoordPointer call with an array or null. Null means
        /// offset 0 into the buffer object bound to GL_ARRAY_BUFFER.
        /// </summary>
        internal static void glTexCoordPointer(int size, int type, int stride, Array pointer)
        {
            // The coordinates go to the unit selected as client active texture. With size 2,
            // GL_FLOAT and stride 0, each vertex takes 8 bytes, so a float[2n] serves n vertices.
            glTexCoordPointer(size, type, stride, PinClientArray(ref _texCoordArray, pointer));
        }

        /// <summary>
        /// Unpins the array held in handle and pins data in its place; returns its address, or
        /// IntPtr.Zero for null.
        /// </summary>
        private static IntPtr PinClientArray(ref GCHandle handle, Array data)
        {
            // The previous array is unpinned first, even when data is that same array, which is
            // then pinned again; this keeps at most one pin per handle.
            if (handle.IsAllocated)
            {
                // handle is passed by ref, so Free clears the static field itself and its
                // IsAllocated becomes false. Freeing a copy would leave the field looking
                // allocated, and a later Free would release the same handle twice.
                handle.Free();
            }
            // Null returns IntPtr.Zero with nothing pinned, and the extern passes that to GL as
            // address 0.
            if (data == null)
            {
                return IntPtr.Zero;
            }
            // The pin lasts until a later call replaces it through this handle. Until then the
            // garbage collector can neither move nor collect the array.
            handle = GCHandle.Alloc(data, GCHandleType.Pinned);
            // AddrOfPinnedObject gives the address of element 0, not of the array header, which is
            // the start of the data that GL expects.
            return handle.AddrOfPinnedObject();
        }
        /// <summary>
        /// Every extern uses the DllImport defaults: the Winapi calling convention, which is
        /// stdcall on 32-bit Windows and matches the opengl32 exports, ANSI strings, and no
        /// SetLastError. Each entry point is looked up on its first call, so a missing export
        /// raises EntryPointNotFoundException at that call, not at load. Arrays of primitive
        /// numeric elements are pinned and passed by address for the duration of the call, so get
        /// functions write straight into them.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glAccum")]
        internal static extern void glAccum(int op, float value);



        /// <summary>
        /// A fragment passes when its alpha compares true against reference, which is clamped to 0
        /// to 1; the test acts only while GL_ALPHA_TEST is enabled. glAlphaFunc(GL_GREATER, 0.5f)
        /// discards fragments whose alpha is 0.5 or less.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glAlphaFunc")]
        internal static extern void glAlphaFunc(int func, float reference);



        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glAreTexturesResident")]
        internal static extern bool glAreTexturesResident(int count, uint[] textures, bool[] residences);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glArrayElement")]
        internal static extern void glArrayElement(int index);
        /// <summary>
        /// Between glBegin and glEnd, only vertex, colour, normal, texture coordinate, material,
        /// evaluator and call list commands are allowed; any other command, including glGetError,
        /// yields GL_INVALID_OPERATION.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glBegin")]
        internal static extern void glBegin(int mode);
        /// <summary>
        /// Binding a name not yet in use creates a texture object of that target, and 0 selects the
        /// default texture. Later glTexImage2D and glTexParameteri calls on the target affect the
        /// bound object.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glBindTexture")]
        internal static extern void glBindTexture(int target, uint texture);
        /// <summary>
        /// Draws a one-bit image at the current raster position in the current raster colour, then
        /// moves the raster position by xMove, yMove. Rows are read with GL_UNPACK_ALIGNMENT
        /// padding: a bitmap 10 pixels wide uses 2 bytes per row, but at the default alignment of 4
        /// the rows start every 4 bytes.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glBitmap")]
        internal static extern void glBitmap(int width, int height, float xOrigin, float yOrigin, float xMove, float yMove, byte[] bitmap);
        /// <summary>
        /// Sets how source and destination colours combine while GL_BLEND is enabled; the result is
        /// source × sourceFactor + destination × destinationFactor.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glBlendFunc")]
        internal static extern void glBlendFunc(int sourceFactor, int destinationFactor);
        /// <summary>
        /// Executes a display list compiled with glNewList; a name without a list is ignored.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glCallList")]
        internal static extern void glCallList(uint list);
        /// <summary>
        /// Executes count lists whose names are the array elements (type GL_INT), each added to the
        /// value set by glListBase.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glCallLists")]
        internal static extern void glCallLists(int count, int type, int[] lists);

        /// <summary>
        /// The string is marshaled as a null-terminated ANSI byte array, so type is
        /// GL_UNSIGNED_BYTE and count is the number of characters; each byte plus the glListBase
        /// value names a list. With glListBase(1000), "AB" runs lists 1065 and 1066, which is how
        /// text is drawn from one list per character.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glCallLists")]
        internal static extern void glCallLists(int count, int type, string lists);



        /// <summary>
        /// Clears the buffers named in mask, an OR of GL_COLOR_BUFFER_BIT, GL_DEPTH_BUFFER_BIT,
        /// GL_STENCIL_BUFFER_BIT and GL_ACCUM_BUFFER_BIT, to the values set by the glClear* calls.
        /// The scissor box and the write masks restrict it.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glClear")]
        internal static extern void glClear(int mask);
        /// <summary>
        /// Accumulation buffer clear value, each component clamped to -1 to 1.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glClearAccum")]
        internal static extern void glClearAccum(float red, float green, float blue, float alpha);
        /// <summary>
        /// Colour that glClear writes for GL_COLOR_BUFFER_BIT, each component clamped to 0 to 1.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glClearColor")]
        internal static extern void glClearColor(float red, float green, float blue, float alpha);
        /// <summary>
        /// Depth clear value, clamped to 0 to 1. 1 is the far end of the default glDepthRange, so
        /// after clearing to 1 with GL_LESS, any fragment nearer than the far plane passes.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glClearDepth")]
        internal static extern void glClearDepth(double depth);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glClearIndex")]
        internal static extern void glClearIndex(float index);
        /// <summary>
        /// Stencil clear value; only the low GL_STENCIL_BITS bits are kept.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glClearStencil")]
        internal static extern void glClearStencil(int stencil);
        /// <summary>
        /// equation holds four doubles a, b, c, d; points in eye space with a·x + b·y + c·z + d ≥ 0
        /// are kept. The plane is transformed by the inverse of the modelview matrix current at the
        /// time of the call.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glClipPlane")]
        internal static extern void glClipPlane(int plane, double[] equation);
        /// <summary>
        /// Integer colour components are mapped to 0 to 1 over their full range: glColor3ub(255,
        /// 128, 0) gives red 1.0, green 128 / 255 ≈ 0.502 and blue 0. For the signed types, the
        /// largest positive value maps to 1.0. Float and double values are used as given and
        /// clamped later.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glColor3b")]
        internal static extern void glColor3b(sbyte red, sbyte green, sbyte blue);
        /// <summary>
        /// The driver reads three sbytes starting at the referenced one, so the argument must be
        /// the first of three consecutive values, such as ref colors[i] of an sbyte array where i +
        /// 2 is within bounds.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glColor3bv")]
        internal static extern void glColor3bv(ref sbyte color);

        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glColor3d")]
        internal static extern void glColor3d(double red, double green, double blue);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glColor3dv")]
        internal static extern void glColor3dv(double[] color);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glColor3f")]
        internal static extern void glColor3f(float red, float green, float blue);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glColor3fv")]
        internal static extern void glColor3fv(float[] color);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glColor3i")]
        internal static extern void glColor3i(int red, int green, int blue);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glColor3iv")]
        internal static extern void glColor3iv(int[] color);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glColor3s")]
        internal static extern void glColor3s(short red, short green, short blue);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glColor3sv")]
        internal static extern void glColor3sv(short[] color);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glColor3ub")]
        internal static extern void glColor3ub(byte red, byte green, byte blue);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glColor3ubv")]
        internal static extern void glColor3ubv(byte[] color);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glColor3ui")]
        internal static extern void glColor3ui(uint red, uint green, uint blue);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glColor3uiv")]
        internal static extern void glColor3uiv(uint[] color);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glColor3us")]
        internal static extern void glColor3us(short red, ushort green, ushort blue);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glColor3usv")]
        internal static extern void glColor3usv(short[] color);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glColor4b")]
        internal static extern void glColor4b(sbyte red, sbyte green, sbyte blue, sbyte alpha);

        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glColor4bv")]
        internal static extern void glColor4bv(sbyte[] color);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glColor4d")]
        internal static extern void glColor4d(double red, double green, double blue, double alpha);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glColor4dv")]
        internal static extern void glColor4dv(double[] color);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glColor4f")]
        internal static extern void glColor4f(float red, float green, float blue, float alpha);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glColor4fv")]
        internal static extern void glColor4fv(float[] color);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glColor4i")]
        internal static extern void glColor4i(int red, int green, int blue, int alpha);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glColor4iv")]
        internal static extern void glColor4iv(int[] color);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glColor4s")]
        internal static extern void glColor4s(short red, short green, short blue, short alpha);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glColor4sv")]
        internal static extern void glColor4sv(short[] color);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glColor4ub")]
        internal static extern void glColor4ub(byte red, byte green, byte blue, byte alpha);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glColor4ubv")]
        internal static extern void glColor4ubv(byte[] color);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glColor4ui")]
        internal static extern void glColor4ui(uint red, uint green, uint blue, uint alpha);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glColor4uiv")]
        internal static extern void glColor4uiv(uint[] color);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glColor4us")]
        internal static extern void glColor4us(ushort red, ushort green, ushort blue, ushort alpha);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glColor4usv")]
        internal static extern void glColor4usv(ushort[] color);

        /// <summary>
        /// Enables or disables writing of each colour channel; glClear honours this mask too.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glColorMask")]
        internal static extern void glColorMask(bool red, bool green, bool blue, bool alpha);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glColorMaterial")]
        internal static extern void glColorMaterial(int face, int mode);
        /// <summary>
        /// Address form, called by the Array wrapper above after pinning. The memory must stay
        /// fixed until the last draw that reads the array.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glColorPointer")]
        internal static extern void glColorPointer(int size, int type, int stride, IntPtr pointer);
        /// <summary>
        /// Offset form, for use while a buffer is bound to GL_ARRAY_BUFFER; the int is the byte
        /// offset of the first colour in that buffer. For vertices of three position floats
        /// followed by four colour bytes, stride is 16 and the colour offset is 12.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glColorPointer")]
        internal static extern void glColorPointer(int size, int type, int stride, int offset);



        /// <summary>
        /// Copies a rectangle of the read buffer to the current raster position, passing it through
        /// pixel transfer and zoom; type picks GL_COLOR, GL_DEPTH or GL_STENCIL.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glCopyPixels")]
        internal static extern void glCopyPixels(int x, int y, int width, int height, int type);
        /// <summary>
        /// These copy a rectangle of the read buffer into a texture level. The TexImage forms
        /// define the level; the TexSubImage forms overwrite part of a level that must already
        /// exist.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glCopyTexImage1D")]
        internal static extern void glCopyTexImage1D(int target, int level, int internalFormat, int x, int y, int width, int border);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glCopyTexImage2D")]
        internal static extern void glCopyTexImage2D(int target, int level, int internalFormat, int x, int y, int width, int height, int border);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glCopyTexSubImage1D")]
        internal static extern void glCopyTexSubImage1D(int target, int level, int xOffset, int x, int y, int width);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glCopyTexSubImage2D")]
        internal static extern void glCopyTexSubImage2D(int target, int level, int xOffset, int yOffset, int x, int y, int width, int height);
        /// <summary>
        /// Takes GL_FRONT, GL_BACK or GL_FRONT_AND_BACK; it takes effect only while GL_CULL_FACE is
        /// enabled.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glCullFace")]
        internal static extern void glCullFace(int mode);
        /// <summary>
        /// Deletes range consecutive lists starting at list; names without a list are skipped.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glDeleteLists")]
        internal static extern void glDeleteLists(uint list, int range);
        /// <summary>
        /// Deleting a bound texture reverts its target to texture 0, and names that are not
        /// textures are ignored. The ref overload deletes a single name: glDeleteTextures(1, ref
        /// id).
        /// </summary>
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glDeleteTextures")]
        internal static extern void glDeleteTextures(int count, int[] textures);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glDeleteTextures")]
        internal static extern void glDeleteTextures(int count, ref int texture);
        /// <summary>
        /// Selects the depth test comparison, effective only while GL_DEPTH_TEST is enabled.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glDepthFunc")]
        internal static extern void glDepthFunc(int func);
        /// <summary>
        /// false stops depth writes without disabling the test; a common way to draw transparent
        /// surfaces after the opaque ones.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glDepthMask")]
        internal static extern void glDepthMask(bool flag);
        /// <summary>
        /// Maps normalized device depth from -1 to 1 onto the range zNear to zFar; both are clamped
        /// to 0 to 1, and the default is 0 to 1.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glDepthRange")]
        internal static extern void glDepthRange(double zNear, double zFar);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glDisable")]
        internal static extern void glDisable(int capability);

        /// <summary>
        /// Disabling a client array makes draws use the current value instead, for colours the
        /// value from the last glColor call.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glDisableClientState")]
        internal static extern void glDisableClientState(int array);

        /// <summary>
        /// Draws count consecutive vertices, starting at index first, from every enabled client
        /// array; with GL_TRIANGLES and count 6, vertices first to first + 5 form two triangles.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glDrawArrays")]
        internal static extern void glDrawArrays(int mode, int first, int count);

        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glDrawBuffer")]
        internal static extern void glDrawBuffer(int mode);
        /// <summary>
        /// Draws count vertices whose indices come from the array. The marshaler pins the array
        /// only for the call, which is enough because client-side indices are read before the call
        /// returns. type must be GL_UNSIGNED_INT to match int elements.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glDrawElements")]
        internal static extern void glDrawElements(int mode, int count, int type, int[] indices);
        /// <summary>
        /// Address form, for index memory that the caller keeps fixed.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glDrawElements")]
        internal static extern void glDrawElements(int mode, int count, int type, IntPtr indices);
        /// <summary>
        /// Offset form, for a buffer bound to GL_ELEMENT_ARRAY_BUFFER; the int is the byte offset
        /// of the first index, so skipping six GL_UNSIGNED_INT indices means an offset of 6 × 4 =
        /// 24.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glDrawElements")]
        internal static extern void glDrawElements(int mode, int count, int type, int offset);

        /// <summary>
        /// Writes the pixels at the current raster position, read with the unpack settings; if the
        /// raster position is outside the view volume, the call draws nothing.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glDrawPixels")]
        internal static extern void glDrawPixels(int width, int height, int format, int type, byte[] pixels);

        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glEdgeFlag")]
        internal static extern void glEdgeFlag(bool flag);
        /// <summary>
        /// Edge flags mark which polygon edges glPolygonMode(GL_LINE) draws. The address form needs
        /// memory that stays fixed; the offset form below reads from the buffer bound to
        /// GL_ARRAY_BUFFER.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glEdgeFlagPointer")]
        internal static extern void glEdgeFlagPointer(int stride, IntPtr pointer);

        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glEdgeFlagPointer")]
        internal static extern void glEdgeFlagPointer(int stride, int offset);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glEdgeFlagv")]
        internal static extern void glEdgeFlagv(bool[] flag);
        /// <summary>
        /// Enables a server capability such as GL_DEPTH_TEST, GL_BLEND or GL_LIGHT0; client arrays
        /// use glEnableClientState instead.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glEnable")]
        internal static extern void glEnable(int capability);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glEnableClientState")]
        internal static extern void glEnableClientState(int array);
        /// <summary>
        /// Closes a glBegin; if the vertex count does not fit the mode, the incomplete primitive is
        /// dropped.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glEnd")]
        internal static extern void glEnd();
        /// <summary>
        /// Ends the list opened by glNewList; calling it with no list open yields
        /// GL_INVALID_OPERATION.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glEndList")]
        internal static extern void glEndList();
        /// <summary>
        /// These evaluate the enabled maps at one parameter value, with the same effect as the
        /// matching vertex, normal, colour or texture coordinate calls. They are meant for use
        /// inside glBegin and glEnd.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glEvalCoord1d")]
        internal static extern void glEvalCoord1d(double u);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glEvalCoord1dv")]
        internal static extern void glEvalCoord1dv(double[] u);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glEvalCoord1f")]
        internal static extern void glEvalCoord1f(float u);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glEvalCoord1fv")]
        internal static extern void glEvalCoord1fv(float[] u);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glEvalCoord2d")]
        internal static extern void glEvalCoord2d(double u, double v);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glEvalCoord2dv")]
        internal static extern void glEvalCoord2dv(double[] u);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glEvalCoord2f")]
        internal static extern void glEvalCoord2f(float u, float v);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glEvalCoord2fv")]
        internal static extern void glEvalCoord2fv(ref float u);
        /// <summary>
        /// Evaluates the grid set by glMapGrid between steps i1 and i2. After glMapGrid1f(20, 0,
        /// 1), glEvalMesh1(GL_LINE, 0, 20) draws a strip through 21 points at u = 0, 0.05, ..., 1.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glEvalMesh1")]
        internal static extern void glEvalMesh1(int mode, int i1, int i2);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glEvalMesh2")]
        internal static extern void glEvalMesh2(int mode, int i1, int i2, int j1, int j2);
        /// <summary>
        /// Evaluates a single point at step i (and j) of the current grid, usually inside glBegin
        /// and glEnd.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glEvalPoint1")]
        internal static extern void glEvalPoint1(int i);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glEvalPoint2")]
        internal static extern void glEvalPoint2(int i, int j);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glFeedbackBuffer")]
        internal static extern void glFeedbackBuffer(int size, int type, float[] buffer);
        /// <summary>
        /// glFinish blocks until every earlier command has completed. glFlush only ensures they
        /// will complete in finite time and returns at once.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glFinish")]
        internal static extern void glFinish();
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glFlush")]
        internal static extern void glFlush();
        /// <summary>
        /// Fog parameters; fog appears only while GL_FOG is enabled.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glFogf")]
        internal static extern void glFogf(int name, float param);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glFogfv")]
        internal static extern void glFogfv(int name, float[] parameters);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glFogi")]
        internal static extern void glFogi(int name, int param);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glFogiv")]
        internal static extern void glFogiv(int name, int[] parameters);
        /// <summary>
        /// Chooses whether GL_CW or GL_CCW winding counts as front-facing.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glFrontFace")]
        internal static extern void glFrontFace(int mode);
        /// <summary>
        /// Multiplies the current matrix by a perspective projection. zNear and zFar are distances
        /// and must both be positive. Depth precision drops as zFar / zNear grows; a range of 0.1
        /// to 1000 spends most of it close to the camera.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glFrustum")]
        internal static extern void glFrustum(double left, double right, double bottom, double top, double zNear, double zFar);

        /// <summary>
        /// Reserves range consecutive list names and returns the first, or 0 when that many are not
        /// free; if glGenLists(3) returns n, the lists are n, n + 1 and n + 2.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glGenLists")]
        internal static extern uint glGenLists(int range);

        /// <summary>
        /// Writes count unused texture names into the array, or a single name through the ref
        /// overload; a name becomes a texture object only when it is first bound.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glGenTextures")]
        internal static extern void glGenTextures(int count, uint[] textures);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glGenTextures")]
        internal static extern void glGenTextures(int count, ref uint texture);
        /// <summary>
        /// State getters. The array must be large enough for the number of values name has, because
        /// the driver writes that many elements without knowing the array length.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glGetBooleanv")]
        internal static extern void glGetBooleanv(int name, bool[] parameters);
        /// <summary>
        /// Returns the four plane coefficients in eye space.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glGetClipPlane")]
        internal static extern void glGetClipPlane(int plane, double[] equation);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glGetDoublev")]
        internal static extern void glGetDoublev(int name, double[] parameters);
        /// <summary>
        /// Returns one pending error flag and clears it; called between glBegin and glEnd, it fails
        /// itself with GL_INVALID_OPERATION.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glGetError")]
        internal static extern int glGetError();
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glGetFloatv")]
        internal static extern void glGetFloatv(int name, float[] parameters);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glGetIntegerv")]
        internal static extern void glGetIntegerv(int name, int[] parameters);
        /// <summary>
        /// Read back light parameters; GL_POSITION and GL_SPOT_DIRECTION come back in eye
        /// coordinates, as transformed when they were set.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glGetLightfv")]
        internal static extern void glGetLightfv(int light, int name, float[] parameters);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glGetLightiv")]
        internal static extern void glGetLightiv(int light, int name, int[] parameters);
        /// <summary>
        /// Evaluator queries; the number of values depends on the query and the target, for example
        /// one order value per dimension.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glGetMapdv")]
        internal static extern void glGetMapdv(int target, int query, double[] values);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glGetMapfv")]
        internal static extern void glGetMapfv(int target, int query, float[] values);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glGetMapiv")]
        internal static extern void glGetMapiv(int target, int query, int[] values);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glGetMaterialfv")]
        internal static extern void glGetMaterialfv(int face, int name, float[] parameters);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glGetMaterialiv")]
        internal static extern void glGetMaterialiv(int face, int name, int[] parameters);
        /// <summary>
        /// Read pixel maps; the array needs as many entries as the matching _SIZE query reports.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glGetPixelMapfv")]
        internal static extern void glGetPixelMapfv(int map, float[] values);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glGetPixelMapuiv")]
        internal static extern void glGetPixelMapuiv(int map, uint[] values);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glGetPixelMapusv")]
        internal static extern void glGetPixelMapusv(int map, ushort[] values);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glGetPointerv")]
        internal static extern void glGetPointerv(int name, ref int pointer);
        /// <summary>
        /// Reads the current 32 × 32 stipple into mask, packed with the pack settings: 128 bytes at
        /// one bit per pixel.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glGetPolygonStipple")]
        internal static extern void glGetPolygonStipple(byte[] mask);
        /// <summary>
        /// Texture environment and generation queries; GL_TEXTURE_ENV_COLOR, for example, returns
        /// four floats.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glGetTexEnvfv")]
        internal static extern void glGetTexEnvfv(int target, int name, float[] parameters);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glGetTexEnviv")]
        internal static extern void glGetTexEnviv(int target, int name, int[] parameters);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glGetTexGendv")]
        internal static extern void glGetTexGendv(int coord, int name, double[] parameters);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glGetTexGenfv")]
        internal static extern void glGetTexGenfv(int coord, int name, float[] parameters);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glGetTexGeniv")]
        internal static extern void glGetTexGeniv(int coord, int name, int[] parameters);
        /// <summary>
        /// Copies a texture level into memory at pixels. The caller keeps that memory valid and
        /// sized for the level's width × height × bytes per pixel under the pack settings.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glGetTexImage")]
        internal static extern void glGetTexImage(int target, int level, int format, int type, IntPtr pixels);
        /// <summary>
        /// Per-level parameters such as width, height and component sizes; a level that was never
        /// defined reports 0.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glGetTexLevelParameterfv")]
        internal static extern void glGetTexLevelParameterfv(int target, int level, int name, float[] parameters);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glGetTexLevelParameteriv")]
        internal static extern void glGetTexLevelParameteriv(int target, int level, int name, int[] parameters);
        /// <summary>
        /// Parameters of the texture object bound to target.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glGetTexParameterfv")]
        internal static extern void glGetTexParameterfv(int target, int name, float[] parameters);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glGetTexParameteriv")]
        internal static extern void glGetTexParameteriv(int target, int name, int[] parameters);
        /// <summary>
        /// Sets a hint, which drivers may ignore.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glHint")]
        internal static extern void glHint(int target, int mode);
        /// <summary>
        /// Index mask and per-vertex colour index calls, which take effect only in colour-index
        /// mode.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glIndexMask")]
        internal static extern void glIndexMask(uint mask);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glIndexPointer")]
        internal static extern void glIndexPointer(int type, int stride, int[] pointer);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glIndexd")]
        internal static extern void glIndexd(double index);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glIndexdv")]
        internal static extern void glIndexdv(double[] index);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glIndexf")]
        internal static extern void glIndexf(float index);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glIndexfv")]
        internal static extern void glIndexfv(float[] index);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glIndexi")]
        internal static extern void glIndexi(int index);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glIndexiv")]
        internal static extern void glIndexiv(int[] index);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glIndexs")]
        internal static extern void glIndexs(short index);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glIndexsv")]
        internal static extern void glIndexsv(short[] index);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glIndexub")]
        internal static extern void glIndexub(byte index);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glIndexubv")]
        internal static extern void glIndexubv(byte[] index);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glInitNames")]
        internal static extern void glInitNames();
        /// <summary>
        /// Sets up the vertex, normal, colour and texture coordinate arrays from one block in a
        /// single call, and enables or disables the client arrays that the format names. The
        /// address form needs fixed memory; the offset form reads from the buffer bound to
        /// GL_ARRAY_BUFFER.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glInterleavedArrays")]
        internal static extern void glInterleavedArrays(int format, int stride, IntPtr pointer);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glInterleavedArrays")]
        internal static extern void glInterleavedArrays(int format, int stride, int offset);
        /// <summary>
        /// Reports whether a capability is enabled; a value that is not a capability gives
        /// GL_INVALID_ENUM.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glIsEnabled")]
        internal static extern bool glIsEnabled(int capability);
        /// <summary>
        /// Returns true only for a name that has a list or texture object; a name returned by
        /// glGenTextures but never bound still reports false from glIsTexture.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glIsList")]
        internal static extern bool glIsList(uint list);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glIsTexture")]
        internal static extern bool glIsTexture(uint texture);
        /// <summary>
        /// Light model parameters; GL_LIGHT_MODEL_AMBIENT takes four floats through glLightModelfv.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glLightModelf")]
        internal static extern void glLightModelf(int name, float param);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glLightModelfv")]
        internal static extern void glLightModelfv(int name, float[] parameters);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glLightModeli")]
        internal static extern void glLightModeli(int name, int param);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glLightModeliv")]
        internal static extern void glLightModeliv(int name, int[] parameters);
        /// <summary>
        /// Light parameters, where light is GL_LIGHT0 + i.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glLightf")]
        internal static extern void glLightf(int light, int name, float param);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glLightfv")]
        internal static extern void glLightfv(int light, int name, float[] parameters);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glLighti")]
        internal static extern void glLighti(int light, int name, int param);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glLightiv")]
        internal static extern void glLightiv(int light, int name, int[] parameters);
        /// <summary>
        /// factor, from 1 to 256, repeats each bit of the 16-bit pattern, which is read from the
        /// lowest bit first. Pattern 0x00FF (255) draws 8 pixels and skips 8; factor 2 makes that
        /// 16 and 16. Stippling needs GL_LINE_STIPPLE enabled.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glLineStipple")]
        internal static extern void glLineStipple(int factor, ushort pattern);
        /// <summary>
        /// Sets the line width, limited to GL_ALIASED_LINE_WIDTH_RANGE, or to
        /// GL_SMOOTH_LINE_WIDTH_RANGE with smoothing on.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glLineWidth")]
        internal static extern void glLineWidth(float width);
        /// <summary>
        /// Sets the offset added to every name passed to glCallLists.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glListBase")]
        internal static extern void glListBase(int listBase);
        /// <summary>
        /// Replaces the matrix selected by glMatrixMode with the identity.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glLoadIdentity")]
        internal static extern void glLoadIdentity();
        /// <summary>
        /// Replaces the current matrix with sixteen values in column-major order. Elements 12, 13
        /// and 14 hold the translation, so a translation by (5, 0, 0) is the identity with element
        /// 12 set to 5.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glLoadMatrixd")]
        internal static extern void glLoadMatrixd(double[] matrix);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glLoadMatrixf")]
        internal static extern void glLoadMatrixf(float[] matrix);
        /// <summary>
        /// Replaces the top of the selection name stack; if the stack is empty, this yields
        /// GL_INVALID_OPERATION.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glLoadName")]
        internal static extern void glLoadName(uint name);
        /// <summary>
        /// Selects the logic operation used while GL_COLOR_LOGIC_OP is enabled.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glLogicOp")]
        internal static extern void glLogicOp(int opcode);
        /// <summary>
        /// Defines a one-dimensional evaluator: order control points, stride values apart, mapped
        /// over the range u1 to u2.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glMap1d")]
        internal static extern void glMap1d(int target, double u1, double u2, int stride, int order, double[] points);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glMap1f")]
        internal static extern void glMap1f(int target, float u1, float u2, int stride, int order, float[] points);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glMap2d")]
        internal static extern void glMap2d(int target, double u1, double u2, int uStride, int uOrder, double v1, double v2, int vStride, int vOrder, double[] points);
        /// <summary>
        /// The three-dimensional array marshals as its elements in row-major order. For a float[4,
        /// 4, 3] used with GL_MAP2_VERTEX_3 and the first index as u, element [i, j, k] sits at (i
        /// × 4 + j) × 3 + k. That makes uStride 12 and vStride 3, with both orders 4.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glMap2f")]
        internal static extern void glMap2f(int target, float u1, float u2, int uStride, int uOrder, float v1, float v2, int vStride, int vOrder, float[,,] points);
        /// <summary>
        /// Define the evenly spaced grid that glEvalMesh and glEvalPoint step through: count steps
        /// from u1 to u2, and for two-dimensional grids from v1 to v2.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glMapGrid1d")]
        internal static extern void glMapGrid1d(int count, double u1, double u2);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glMapGrid1f")]
        internal static extern void glMapGrid1f(int count, float u1, float u2);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glMapGrid2d")]
        internal static extern void glMapGrid2d(int uCount, double u1, double u2, int vCount, double v1, double v2);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glMapGrid2f")]
        internal static extern void glMapGrid2f(int uCount, float u1, float u2, int vCount, float v1, float v2);
        /// <summary>
        /// Material parameters; face is GL_FRONT, GL_BACK or GL_FRONT_AND_BACK.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glMaterialf")]
        internal static extern void glMaterialf(int face, int name, float param);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glMaterialfv")]
        internal static extern void glMaterialfv(int face, int name, float[] parameters);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glMateriali")]
        internal static extern void glMateriali(int face, int name, int param);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glMaterialiv")]
        internal static extern void glMaterialiv(int face, int name, int[] parameters);
        /// <summary>
        /// Selects GL_MODELVIEW, GL_PROJECTION or GL_TEXTURE as the target of later matrix calls.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glMatrixMode")]
        internal static extern void glMatrixMode(int mode);
        /// <summary>
        /// Multiplies the current matrix on the right by sixteen column-major values, so the new
        /// transform applies to vertices before the existing one.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glMultMatrixd")]
        internal static extern void glMultMatrixd(double[] matrix);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glMultMatrixf")]
        internal static extern void glMultMatrixf(float[] matrix);
        /// <summary>
        /// Opens recording of a list; nesting glNewList is an error. The list stores copies of the
        /// values that client arrays held at record time.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glNewList")]
        internal static extern void glNewList(uint list, int mode);
        /// <summary>
        /// Byte normals map the signed range so that 127 becomes 1.0 and -128 becomes -1.0. Integer
        /// normals are not normalized unless GL_NORMALIZE or GL_RESCALE_NORMAL is on.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glNormal3b")]
        internal static extern void glNormal3b(sbyte nx, sbyte ny, sbyte nz);

        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glNormal3bv")]
        internal static extern void glNormal3bv(sbyte[] normal);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glNormal3d")]
        internal static extern void glNormal3d(double nx, double ny, double nz);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glNormal3dv")]
        internal static extern void glNormal3dv(double[] normal);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glNormal3f")]
        internal static extern void glNormal3f(float nx, float ny, float nz);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glNormal3fv")]
        internal static extern void glNormal3fv(float[] normal);
        /// <summary>
        /// Passes the address of the Vector, from which the driver reads three floats, so this
        /// overload depends on Vector starting with three consecutive float fields.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glNormal3fv")]
        internal static extern void glNormal3fv(ref TeldeVo.Geometry.Vector normal);

        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glNormal3i")]
        internal static extern void glNormal3i(int nx, int ny, int nz);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glNormal3iv")]
        internal static extern void glNormal3iv(int[] normal);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glNormal3s")]
        internal static extern void glNormal3s(short nx, short ny, short nz);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glNormal3sv")]
        internal static extern void glNormal3sv(short[] normal);
        /// <summary>
        /// Address and offset forms of the normal pointer; the Array wrapper above pins a managed
        /// array and calls the address form.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glNormalPointer")]
        internal static extern void glNormalPointer(int type, int stride, IntPtr pointer);

        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glNormalPointer")]
        internal static extern void glNormalPointer(int type, int stride, int offset);
        /// <summary>
        /// Multiplies the current matrix by a parallel projection that maps the box from left to
        /// right, bottom to top and -zNear to -zFar onto the unit cube; unlike glFrustum, zNear may
        /// be zero or negative.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glOrtho")]
        internal static extern void glOrtho(double left, double right, double bottom, double top, double zNear, double zFar);
        /// <summary>
        /// Places token in the feedback buffer after GL_PASS_THROUGH_TOKEN, to mark a position in
        /// the stream.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glPassThrough")]
        internal static extern void glPassThrough(float token);
        /// <summary>
        /// Loads a pixel map of size entries.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glPixelMapfv")]
        internal static extern void glPixelMapfv(int map, int size, float[] values);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glPixelMapuiv")]
        internal static extern void glPixelMapuiv(int map, int size, uint[] values);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glPixelMapusv")]
        internal static extern void glPixelMapusv(int map, int size, ushort[] values);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glPixelStoref")]
        internal static extern void glPixelStoref(int name, float param);
        /// <summary>
        /// Sets pixel store parameters, such as the unpack alignment that tightly packed byte[]
        /// images need.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glPixelStorei")]
        internal static extern void glPixelStorei(int name, int param);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glPixelTransferf")]
        internal static extern void glPixelTransferf(int name, float param);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glPixelTransferi")]
        internal static extern void glPixelTransferi(int name, int param);
        /// <summary>
        /// Scales pixels drawn by glDrawPixels and glCopyPixels; a y factor of -1 flips the image
        /// vertically.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glPixelZoom")]
        internal static extern void glPixelZoom(float xFactor, float yFactor);
        /// <summary>
        /// Sets the point diameter in pixels, which must be greater than 0.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glPointSize")]
        internal static extern void glPointSize(float size);
        /// <summary>
        /// Chooses point, line or fill drawing for face.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glPolygonMode")]
        internal static extern void glPolygonMode(int face, int mode);
        /// <summary>
        /// While polygon offset is enabled, depth is shifted by factor × slope + units × the
        /// smallest resolvable depth difference. glPolygonOffset(1, 1) is a common setting for
        /// pushing filled faces behind their outlines.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glPolygonOffset")]
        internal static extern void glPolygonOffset(float factor, float units);
        /// <summary>
        /// mask holds a 32 × 32 one-bit pattern, 128 bytes at the default unpack alignment, applied
        /// while GL_POLYGON_STIPPLE is enabled.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glPolygonStipple")]
        internal static extern void glPolygonStipple(byte[] mask);
        /// <summary>
        /// Restore the state saved by the matching push; popping an empty stack gives
        /// GL_STACK_UNDERFLOW and changes nothing.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glPopAttrib")]
        internal static extern void glPopAttrib();
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glPopClientAttrib")]
        internal static extern void glPopClientAttrib();
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glPopMatrix")]
        internal static extern void glPopMatrix();
        /// <summary>
        /// Removes the top selection name.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glPopName")]
        internal static extern void glPopName();
        /// <summary>
        /// Sets priorities from 0 to 1, one per texture name, which guide which textures stay
        /// resident.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glPrioritizeTextures")]
        internal static extern void glPrioritizeTextures(int count, uint[] textures, float[] priorities);
        /// <summary>
        /// Saves the state groups in mask. The server mask is an int, while the client mask below
        /// is a uint so that it can hold GL_CLIENT_ALL_ATTRIB_BITS.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glPushAttrib")]
        internal static extern void glPushAttrib(int mask);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glPushClientAttrib")]
        internal static extern void glPushClientAttrib(uint mask);
        /// <summary>
        /// Duplicates the top of the current matrix stack. The modelview stack holds at least 32
        /// entries; the projection and texture stacks hold at least 2.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glPushMatrix")]
        internal static extern void glPushMatrix();
        /// <summary>
        /// Pushes a selection name; this applies in the GL_SELECT render mode.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glPushName")]
        internal static extern void glPushName(uint name);
        /// <summary>
        /// Sets the raster position used by glDrawPixels, glBitmap and glCopyPixels. It is
        /// transformed like a vertex, and if it falls outside the view volume it becomes invalid
        /// and those calls draw nothing.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glRasterPos2d")]
        internal static extern void glRasterPos2d(double x, double y);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glRasterPos2dv")]
        internal static extern void glRasterPos2dv(double[] position);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glRasterPos2f")]
        internal static extern void glRasterPos2f(float x, float y);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glRasterPos2fv")]
        internal static extern void glRasterPos2fv(float[] position);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glRasterPos2i")]
        internal static extern void glRasterPos2i(int x, int y);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glRasterPos2iv")]
        internal static extern void glRasterPos2iv(int[] position);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glRasterPos2s")]
        internal static extern void glRasterPos2s(short x, short y);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glRasterPos2sv")]
        internal static extern void glRasterPos2sv(short[] position);
        /// <summary>
        /// Three- and four-component forms; the shorter forms set z to 0 and w to 1.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glRasterPos3d")]
        internal static extern void glRasterPos3d(double x, double y, double z);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glRasterPos3dv")]
        internal static extern void glRasterPos3dv(double[] position);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glRasterPos3f")]
        internal static extern void glRasterPos3f(float x, float y, float z);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glRasterPos3fv")]
        internal static extern void glRasterPos3fv(float[] position);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glRasterPos3i")]
        internal static extern void glRasterPos3i(int x, int y, int z);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glRasterPos3iv")]
        internal static extern void glRasterPos3iv(int[] position);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glRasterPos3s")]
        internal static extern void glRasterPos3s(short x, short y, short z);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glRasterPos3sv")]
        internal static extern void glRasterPos3sv(short[] position);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glRasterPos4d")]
        internal static extern void glRasterPos4d(double x, double y, double z, double w);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glRasterPos4dv")]
        internal static extern void glRasterPos4dv(double[] position);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glRasterPos4f")]
        internal static extern void glRasterPos4f(float x, float y, float z, float w);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glRasterPos4fv")]
        internal static extern void glRasterPos4fv(float[] position);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glRasterPos4i")]
        internal static extern void glRasterPos4i(int x, int y, int z, int w);

        /// <summary>
        ///   <para>Coordonnee d'image pour l'emplacement de l'image.</para>
        /// </summary>
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glRasterPos4iv")]
        internal static extern void glRasterPos4iv(int[] position);



        /// <summary>
        /// w is the homogeneous coordinate that divides x, y and z.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glRasterPos4s")]
        internal static extern void glRasterPos4s(short x, short y, short z, short w);

        /// <summary>
        ///   <para>Coordonnee d'image pour l'emplacement de l'image.</para>
        /// </summary>
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glRasterPos4sv")]
        internal static extern void glRasterPos4sv(short[] position);



        /// <summary>
        /// Selects the buffer that glReadPixels and glCopyPixels read from.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glReadBuffer")]
        internal static extern void glReadBuffer(int mode);
        /// <summary>
        /// Writes pixels of the read buffer into pixels, starting at the lower-left corner, rows
        /// from bottom to top. The array must hold width × height × bytes per pixel, with rows
        /// padded to GL_PACK_ALIGNMENT; 640 × 480 in GL_RGBA and GL_UNSIGNED_BYTE needs 640 × 480 ×
        /// 4 = 1,228,800 bytes.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glReadPixels")]
        internal static extern void glReadPixels(int x, int y, int width, int height, int format, int type, byte[] pixels);
        /// <summary>
        /// Draws a filled, axis-aligned rectangle from corner (x1, y1) to corner (x2, y2) at z = 0,
        /// like a glBegin(GL_POLYGON) with four vertices.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glRectd")]
        internal static extern void glRectd(double x1, double y1, double x2, double y2);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glRectdv")]
        internal static extern void glRectdv(double[] corner1, double[] corner2);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glRectf")]
        internal static extern void glRectf(float x1, float y1, float x2, float y2);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glRectfv")]
        internal static extern void glRectfv(float[] corner1, float[] corner2);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glRecti")]
        internal static extern void glRecti(int x1, int y1, int x2, int y2);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glRectiv")]
        internal static extern void glRectiv(int[] corner1, int[] corner2);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glRects")]
        internal static extern void glRects(short x1, short y1, short x2, short y2);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glRectsv")]
        internal static extern void glRectsv(short[] corner1, short[] corner2);
        /// <summary>
        /// Returns the number of records written while in the mode being left; entering a mode
        /// returns 0.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glRenderMode")]
        internal static extern int glRenderMode(int mode);
        /// <summary>
        /// Multiplies the current matrix by a rotation of angle degrees about the axis (x, y, z),
        /// counter-clockwise when seen from the axis tip looking towards the origin.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glRotated")]
        internal static extern void glRotated(double angle, double x, double y, double z);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glRotatef")]
        internal static extern void glRotatef(float angle, float x, float y, float z);
        /// <summary>
        /// Multiplies the current matrix by a scale; non-uniform scaling changes normal lengths,
        /// which GL_NORMALIZE corrects.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glScaled")]
        internal static extern void glScaled(double x, double y, double z);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glScalef")]
        internal static extern void glScalef(float x, float y, float z);
        /// <summary>
        /// Sets the scissor box in window pixels, origin at the lower left; it applies only while
        /// GL_SCISSOR_TEST is enabled.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glScissor")]
        internal static extern void glScissor(int x, int y, int width, int height);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glSelectBuffer")]
        internal static extern void glSelectBuffer(int size, int[] buffer);
        /// <summary>
        /// GL keeps this address and writes hit records to it until glRenderMode leaves GL_SELECT,
        /// so the memory must stay fixed for that whole span. Each record is a name count, a
        /// minimum depth, a maximum depth, then the names.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glSelectBuffer")]
        internal static extern void glSelectBuffer(int size, IntPtr buffer);
        /// <summary>
        /// Takes GL_FLAT or GL_SMOOTH.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glShadeModel")]
        internal static extern void glShadeModel(int mode);
        /// <summary>
        /// A fragment passes when (reference &amp; mask) compares true, using func, against (stored
        /// value &amp; mask).
        /// </summary>
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glStencilFunc")]
        internal static extern void glStencilFunc(int func, int reference, uint mask);
        /// <summary>
        /// Sets which bits of the stencil buffer can be written.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glStencilMask")]
        internal static extern void glStencilMask(uint mask);
        /// <summary>
        /// Set the actions on the stored stencil value for three cases: the stencil test fails, the
        /// stencil test passes but the depth test fails, and both pass.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glStencilOp")]
        internal static extern void glStencilOp(int fail, int depthFail, int depthPass);
        /// <summary>
        /// These set the current texture coordinate of the active texture unit; the shorter forms
        /// set t and r to 0 and q to 1.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glTexCoord1d")]
        internal static extern void glTexCoord1d(double s);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glTexCoord1dv")]
        internal static extern void glTexCoord1dv(double[] coords);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glTexCoord1f")]
        internal static extern void glTexCoord1f(float s);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glTexCoord1fv")]
        internal static extern void glTexCoord1fv(float[] coords);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glTexCoord1i")]
        internal static extern void glTexCoord1i(int s);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glTexCoord1iv")]
        internal static extern void glTexCoord1iv(int[] coords);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glTexCoord1s")]
        internal static extern void glTexCoord1s(short s);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glTexCoord1sv")]
        internal static extern void glTexCoord1sv(short[] coords);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glTexCoord2d")]
        internal static extern void glTexCoord2d(double s, double t);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glTexCoord2dv")]
        internal static extern void glTexCoord2dv(double[] coords);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glTexCoord2f")]
        internal static extern void glTexCoord2f(float s, float t);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glTexCoord2f")]
        internal static extern void glTexCoord2f(TeldeVo.Geometry.Vector2F coords);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glTexCoord2fv")]
        internal static extern void glTexCoord2fv(float[] coords);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glTexCoord2i")]
        internal static extern void glTexCoord2i(int s, int t);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glTexCoord2iv")]
        internal static extern void glTexCoord2iv(int[] coords);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glTexCoord2s")]
        internal static extern void glTexCoord2s(short s, short t);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glTexCoord2sv")]
        internal static extern void glTexCoord2sv(short[] coords);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glTexCoord3d")]
        internal static extern void glTexCoord3d(double s, double t, double r);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glTexCoord3dv")]
        internal static extern void glTexCoord3dv(double[] coords);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glTexCoord3f")]
        internal static extern void glTexCoord3f(float s, float t, float r);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glTexCoord3fv")]
        internal static extern void glTexCoord3fv(float[] coords);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glTexCoord3i")]
        internal static extern void glTexCoord3i(int s, int t, int r);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glTexCoord3iv")]
        internal static extern void glTexCoord3iv(int[] coords);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glTexCoord3s")]
        internal static extern void glTexCoord3s(short s, short t, short r);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glTexCoord3sv")]
        internal static extern void glTexCoord3sv(short[] coords);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glTexCoord4d")]
        internal static extern void glTexCoord4d(double s, double t, double r, double q);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glTexCoord4dv")]
        internal static extern void glTexCoord4dv(double[] coords);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glTexCoord4f")]
        internal static extern void glTexCoord4f(float s, float t, float r, float q);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glTexCoord4fv")]
        internal static extern void glTexCoord4fv(float[] coords);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glTexCoord4i")]
        internal static extern void glTexCoord4i(int s, int t, int r, int q);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glTexCoord4iv")]
        internal static extern void glTexCoord4iv(int[] coords);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glTexCoord4s")]
        internal static extern void glTexCoord4s(short s, short t, short r, short q);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glTexCoord4sv")]
        internal static extern void glTexCoord4sv(short[] coords);
        /// <summary>
        /// Address and offset forms of the texture coordinate pointer.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glTexCoordPointer")]
        internal static extern void glTexCoordPointer(int size, int type, int stride, IntPtr pointer);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glTexCoordPointer")]
        internal static extern void glTexCoordPointer(int size, int type, int stride, int offset);
        /// <summary>
        /// Texture environment parameters, where target is GL_TEXTURE_ENV.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glTexEnvf")]
        internal static extern void glTexEnvf(int target, int name, float param);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glTexEnvfv")]
        internal static extern void glTexEnvfv(int target, int name, float[] parameters);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glTexEnvi")]
        internal static extern void glTexEnvi(int target, int name, int param);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glTexEnviv")]
        internal static extern void glTexEnviv(int target, int name, int[] parameters);
        /// <summary>
        /// Texture coordinate generation parameters, where coord is GL_S, GL_T, GL_R or GL_Q.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glTexGend")]
        internal static extern void glTexGend(int coord, int name, double param);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glTexGendv")]
        internal static extern void glTexGendv(int coord, int name, double[] parameters);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glTexGenf")]
        internal static extern void glTexGenf(int coord, int name, float param);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glTexGenfv")]
        internal static extern void glTexGenfv(int coord, int name, float[] parameters);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glTexGeni")]
        internal static extern void glTexGeni(int coord, int name, int param);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glTexGeniv")]
        internal static extern void glTexGeniv(int coord, int name, int[] parameters);
        /// <summary>
        /// Defines a texture level; IntPtr.Zero allocates the level without data, to be filled
        /// later by glTexSubImage or glCopyTexSubImage. border is 0 or 1. OpenGL 1.x also requires
        /// width and height of 2^n plus twice the border, so 256 works and 300 gives
        /// GL_INVALID_VALUE.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glTexImage1D")]
        internal static extern void glTexImage1D(int target, int level, int internalFormat, int width, int border, int format, int type, IntPtr pixels);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glTexImage1D")]
        internal static extern void glTexImage1D(int target, int level, int internalFormat, int width, int border, int format, int type, byte[] pixels);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glTexImage2D")]
        internal static extern void glTexImage2D(int target, int level, int internalFormat, int width, int height, int border, int format, int type, IntPtr pixels);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glTexImage2D")]
        internal static extern void glTexImage2D(int target, int level, int internalFormat, int width, int height, int border, int format, int type, byte[] pixels);
        /// <summary>
        /// Set parameters of the texture bound to target.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glTexParameterf")]
        internal static extern void glTexParameterf(int target, int name, float param);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glTexParameterfv")]
        internal static extern void glTexParameterfv(int target, int name, float[] parameters);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glTexParameteri")]
        internal static extern void glTexParameteri(int target, int name, int param);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glTexParameteriv")]
        internal static extern void glTexParameteriv(int target, int name, int[] parameters);
        /// <summary>
        /// Replace part of an existing level. The region must lie within the level, and the data is
        /// read with the unpack settings.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glTexSubImage1D")]
        internal static extern void glTexSubImage1D(int target, int level, int xOffset, int width, int format, int type, byte[] pixels);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glTexSubImage2D")]
        internal static extern void glTexSubImage2D(int target, int level, int xOffset, int yOffset, int width, int height, int format, int type, byte[] pixels);
        /// <summary>
        /// Multiplies the current matrix by a translation.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glTranslated")]
        internal static extern void glTranslated(double x, double y, double z);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glTranslatef")]
        internal static extern void glTranslatef(float x, float y, float z);
        /// <summary>
        /// Each call emits one vertex between glBegin and glEnd, using the current colour, normal
        /// and texture coordinates; the shorter forms set z to 0 and w to 1.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glVertex2d")]
        internal static extern void glVertex2d(double x, double y);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glVertex2dv")]
        internal static extern void glVertex2dv(double[] vertex);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glVertex2f")]
        internal static extern void glVertex2f(float x, float y);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glVertex2fv")]
        internal static extern void glVertex2fv(float[] vertex);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glVertex2i")]
        internal static extern void glVertex2i(int x, int y);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glVertex2iv")]
        internal static extern void glVertex2iv(int[] vertex);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glVertex2s")]
        internal static extern void glVertex2s(short x, short y);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glVertex2sv")]
        internal static extern void glVertex2sv(short[] vertex);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glVertex3d")]
        internal static extern void glVertex3d(double x, double y, double z);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glVertex3dv")]
        internal static extern void glVertex3dv(double[] vertex);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glVertex3f")]
        internal static extern void glVertex3f(float x, float y, float z);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glVertex3fv")]
        internal static extern void glVertex3fv(float[] vertex);
        /// <summary>
        /// Passes the address of the Vector, from which the driver reads three floats; this depends
        /// on Vector starting with three consecutive float fields.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glVertex3fv")]
        internal static extern void glVertex3fv(ref TeldeVo.Geometry.Vector vertex);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glVertex3i")]
        internal static extern void glVertex3i(int x, int y, int z);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glVertex3iv")]
        internal static extern void glVertex3iv(int[] vertex);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glVertex3s")]
        internal static extern void glVertex3s(short x, short y, short z);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glVertex3sv")]
        internal static extern void glVertex3sv(short[] vertex);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glVertex4d")]
        internal static extern void glVertex4d(double x, double y, double z, double w);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glVertex4dv")]
        internal static extern void glVertex4dv(double[] vertex);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glVertex4f")]
        internal static extern void glVertex4f(float x, float y, float z, float w);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glVertex4fv")]
        internal static extern void glVertex4fv(float[] vertex);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glVertex4i")]
        internal static extern void glVertex4i(int x, int y, int z, int w);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glVertex4iv")]
        internal static extern void glVertex4iv(int[] vertex);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glVertex4s")]
        internal static extern void glVertex4s(short x, short y, short z, short w);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glVertex4sv")]
        internal static extern void glVertex4sv(short[] vertex);
        /// <summary>
        /// Address and offset forms of the vertex pointer; size is 2, 3 or 4.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glVertexPointer")]
        internal static extern void glVertexPointer(int size, int type, int stride, IntPtr pointer);
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glVertexPointer")]
        internal static extern void glVertexPointer(int size, int type, int stride, int offset);
        /// <summary>
        /// Maps normalized device coordinates to window pixels. The mapping is not updated when the
        /// window is resized, so it must be set again after a resize.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("OPENGL32.DLL", EntryPoint = "glViewport")]
        internal static extern void glViewport(int x, int y, int width, int height);
    }

    /// <summary>
    /// Types of the extension slots OpenGlNativeMethods.Extension1..127, filled by
    /// OpenGlNativeMethods.InitializeExtensions from wglGetProcAddress. Slots 1 to 3 are the
    /// buffer-object calls glGenBuffers, glBindBuffer and glBufferData; the others are not used
    /// and stay empty.
    /// </summary>
    internal delegate void ExtensionDelegate1(int n, [Out] int[] buffers);
    /// <summary>
    /// In OpenGL 1.5, binding an unused name creates the buffer object, so a name not obtained from
    /// glGenBuffers also works here.
    /// </summary>
    internal delegate void ExtensionDelegate2(int target, int buffer);
    /// <summary>
    /// size and data are pointer-sized to match the native size and pointer parameters, so the same
    /// delegate serves 32-bit and 64-bit processes. usage is one of the GL_STREAM, GL_STATIC or
    /// GL_DYNAMIC values.
    /// </summary>
    internal delegate void ExtensionDelegate3(int target, IntPtr size, IntPtr data, int usage);
    /// <summary>
    /// These delegate types take no parameters and return nothing, so a function address converted
    /// to one of them could only be called with no arguments.
    /// </summary>
    internal delegate void ExtensionDelegate4();
    internal delegate void ExtensionDelegate5();
    internal delegate void ExtensionDelegate6();
    internal delegate void ExtensionDelegate7();
    internal delegate void ExtensionDelegate8();
    internal delegate void ExtensionDelegate9();
    internal delegate void ExtensionDelegate10();
    internal delegate void ExtensionDelegate11();
    internal delegate void ExtensionDelegate12();
    internal delegate void ExtensionDelegate13();
    internal delegate void ExtensionDelegate14();
    internal delegate void ExtensionDelegate15();
    internal delegate void ExtensionDelegate16();
    internal delegate void ExtensionDelegate17();
    internal delegate void ExtensionDelegate18();
    internal delegate void ExtensionDelegate19();
    internal delegate void ExtensionDelegate20();
    internal delegate void ExtensionDelegate21();
    internal delegate void ExtensionDelegate22();
    internal delegate void ExtensionDelegate23();
    internal delegate void ExtensionDelegate24();
    internal delegate void ExtensionDelegate25();
    internal delegate void ExtensionDelegate26();
    internal delegate void ExtensionDelegate27();
    internal delegate void ExtensionDelegate28();
    internal delegate void ExtensionDelegate29();
    internal delegate void ExtensionDelegate30();
    internal delegate void ExtensionDelegate31();
    internal delegate void ExtensionDelegate32();
    internal delegate void ExtensionDelegate33();
    internal delegate void ExtensionDelegate34();
    internal delegate void ExtensionDelegate35();
    internal delegate void ExtensionDelegate36();
    internal delegate void ExtensionDelegate37();
    internal delegate void ExtensionDelegate38();
    internal delegate void ExtensionDelegate39();
    internal delegate void ExtensionDelegate40();
    internal delegate void ExtensionDelegate41();
    internal delegate void ExtensionDelegate42();
    internal delegate void ExtensionDelegate43();
    internal delegate void ExtensionDelegate44();
    internal delegate void ExtensionDelegate45();
    internal delegate void ExtensionDelegate46();
    internal delegate void ExtensionDelegate47();
    internal delegate void ExtensionDelegate48();
    internal delegate void ExtensionDelegate49();
    internal delegate void ExtensionDelegate50();
    internal delegate void ExtensionDelegate51();
    internal delegate void ExtensionDelegate52();
    internal delegate void ExtensionDelegate53();
    internal delegate void ExtensionDelegate54();
    internal delegate void ExtensionDelegate55();
    internal delegate void ExtensionDelegate56();
    internal delegate void ExtensionDelegate57();
    internal delegate void ExtensionDelegate58();
    internal delegate void ExtensionDelegate59();
    internal delegate void ExtensionDelegate60();
    internal delegate void ExtensionDelegate61();
    internal delegate void ExtensionDelegate62();
    internal delegate void ExtensionDelegate63();
    internal delegate void ExtensionDelegate64();
    internal delegate void ExtensionDelegate65();
    internal delegate void ExtensionDelegate66();
    internal delegate void ExtensionDelegate67();
    internal delegate void ExtensionDelegate68();
    internal delegate void ExtensionDelegate69();
    internal delegate void ExtensionDelegate70();
    internal delegate void ExtensionDelegate71();
    internal delegate void ExtensionDelegate72();
    internal delegate void ExtensionDelegate73();
    internal delegate void ExtensionDelegate74();
    internal delegate void ExtensionDelegate75();
    internal delegate void ExtensionDelegate76();
    internal delegate void ExtensionDelegate77();
    internal delegate void ExtensionDelegate78();
    internal delegate void ExtensionDelegate79();
    internal delegate void ExtensionDelegate80();
    internal delegate void ExtensionDelegate81();
    internal delegate void ExtensionDelegate82();
    internal delegate void ExtensionDelegate83();
    internal delegate void ExtensionDelegate84();
    internal delegate void ExtensionDelegate85();
    internal delegate void ExtensionDelegate86();
    internal delegate void ExtensionDelegate87();
    internal delegate void ExtensionDelegate88();
    internal delegate void ExtensionDelegate89();
    internal delegate void ExtensionDelegate90();
    internal delegate void ExtensionDelegate91();
    internal delegate void ExtensionDelegate92();
    internal delegate void ExtensionDelegate93();
    internal delegate void ExtensionDelegate94();
    internal delegate void ExtensionDelegate95();
    internal delegate void ExtensionDelegate96();
    internal delegate void ExtensionDelegate97();
    internal delegate void ExtensionDelegate98();
    internal delegate void ExtensionDelegate99();
    internal delegate void ExtensionDelegate100();
    internal delegate void ExtensionDelegate101();
    internal delegate void ExtensionDelegate102();
    internal delegate void ExtensionDelegate103();
    internal delegate void ExtensionDelegate104();
    internal delegate void ExtensionDelegate105();
    internal delegate void ExtensionDelegate106();
    internal delegate void ExtensionDelegate107();
    internal delegate void ExtensionDelegate108();
    internal delegate void ExtensionDelegate109();
    internal delegate void ExtensionDelegate110();
    internal delegate void ExtensionDelegate111();
    internal delegate void ExtensionDelegate112();
    internal delegate void ExtensionDelegate113();
    internal delegate void ExtensionDelegate114();
    internal delegate void ExtensionDelegate115();
    internal delegate void ExtensionDelegate116();
    internal delegate void ExtensionDelegate117();
    internal delegate void ExtensionDelegate118();
    internal delegate void ExtensionDelegate119();
    internal delegate void ExtensionDelegate120();
    internal delegate void ExtensionDelegate121();
    internal delegate void ExtensionDelegate122();
    internal delegate void ExtensionDelegate123();
    internal delegate void ExtensionDelegate124();
    internal delegate void ExtensionDelegate125();
    internal delegate void ExtensionDelegate126();
    internal delegate void ExtensionDelegate127();
}
