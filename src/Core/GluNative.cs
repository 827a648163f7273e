/*
 * Declares GLU constants and P/Invoke bindings into GLU32.DLL. The bindings cover projection and
 * camera matrices, mapping between object and window coordinates, image scaling and mipmap
 * building, quadric shapes, and NURBS curves, surfaces and trims. The class holds no state, and
 * each method is one direct native call. Quadric and NURBS calls share an opaque IntPtr handle
 * from GluNewQuadric or GluNewNurbsRenderer, and NURBS geometry must sit between its matching
 * Begin and End calls. Several enum parameters are uint while the constants are int, so callers
 * cast them.
 */
using System;
using System.Runtime.InteropServices;

namespace Core
{
    /// <summary>
    /// OpenGL Utilities (GLU) API.
    /// </summary>
    internal class GluNative
    {
        //---------------------------
        // GLU Constants
        //---------------------------

        internal const int GLU_FALSE = 0;
        /// <summary>
        /// These are the 0/1 boolean values, e.g. GluQuadricTexture's flag after a cast to uint.
        /// </summary>
        internal const int GLU_TRUE = 1;
        /// <summary>
        /// GLU_VERSION_1_1 and GLU_VERSION_1_2 both equal 1, so they cannot tell the two versions
        /// apart; the actual version is a string fetched by the name GLU_VERSION.
        /// </summary>
        internal const int GLU_VERSION_1_1 = 1;
        internal const int GLU_VERSION_1_2 = 1;
        internal const int GLU_VERSION = 100800;
        internal const int GLU_EXTENSIONS = 100801;
        /// <summary>
        /// GluErrorString turns these codes into text. GluBuild1DMipmaps and GluBuild2DMipmaps
        /// return one of these codes instead of 0 when they fail.
        /// </summary>
        internal const int GLU_INVALID_ENUM = 100900;
        internal const int GLU_INVALID_VALUE = 100901;
        internal const int GLU_OUT_OF_MEMORY = 100902;
        internal const int GLU_INCOMPATIBLE_GL_VERSION = 100903;
        /// <summary>
        /// Outline modes are values for the GLU_DISPLAY_MODE property, alongside GLU_FILL.
        /// </summary>
        internal const int GLU_OUTLINE_POLYGON = 100240;
        internal const int GLU_OUTLINE_PATCH = 100241;
        /// <summary>
        /// GLU_NURBS_ERROR shares 100103 with GLU_TESS_ERROR and GLU_ERROR, so all three names
        /// select the same callback kind.
        /// </summary>
        internal const int GLU_NURBS_ERROR = 100103;
        /// <summary>
        /// GLU_NURBS_ERROR1 to GLU_NURBS_ERROR37 run consecutively, so error n is 100250 + n; e.g.
        /// a callback receiving 100263 got GLU_NURBS_ERROR13.
        /// </summary>
        internal const int GLU_NURBS_ERROR1 = 100251;
        internal const int GLU_NURBS_ERROR2 = 100252;
        internal const int GLU_NURBS_ERROR3 = 100253;
        internal const int GLU_NURBS_ERROR4 = 100254;
        internal const int GLU_NURBS_ERROR5 = 100255;
        internal const int GLU_NURBS_ERROR6 = 100256;
        internal const int GLU_NURBS_ERROR7 = 100257;
        internal const int GLU_NURBS_ERROR8 = 100258;
        internal const int GLU_NURBS_ERROR9 = 100259;
        internal const int GLU_NURBS_ERROR10 = 100260;
        internal const int GLU_NURBS_ERROR11 = 100261;
        internal const int GLU_NURBS_ERROR12 = 100262;
        internal const int GLU_NURBS_ERROR13 = 100263;
        internal const int GLU_NURBS_ERROR14 = 100264;
        internal const int GLU_NURBS_ERROR15 = 100265;
        internal const int GLU_NURBS_ERROR16 = 100266;
        internal const int GLU_NURBS_ERROR17 = 100267;
        internal const int GLU_NURBS_ERROR18 = 100268;
        internal const int GLU_NURBS_ERROR19 = 100269;
        internal const int GLU_NURBS_ERROR20 = 100270;
        internal const int GLU_NURBS_ERROR21 = 100271;
        internal const int GLU_NURBS_ERROR22 = 100272;
        internal const int GLU_NURBS_ERROR23 = 100273;
        internal const int GLU_NURBS_ERROR24 = 100274;
        internal const int GLU_NURBS_ERROR25 = 100275;
        internal const int GLU_NURBS_ERROR26 = 100276;
        internal const int GLU_NURBS_ERROR27 = 100277;
        internal const int GLU_NURBS_ERROR28 = 100278;
        internal const int GLU_NURBS_ERROR29 = 100279;
        internal const int GLU_NURBS_ERROR30 = 100280;
        internal const int GLU_NURBS_ERROR31 = 100281;
        internal const int GLU_NURBS_ERROR32 = 100282;
        internal const int GLU_NURBS_ERROR33 = 100283;
        internal const int GLU_NURBS_ERROR34 = 100284;
        internal const int GLU_NURBS_ERROR35 = 100285;
        internal const int GLU_NURBS_ERROR36 = 100286;
        internal const int GLU_NURBS_ERROR37 = 100287;
        /// <summary>
        /// These are property names for GluNurbsProperty. Its value argument is always a float, so
        /// boolean properties such as GLU_AUTO_LOAD_MATRIX take 0f or 1f.
        /// </summary>
        internal const int GLU_AUTO_LOAD_MATRIX = 100200;
        internal const int GLU_CULLING = 100201;
        internal const int GLU_SAMPLING_TOLERANCE = 100203;
        internal const int GLU_DISPLAY_MODE = 100204;
        internal const int GLU_PARAMETRIC_TOLERANCE = 100202;
        internal const int GLU_SAMPLING_METHOD = 100205;
        internal const int GLU_U_STEP = 100206;
        internal const int GLU_V_STEP = 100207;
        /// <summary>
        /// GLU_OBJECT_PARAMETRIC_ERROR_METHOD has the same value, 100208, as
        /// GLU_OBJECT_PARAMETRIC_ERROR further down.
        /// </summary>
        internal const int GLU_OBJECT_PARAMETRIC_ERROR_METHOD = 100208;
        internal const int GLU_PATH_LENGTH = 100215;
        internal const int GLU_PARAMETRIC_ERROR = 100216;
        internal const int GLU_DOMAIN_DISTANCE = 100217;
        internal const int GLU_DOMAIN_DISTANCE_EXT = 100218;
        /// <summary>
        /// These are type arguments for GluPwlCurve. TRIM_2 means each point has two floats (u, v)
        /// and TRIM_3 three (u, v, w), which fixes the stride to pass.
        /// </summary>
        internal const int GLU_MAP1_TRIM_2 = 100210;
        internal const int GLU_MAP1_TRIM_3 = 100211;
        /// <summary>
        /// Draw styles for GluQuadricDrawStyle; cast them to uint.
        /// </summary>
        internal const int GLU_POINT = 100010;
        internal const int GLU_LINE = 100011;
        internal const int GLU_FILL = 100012;
        internal const int GLU_SILHOUETTE = 100013;
        /// <summary>
        /// Normal modes for GluQuadricNormals; GLU_NONE generates no normals.
        /// </summary>
        internal const int GLU_SMOOTH = 100000;
        internal const int GLU_FLAT = 100001;
        internal const int GLU_NONE = 100002;
        internal const int GLU_OUTSIDE = 100020;
        internal const int GLU_INSIDE = 100021;
        /// <summary>
        /// These are tessellator callback selectors. Each GLU_TESS_x name shares its value with the
        /// short alias on the next line, e.g. GLU_TESS_BEGIN and GLU_BEGIN are both 100100.
        /// </summary>
        internal const int GLU_TESS_BEGIN = 100100;
        internal const int GLU_BEGIN = 100100;
        internal const int GLU_TESS_VERTEX = 100101;
        internal const int GLU_VERTEX = 100101;
        internal const int GLU_TESS_END = 100102;
        internal const int GLU_END = 100102;
        internal const int GLU_TESS_ERROR = 100103;
        internal const int GLU_TESS_EDGE_FLAG = 100104;
        internal const int GLU_EDGE_FLAG = 100104;
        internal const int GLU_TESS_COMBINE = 100105;
        /// <summary>
        /// The _DATA selectors, 100106 to 100111, are for callbacks that also receive the caller's
        /// polygon data pointer.
        /// </summary>
        internal const int GLU_TESS_BEGIN_DATA = 100106;
        internal const int GLU_TESS_VERTEX_DATA = 100107;
        internal const int GLU_TESS_END_DATA = 100108;
        internal const int GLU_TESS_ERROR_DATA = 100109;
        internal const int GLU_TESS_EDGE_FLAG_DATA = 100110;
        internal const int GLU_TESS_COMBINE_DATA = 100111;
        internal const int GLU_CW = 100120;
        internal const int GLU_CCW = 100121;
        internal const int GLU_INTERIOR = 100122;
        internal const int GLU_EXTERIOR = 100123;
        internal const int GLU_UNKNOWN = 100124;
        internal const int GLU_TESS_WINDING_RULE = 100140;
        internal const int GLU_TESS_BOUNDARY_ONLY = 100141;
        internal const int GLU_TESS_TOLERANCE = 100142;
        /// <summary>
        /// GLU_TESS_ERROR1 to GLU_TESS_ERROR6 equal the named errors below; e.g. GLU_TESS_ERROR1
        /// and GLU_TESS_MISSING_BEGIN_POLYGON are both 100151.
        /// </summary>
        internal const int GLU_TESS_ERROR1 = 100151;
        internal const int GLU_TESS_ERROR2 = 100152;
        internal const int GLU_TESS_ERROR3 = 100153;
        internal const int GLU_TESS_ERROR4 = 100154;
        internal const int GLU_TESS_ERROR5 = 100155;
        internal const int GLU_TESS_ERROR6 = 100156;
        internal const int GLU_TESS_ERROR7 = 100157;
        internal const int GLU_TESS_ERROR8 = 100158;
        internal const int GLU_TESS_MISSING_BEGIN_POLYGON = 100151;
        internal const int GLU_TESS_MISSING_BEGIN_CONTOUR = 100152;
        internal const int GLU_TESS_MISSING_END_POLYGON = 100153;
        internal const int GLU_TESS_MISSING_END_CONTOUR = 100154;
        internal const int GLU_TESS_COORD_TOO_LARGE = 100155;
        internal const int GLU_TESS_NEED_COMBINE_CALLBACK = 100156;
        /// <summary>
        /// The winding rules are consecutive from 100130. ODD fills regions whose winding number is
        /// odd, and ABS_GEQ_TWO fills those whose absolute winding number is at least two.
        /// </summary>
        internal const int GLU_TESS_WINDING_ODD = 100130;
        internal const int GLU_TESS_WINDING_NONZERO = 100131;
        internal const int GLU_TESS_WINDING_POSITIVE = 100132;
        internal const int GLU_TESS_WINDING_NEGATIVE = 100133;
        internal const int GLU_TESS_WINDING_ABS_GEQ_TWO = 100134;
        internal const int GLU_ERROR = 100103;
        /// <summary>
        /// These are NURBS callback selectors. Each core name and its _EXT alias share one value,
        /// e.g. GLU_NURBS_VERTEX and GLU_NURBS_VERTEX_EXT are both 100165.
        /// </summary>
        internal const int GLU_NURBS_BEGIN = 100164;
        internal const int GLU_NURBS_BEGIN_EXT = 100164;
        internal const int GLU_NURBS_VERTEX = 100165;
        internal const int GLU_NURBS_VERTEX_EXT = 100165;
        internal const int GLU_NURBS_NORMAL = 100166;
        internal const int GLU_NURBS_NORMAL_EXT = 100166;
        internal const int GLU_NURBS_COLOR = 100167;
        internal const int GLU_NURBS_COLOR_EXT = 100167;
        internal const int GLU_NURBS_TEXTURE_COORD = 100168;
        internal const int GLU_NURBS_TEX_COORD_EXT = 100168;
        internal const int GLU_NURBS_END = 100169;
        internal const int GLU_NURBS_END_EXT = 100169;
        /// <summary>
        /// The _DATA callbacks receive an extra user-data pointer argument, so their native
        /// signature has two parameters where VertexDataCallback declares one.
        /// </summary>
        internal const int GLU_NURBS_BEGIN_DATA = 100170;
        internal const int GLU_NURBS_BEGIN_DATA_EXT = 100170;
        internal const int GLU_NURBS_VERTEX_DATA = 100171;
        internal const int GLU_NURBS_VERTEX_DATA_EXT = 100171;
        internal const int GLU_NURBS_NORMAL_DATA = 100172;
        internal const int GLU_NURBS_NORMAL_DATA_EXT = 100172;
        internal const int GLU_NURBS_COLOR_DATA = 100173;
        internal const int GLU_NURBS_COLOR_DATA_EXT = 100173;
        internal const int GLU_NURBS_TEXTURE_COORD_DATA = 100174;
        internal const int GLU_NURBS_TEX_COORD_DATA_EXT = 100174;
        internal const int GLU_NURBS_END_DATA = 100175;
        internal const int GLU_NURBS_END_DATA_EXT = 100175;
        /// <summary>
        /// GLU_NURBS_MODE takes GLU_NURBS_TESSELLATOR, which hands the tessellated vertices to the
        /// callbacks, or GLU_NURBS_RENDERER, which draws directly.
        /// </summary>
        internal const int GLU_NURBS_MODE = 100160;
        internal const int GLU_NURBS_MODE_EXT = 100160;
        internal const int GLU_NURBS_TESSELLATOR = 100161;
        internal const int GLU_NURBS_TESSELLATOR_EXT = 100161;
        internal const int GLU_NURBS_RENDERER = 100162;
        internal const int GLU_NURBS_RENDERER_EXT = 100162;
        internal const int GLU_OBJECT_PARAMETRIC_ERROR = 100208;
        internal const int GLU_OBJECT_PARAMETRIC_ERROR_EXT = 100208;
        internal const int GLU_OBJECT_PATH_LENGTH = 100209;
        internal const int GLU_OBJECT_PATH_LENGTH_EXT = 100209;

        //---------------------------
        // GLU Functions
        //---------------------------

        private const string GluLibrary = "GLU32.DLL";

        /// <summary>
        /// Returns a pointer to a static string owned by the library, which must not be freed; read
        /// the text with Marshal.PtrToStringAnsi.
        /// </summary>
        [DllImport(GluLibrary, EntryPoint = "gluErrorString")]
        private static extern IntPtr GluErrorString(uint p0); // uint errorCode

        /// <summary>
        /// Takes GLU_VERSION or GLU_EXTENSIONS without a cast and returns a pointer to a native
        /// ANSI string.
        /// </summary>
        [DllImport(GluLibrary, EntryPoint = "gluGetString")]
        private static extern IntPtr GluGetString(int p0); //Glenum name


        /// <summary>
        /// Multiplies the current matrix by a 2D orthographic projection with near -1 and far 1.
        /// </summary>
        [DllImport(GluLibrary, EntryPoint = "gluOrtho2D")]
        internal static extern void GluOrtho2D(double p0, double p1, double p2, double p3);// double left, double right, double bottom, double top

        /// <summary>
        /// Multiplies the current matrix by a perspective projection. fovy is in degrees and zNear
        /// must be greater than zero, e.g. 45, width / height, 0.1, 1000.
        /// </summary>
        [DllImport(GluLibrary, EntryPoint = "gluPerspective")]
        internal static extern void GluPerspective(double p0, double p1, double p2, double p3);// double fovy, double aspect, double zNear, double zFar

        /// <summary>
        /// Narrows drawing to a delX by delY pixel box around x, y. The viewport array holds x, y,
        /// width and height, and the call must precede the projection multiply.
        /// </summary>
        [DllImport(GluLibrary, EntryPoint = "gluPickMatrix")]
        internal static extern void GluPickMatrix(double p0, double p1, double p2, double p3,
            int[] p4); // double x, double y, double delX, double delY, Int32[] viewport

        /// <summary>
        /// Multiplies the current matrix by a view from the eye point toward the centre point. The
        /// up vector must not be parallel to the viewing direction.
        /// </summary>
        [DllImport(GluLibrary, EntryPoint = "gluLookAt")]
        internal static extern void GluLookAt(double p0, double p1, double p2, double p3, double p4, double p5, double p6, double p7,
            double p8); // double Xeye, double Yeye, double Zeye, double Xcenter, double Ycenter, double Zcenter, double upx, double upy, double upz


        /// <summary>
        /// Takes 16-element column-major model and projection matrices and a 4-element viewport. It
        /// returns 1 on success and 0 when the matrices cannot be used, and then the outputs mean
        /// nothing. winY counts up from the bottom of the viewport, unlike Windows Forms
        /// coordinates. GluUnProject below is its inverse with the same contract.
        /// </summary>
        [DllImport(GluLibrary, EntryPoint = "gluProject")]
        internal static extern int GluProject(double p0, double p1, double p2,
            double[] p3,
            double[] p4,
            int[] p5,
            out double p6, out double p7, out double p8);
       // double objX, double objY, double objZ, double[] model, double[] proj, Int32[] view, out double winX, out double winY, out double winZ

        [DllImport(GluLibrary, EntryPoint = "gluUnProject")]
        internal static extern int GluUnProject(double p0, double p1, double p2,
            double[] p3,
            double[] p4,
            int[] p5,
            out double p6, out double p7, out double p8);
        // double winX, double winY, double winZ, double[] model, double[] proj,Int32[] view, out double objX, out double objY, out double objZ


        [DllImport(GluLibrary, EntryPoint = "gluScaleImage")]
        internal static extern void ScaleImage(int p0, int p1, int p2,
            int p3, IntPtr p4, int p5, int p6, int p7,
                IntPtr p8); // int format, Int32 widthin, Int32 heightin, int typein, IntPtr datain, Int32 widthout, Int32 heightout, Int32 typeout,IntPtr dataout


        /// <summary>
        /// Builds every mipmap level of the bound 1D texture and returns 0 on success. ScaleImage
        /// above reads and writes caller-owned buffers at full size, e.g. 64 x 64 RGBA bytes needs
        /// 16384 bytes.
        /// </summary>
        [DllImport(GluLibrary, EntryPoint = "gluBuild1DMipmaps")]
        internal static extern int GluBuild1DMipmaps(int p0, int p1, int p2,
            int p3, int p4, IntPtr p5); // int target, int components, Int32 width, Int32 format, Int32 type, IntPtr data


        /// <summary>
        /// GLU first rescales an image whose sides are not powers of two, e.g. 300 x 200, and then
        /// builds the levels down to 1 x 1. The data must stay pinned for the whole call.
        /// </summary>
        [DllImport(GluLibrary, EntryPoint = "gluBuild2DMipmaps")]
        internal static extern int GluBuild2DMipmaps(int p0, int p1, int p2, int p3,
            int p4, int p5, IntPtr p6); // int target, int components, Int32 width, Int32 height, Int32 format, Int32 type, IntPtr data


        //---------------------------
        // Quadrics
        //---------------------------

        internal delegate void ErrorCallback(uint error);

        /// <summary>
        /// Returns IntPtr.Zero when GLU cannot allocate the quadric. Pass this handle to the
        /// quadric calls below.
        /// </summary>
        [DllImport(GluLibrary, EntryPoint = "gluNewQuadric")]
        internal static extern IntPtr GluNewQuadric(); // returns a pointer to a quadric


        /// <summary>
        /// Draws a sphere around the current origin. Slices divide it around the z axis and stacks
        /// along it.
        /// </summary>
        [DllImport(GluLibrary, EntryPoint = "gluSphere")]
        internal static extern void GluSphere(IntPtr p0, double p1, int p2,
            int p3); // quadric, radius, slices, stacks


        /// <summary>
        /// Draws along +z from 0 to height; a topRadius of 0 gives a cone.
        /// </summary>
        [DllImport(GluLibrary, EntryPoint = "gluCylinder")]
        internal static extern void GluCylinder(IntPtr p0, double p1, double p2, double p3,
            int p4, int p5); // quadric, baseRadius, topRadius, height, slices, stacks


        /// <summary>
        /// Draws in the z = 0 plane; an innerRadius above 0 gives a ring instead of a filled disk.
        /// </summary>
        [DllImport(GluLibrary, EntryPoint = "gluDisk")]
        internal static extern void GluDisk(IntPtr p0, double p1, double p2, int p3,
            int p4); // quadric, innerRadius, outerRadius, slices, loops


        /// <summary>
        /// Takes GLU_FILL, GLU_LINE, GLU_SILHOUETTE or GLU_POINT as uint, and the style applies to
        /// later draws with this quadric.
        /// </summary>
        [DllImport(GluLibrary, EntryPoint = "gluQuadricDrawStyle")]
        internal static extern void GluQuadricDrawStyle(IntPtr p0, uint p1); // gluQuadricDrawStyle


        [DllImport(GluLibrary, EntryPoint = "gluQuadricNormals")]
        internal static extern void GluQuadricNormals(IntPtr p0, uint p1); // gluQuadricNormals


        /// <summary>
        /// Passing GLU_TRUE makes later shapes emit texture coordinates.
        /// </summary>
        [DllImport(GluLibrary, EntryPoint = "gluQuadricTexture")]
        internal static extern void GluQuadricTexture(IntPtr p0, uint p1); // gluQuadricTexture



        //---------------------------
        // Nurbs
        //---------------------------

        [DllImport(GluLibrary, EntryPoint = "gluNewNurbsRenderer")]
        internal static extern IntPtr GluNewNurbsRenderer();

        /// <summary>
        /// Starts a curve on the renderer; GluNurbsCurve calls follow and GluEndCurve closes it.
        /// </summary>
        [DllImport(GluLibrary, EntryPoint = "gluBeginCurve")]
        internal static extern void GluBeginCurve(IntPtr p0);

        /// <summary>
        /// The delegate instance passed to native code must be kept referenced by the caller.
        /// Otherwise the garbage collector may free it while GLU can still call it.
        /// vertexData points at the vertex's floats, which the callee reads with Marshal.Copy.
        /// </summary>
        internal delegate void VertexDataCallback(IntPtr vertexData);

        /// <summary>
        /// The knot count must equal the number of control points plus the order, e.g. 4 points of
        /// order 4 need 8 knots. A float[,] array is marshalled row-major, so float[4, 3] has
        /// stride 3.
        /// </summary>
        [DllImport(GluLibrary, EntryPoint = "gluNurbsCurve")]
        internal static extern void GluNurbsCurve(IntPtr p0, Int32 p1, float[] p2, Int32 p3,
            float[,] p4, Int32 p5, uint p6); //nurb to render, num of knots, knot array, stride, control array, order of curve, type of curve

        [DllImport(GluLibrary, EntryPoint = "gluEndCurve")]
        internal static extern void GluEndCurve(IntPtr p0);

        /// <summary>
        /// Trim loops come after GluNurbsSurface and before GluEndSurface.
        /// </summary>
        [DllImport(GluLibrary, EntryPoint = "gluBeginSurface")]
        internal static extern void GluBeginSurface(IntPtr p0);

        /// <summary>
        /// For a control array indexed [s, t, coordinate] with sizes S, T and K, the s stride is T
        /// * K and the t stride is K; e.g. float[4, 4, 3] gives strides 12 and 3. Each knot count
        /// is that direction's point count plus its order.
        /// </summary>
        [DllImport(GluLibrary, EntryPoint = "gluNurbsSurface")]
        internal static extern void GluNurbsSurface(IntPtr p0, Int32 p1, // nurb to render, number of s knots
            float[] p2, Int32 p3, float[] p4, // s knot array, number of t knots, t knot array
            Int32 p5, Int32 p6, float[,,] p7, // s stride, t stride, control points
            Int32 p8, Int32 p9, uint p10); // surface order of s, order of t, type of surface

        [DllImport(GluLibrary, EntryPoint = "gluEndSurface")]
        internal static extern void GluEndSurface(IntPtr p0);

        /// <summary>
        /// Enum-valued properties such as GLU_DISPLAY_MODE are passed as their number converted to
        /// float.
        /// </summary>
        [DllImport(GluLibrary, EntryPoint = "gluNurbsProperty")]
        internal static extern void GluNurbsProperty(IntPtr p0, uint p1, float p2);

        /// <summary>
        /// The pieces placed inside a trim loop must join end to end and close in parameter space.
        /// </summary>
        [DllImport(GluLibrary, EntryPoint = "gluBeginTrim")]
        internal static extern void GluBeginTrim(IntPtr p0);

        [DllImport(GluLibrary, EntryPoint = "gluEndTrim")]
        internal static extern void GluEndTrim(IntPtr p0);

        /// <summary>
        /// Pass stride 2 with GLU_MAP1_TRIM_2 and a float[n, 2] array, or stride 3 with
        /// GLU_MAP1_TRIM_3 and a float[n, 3] array.
        /// </summary>
        [DllImport(GluLibrary, EntryPoint = "gluPwlCurve")]
        internal static extern void GluPwlCurve(IntPtr p0, Int32 p1, float[,] p2, Int32 p3, uint p4);

        /// <summary>
        /// Registers a one-pointer callback for the selector in p1, e.g. GLU_NURBS_VERTEX.
        /// </summary>
        [DllImport(GluLibrary, EntryPoint = "gluNurbsCallback")]
        internal static extern void GluNurbsCallback(IntPtr p0, uint p1, VertexDataCallback vertexCallBackProc);

        /// <summary>
        /// This binds the same entry point again with a different delegate type, so an
        /// ErrorCallback can be registered for GLU_NURBS_ERROR. It must stay referenced while
        /// registered.
        /// </summary>
        [DllImport(GluLibrary, EntryPoint = "gluNurbsCallback")]
        internal static extern void GluNurbsCallbackError(IntPtr p0, uint p1, ErrorCallback nurbsErrorProc);
    }
}
