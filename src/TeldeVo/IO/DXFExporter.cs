using System;
using System.Linq;
using System.IO;
using System.Drawing;
using System.Globalization;
using TeldeVo.Geometry;


/// <summary>
/// Supports exporting a model to AutoCAD (TM) DXF format.
/// </summary>

namespace TeldeVo.IO
{
    /// <summary>
    ///    DXF files are basically sequential files with a serialized ASCII representation of the model.
    ///    They have 3 sections.
    ///    - Header: Encodes general information about the DXF file and host drawing.
    ///    - Entities: Contains drawing entity (primities) information.
    ///    - Footer: End of file indicator.
    ///    All entries in DXF have a group code. Fixed values in DXF are represented by integers,
    ///    while user defined values are encoded as strings.
    /// </summary>
    /// As from reference:
    /// (www.autodesk.com/techpubs/autocad/acadr14/dxf/group_code_value_types_beg.htm)
    /// +-------------------------+-------------------------+--------------------------------------+
    /// |Code value               | Data type               | Description (see also acad.dxf file) |
    /// +-------------------------+-------------------------+--------------------------------------+
    /// | 0                       | String                  | Text string indicating the entity    |
    /// |                         |                         |type (entry), section or file end     |
    /// |                         |                         |(EOF). The entity types are           |
    /// |                         |                         |documented in the "ENTITIES section"  |
    /// |                         |                         |below.                                |
    /// | 1                       | String                  | Primary text value.                  |
    /// | 2                       | String                  | Name.                                |
    /// | 3-4                     | String                  | Other text or name values.           |
    /// | 5                       | Handle                  | Handle value. Refer to Chapter 3,    |
    /// |                         |                         | "Basic Drawing Concepts," for a      |
    /// |                         |                         | discussion of handle values in AutoCAD.
    /// |6                      |16-character String|         Line type name (the 8th character                    |
    /// |                         |                           |always is the dollar sign).         |
    /// | 7                       | 16-character            |Text style name (the 8th character    |
    /// |                         |String                   |always is the dollar sign).           |
    /// | 8                       | String                  | Layer name (the 8th character        |
    /// |                         |                         | always is the dollar sign).          |
    /// | 9                       | String                  | Variable name.                       |
    /// | 10, 20, and 30          | Double-precision        |X, Y, and Z coordinates               |
    /// |                         | floating-point          |                                      |
    /// | 38                    |Double-precision         |Entity's elevation if nonzero         |
    /// |                         |floating-point value     |                                      |
    /// |39|Double-precision|Entity's thickness if nonzero (fixed)|
    /// | 40-58                   | Double-precision        |Floating-point values (text height,   |
    /// |                         | floating-point          |scale factors, etc.)                  |
    /// | 48                    |Double-precision         |Linetype scale, default value is 1.0  |
    /// |                         |floating-point value     |                                      |
    /// | 60                      | 16-bit integer value    |Object visibility:                    |
    /// |                         |                         |0 = Visible                           |
    /// |                         |                         |1 = Invisible                         |
    /// | 62                      | 16-bit integer value    | Color number (see ACI (AutoCAD       |
    /// |                         |                         | Integer Color) table for available   |
    /// |                         |                         | colors).                             |
    /// |                         |                         | If code 62's value is 0, BYBLOCK;    |
    /// |                         |                         | if 256, BYLAYER; if negative, the layer |
    /// |                         |                         | is off; for the body and face entities, |
    /// |                         |                         | see "There are two special versions  |
    /// |                         |                         | of the ACI," later in this section.  |
    /// | 66                      | 16-bit integer value    |"Entities follow" or "vertices follow"|
    /// |                         |                         | flag (ATTRIB, INSERT, POLYLINE       |
    /// |                         |                         | entities), or table maxima.          |
    /// | 68                    |16-bit integer value     | VP_ACTIVE: viewport status field (see|
    /// |                         |                         |table of field values in "Remarks").  |
    /// | 69                      | 16-bit integer value    | ID: viewport identification number    |
    /// |                         |                         | (see table of field values in        |
    /// |                         |                         | "Remarks" for more information about  |
    /// |                         |                         | the identification number)           |
    /// | 70-79                   |16-bit integer value     | Integer values (repeat counts, flag  |
    /// |                         |                         | bits,modes, etc.)                    |
    /// |71                    |16-bit integer value       |Mesh M vertex count                   |
    /// |                         |                         |                                      |
    /// |72                    |16-bit integer value       |Mesh N vertex count                   |
    /// |                         |                         |                                      |
    /// |73|16-bit integer value|Mesh M density|
    /// |74|16-bit integer value|Mesh N density|
    /// |                         |                         |                                      |
    /// +-------------------------+-------------------------+--------------------------------------+

    public class DXFExporter
    {
        /// <summary>
        /// Every member is static, so an instance holds no state and callers use the static methods
        /// directly.
        /// </summary>
        public DXFExporter()
        {
        }

        /// <summary>
        /// Layer used by the overloads that take no layer argument; "0" is the DXF default layer,
        /// which every drawing has.
        /// </summary>
        static string DefLayer = "0";

        #region Standard AutoCAD Color Space

        /// <summary>
        /// Palette filled lazily and indexed by ACI number. Index 0 is never assigned, so it keeps
        /// default(Color) with R, G and B all 0, and BestMatch still scans it.
        /// </summary>
        static Color[] standardColors = new Color[256];
        /// <summary>
        /// Set only at the end of Init, so the table counts as ready only once every entry has been
        /// written.
        /// </summary>
        static bool bStandardColorInit = false;

        /// <summary>
        /// Get colorId corresponding to standard Color type
        /// </summary>
        /// <param name="id">AutoCAD CI index for an equivalent color</param>
        /// <returns>Standard color type for the given CI (indices above 255 use 255)</returns>
        protected static Color GetStandardColor(int id)
        {
            // Init must run before the read, or every entry would still be default(Color).
            Init();
            // Ids above 255 clamp to 255. Negative ids are not clamped and throw
            // IndexOutOfRangeException, so callers must pass id >= 0.
            if (id > 255) id = 255;
            return standardColors[id];
        }

        /// <summary>
        /// Initializes the standard AutoCAD 255-color table
        /// </summary>
        static private void Init()
        {
            // The table is built once, and every later call returns here.
            if (bStandardColorInit) return;

            //Standard Colors 0 (ByBlock), 256 (ByLayer), 
            //               negative (Layer Off), and n>127 colors
            standardColors[1] = Color.FromArgb(255, 0, 0); //Red
            standardColors[2] = Color.FromArgb(255, 255, 0); //Yellow
            standardColors[3] = Color.FromArgb(0, 255, 0); //Green
            standardColors[4] = Color.FromArgb(0, 255, 255); //Cyan
            standardColors[5] = Color.FromArgb(0, 0, 255); //Blue
            standardColors[6] = Color.FromArgb(255, 0, 255); //Magenta
            standardColors[7] = Color.FromArgb(255, 255, 255); //White
            //White changes to Black when background color is light enough
            standardColors[8] = Color.FromArgb(128, 128, 128); //Dark Gray
            standardColors[9] = Color.FromArgb(192, 192, 192); //Light Gray
            // Base hues sit at every tenth index from 10 to 240. The shade loops below read these
            // entries, so they must be set before those loops run.
            standardColors[10] = Color.FromArgb(255, 0, 0);
            standardColors[20] = Color.FromArgb(255, 63, 0);
            standardColors[30] = Color.FromArgb(255, 127, 0);
            standardColors[40] = Color.FromArgb(255, 191, 0);
            standardColors[50] = Color.FromArgb(255, 255, 0);
            standardColors[60] = Color.FromArgb(191, 255, 0);
            standardColors[70] = Color.FromArgb(127, 255, 0);
            standardColors[80] = Color.FromArgb(63, 255, 0);
            standardColors[90] = Color.FromArgb(0, 255, 0);
            standardColors[100] = Color.FromArgb(0, 255, 63);
            standardColors[110] = Color.FromArgb(0, 255, 127);
            standardColors[120] = Color.FromArgb(0, 255, 191);
            standardColors[130] = Color.FromArgb(0, 255, 255);
            standardColors[140] = Color.FromArgb(0, 191, 255);
            standardColors[150] = Color.FromArgb(0, 127, 255);
            standardColors[160] = Color.FromArgb(0, 63, 255);
            standardColors[170] = Color.FromArgb(0, 0, 255);
            standardColors[180] = Color.FromArgb(63, 0, 255);
            standardColors[190] = Color.FromArgb(127, 0, 255);
            standardColors[200] = Color.FromArgb(191, 0, 255);
            standardColors[210] = Color.FromArgb(255, 0, 255);
            standardColors[220] = Color.FromArgb(255, 0, 191);
            standardColors[230] = Color.FromArgb(255, 0, 127);
            standardColors[240] = Color.FromArgb(255, 0, 63);

            //Shade Colors
            for (int i = 1; i < 25; i++)
            {
                // For i = 1..24 the base is index i*10, which covers 10..240. Even offsets 2, 4, 6
                // and 8 get the base scaled by 0.8, 0.6, 0.5 and 0.3, and the int cast truncates.
                // Example: base 20 = (255, 63, 0) gives index 22 = (204, 50, 0), since 63 * 0.8 =
                // 50.4 truncates to 50.
                standardColors[i * 10 + 2] = Color.FromArgb((int)(standardColors[i * 10].R * 0.8),
                    (int)(standardColors[i * 10].G * 0.8), (int)(standardColors[i * 10].B * 0.8));
                standardColors[i * 10 + 4] = Color.FromArgb((int)(standardColors[i * 10].R * 0.6),
                    (int)(standardColors[i * 10].G * 0.6), (int)(standardColors[i * 10].B * 0.6));
                standardColors[i * 10 + 6] = Color.FromArgb((int)(standardColors[i * 10].R * 0.5),
                    (int)(standardColors[i * 10].G * 0.5), (int)(standardColors[i * 10].B * 0.5));
                standardColors[i * 10 + 8] = Color.FromArgb((int)(standardColors[i * 10].R * 0.3),
                    (int)(standardColors[i * 10].G * 0.3), (int)(standardColors[i * 10].B * 0.3));
            }

            //Pastel Colors
            standardColors[11] = Color.FromArgb(255, 127, 127);
            standardColors[21] = Color.FromArgb(255, 159, 127);
            standardColors[31] = Color.FromArgb(255, 191, 127);
            standardColors[41] = Color.FromArgb(255, 223, 127);
            standardColors[51] = Color.FromArgb(255, 255, 127);
            standardColors[61] = Color.FromArgb(223, 255, 127);
            standardColors[71] = Color.FromArgb(191, 255, 127);
            standardColors[81] = Color.FromArgb(159, 255, 127);
            standardColors[91] = Color.FromArgb(127, 255, 127);
            standardColors[101] = Color.FromArgb(127, 255, 159);
            standardColors[111] = Color.FromArgb(127, 255, 191);
            standardColors[121] = Color.FromArgb(127, 255, 223);
            standardColors[131] = Color.FromArgb(127, 255, 255);
            standardColors[141] = Color.FromArgb(127, 223, 255);
            standardColors[151] = Color.FromArgb(127, 191, 255);
            standardColors[161] = Color.FromArgb(127, 159, 255);
            standardColors[171] = Color.FromArgb(127, 127, 255);
            standardColors[181] = Color.FromArgb(159, 127, 255);
            standardColors[191] = Color.FromArgb(191, 127, 255);
            standardColors[201] = Color.FromArgb(223, 127, 255);
            standardColors[211] = Color.FromArgb(255, 127, 255);
            standardColors[221] = Color.FromArgb(255, 127, 223);
            standardColors[231] = Color.FromArgb(255, 127, 191);
            standardColors[241] = Color.FromArgb(255, 127, 159);

            //Shade Colors
            for (int i = 1; i < 25; i++)
            {
                // Odd offsets 3, 5, 7 and 9 get the same four factors, applied to the pastel at
                // i*10+1. Together with the pastels at offset 1, every index from 10 to 249 is
                // now set.
                standardColors[i * 10 + 3] = Color.FromArgb((int)(standardColors[i * 10 + 1].R * 0.8),
                    (int)(standardColors[i * 10 + 1].G * 0.8), (int)(standardColors[i * 10 + 1].B * 0.8));
                standardColors[i * 10 + 5] = Color.FromArgb((int)(standardColors[i * 10 + 1].R * 0.6),
                    (int)(standardColors[i * 10 + 1].G * 0.6), (int)(standardColors[i * 10 + 1].B * 0.6));
                standardColors[i * 10 + 7] = Color.FromArgb((int)(standardColors[i * 10 + 1].R * 0.5),
                    (int)(standardColors[i * 10 + 1].G * 0.5), (int)(standardColors[i * 10 + 1].B * 0.5));
                standardColors[i * 10 + 9] = Color.FromArgb((int)(standardColors[i * 10 + 1].R * 0.3),
                    (int)(standardColors[i * 10 + 1].G * 0.3), (int)(standardColors[i * 10 + 1].B * 0.3));
            }

            //Gray scale
            standardColors[250] = Color.FromArgb(51, 51, 51);
            // The grey ramp runs from (51, 51, 51) at 250 up to white at 255. Entry 255 is also
            // what GetStandardColor returns for any id above 255.
            standardColors[251] = Color.FromArgb(91, 91, 91);
            standardColors[252] = Color.FromArgb(132, 132, 132);
            standardColors[253] = Color.FromArgb(173, 173, 173);
            standardColors[254] = Color.FromArgb(214, 214, 214);
            standardColors[255] = Color.FromArgb(255, 255, 255);
            bStandardColorInit = true;
        }

        /// <summary>
        /// Determines the best match possible for a color within the AutoCAD Standard
        /// 255-color table, by the smallest RGB distance.
        /// </summary>
        /// <param name="originalColor"></param>
        /// <returns>an ACI (0-255) index</returns>
        protected static int BestMatch(Color originalColor)
        {
            // The counter advances with the foreach, so bestMatch is a position in standardColors,
            // which is the ACI number.
            int bestMatch = 0;
            int iCountLoop = 0;
            // Any finite distance is smaller than this, so index 0 always replaces it on the first
            // pass and the result always lies in 0..255.
            double minimalDistance = double.MaxValue;

            Init();
            // All 256 entries are scanned, including the unassigned index 0. Alpha is ignored on
            // both sides.
            foreach (Color c in standardColors)
            {
                int deltaRed = originalColor.R - c.R;
                int deltaGreen = originalColor.G - c.G;
                int deltaBlue = originalColor.B - c.B;

                // This is the Euclidean distance in RGB space. Example: (250, 5, 5) against index
                // 1 (255, 0, 0) gives sqrt(25 + 25 + 25) ≈ 8.66. The largest possible sum is 3 *
                // 255² = 195075, well inside int range before the conversion to double.
                double distance = System.Math.Sqrt((deltaRed * deltaRed) 
                    + (deltaGreen * deltaGreen) + (deltaBlue * deltaBlue));

                // Strict less-than keeps the first of equal distances, so ties go to the lowest
                // index. Pure red (255, 0, 0) therefore matches 1, not the identical entry at 10.
                if (distance < minimalDistance)
                {
                    minimalDistance = distance;
                    bestMatch = iCountLoop;
                }

                iCountLoop++;
            }

            return bestMatch;
        }

        #endregion

        /// <summary>
        /// Writes the header that opens the entity section for DXF creation
        /// </summary>
        /// <param name="tw"></param>
        public static void WriteHeader(TextWriter tw)
        {
            // DXF is read as alternating code and value lines, and code 0 introduces a section or
            // entity name. Each pair must stay in this order.
            tw.WriteLine("0"); //New Entity

            tw.WriteLine("SECTION"); //Section definition (Header, Tables or Entities)
            // Entities are only valid if written after this header and before WriteFooter.
            tw.WriteLine("2"); //Name
            tw.WriteLine("ENTITIES"); //Section name

            //Write here other entities, if apply. All of them MUST be between 
            //the headers SECTION and ENDSEC. They appear avoiding referencing.
        }

        /// <summary>
        /// Writes the end of the entity section and the End-of-File signal at the end
        /// of a DXF creation.
        /// </summary>
        /// <param name="tw">TextWriter, either to screen, console or file (may
        /// be to other places, even a Stringbuilder may become a valid writer)</param>
        public static void WriteFooter(TextWriter tw)
        {
            // Call this after the last entity, because it closes the ENTITIES section opened by
            // WriteHeader.
            tw.WriteLine("0"); //New Entity
            tw.WriteLine("ENDSEC"); //End of current section

            //Always write ENDSEC to close the current section before writing the EOF.
            tw.WriteLine("0");
            // EOF must be the last pair in the file.
            tw.WriteLine("EOF");
        }

        /// <summary>
        /// Writes the 3D-Point grammar (DXF 30) at the root of the entity section. 
        /// </summary>
        /// <param name="p1"></param>
        /// <param name="color"></param>
        /// <param name="tw"></param>
        public static void WritePoint(Vector p1, Color color, TextWriter tw)
        {
            // Each entity starts with code 0 and its type name. The codes that follow belong to it
            // until the next code 0.
            tw.WriteLine("0");
            tw.WriteLine("POINT");
            // Code 8 is the layer name, and these overloads always use DefLayer.
            tw.WriteLine("8"); tw.WriteLine(DefLayer);

            // Code 62 is the ACI number of the nearest palette match. The exported colour is
            // therefore approximate unless it equals a table entry.
            tw.WriteLine("62"); tw.WriteLine(BestMatch(color));

            // Numbers are written in the invariant culture, whatever the writer's FormatProvider, so
            // the decimal separator is always a point.
            tw.WriteLine("10"); tw.WriteLine(p1.X.ToString(CultureInfo.InvariantCulture));
            tw.WriteLine("20"); tw.WriteLine(p1.Y.ToString(CultureInfo.InvariantCulture));
            tw.WriteLine("30"); tw.WriteLine(p1.Z.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Writes the 3D-Line grammar (DXF 30) at the root of the entity section.
        /// </summary>
        /// <param name="p1"></param>
        /// <param name="p2"></param>
        /// <param name="color"></param>
        /// <param name="tw"></param>
        public static void WriteLine(Vector p1, Vector p2, Color color, TextWriter tw)
        {
            tw.WriteLine("0");
            tw.WriteLine("LINE");
            tw.WriteLine("8"); tw.WriteLine(DefLayer);

            tw.WriteLine("62"); tw.WriteLine(BestMatch(color));

            tw.WriteLine("10"); tw.WriteLine(p1.X.ToString(CultureInfo.InvariantCulture));
            tw.WriteLine("20"); tw.WriteLine(p1.Y.ToString(CultureInfo.InvariantCulture));
            tw.WriteLine("30"); tw.WriteLine(p1.Z.ToString(CultureInfo.InvariantCulture));
            // Codes 11/21/31 are the end point. The last digit of each code selects the point and
            // the first digit selects the axis.
            tw.WriteLine("11"); tw.WriteLine(p2.X.ToString(CultureInfo.InvariantCulture));
            tw.WriteLine("21"); tw.WriteLine(p2.Y.ToString(CultureInfo.InvariantCulture));
            tw.WriteLine("31"); tw.WriteLine(p2.Z.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Writes a 3D-Arc grammar (DXF 30) at the root of the entity section.
        /// </summary>
        /// <param name="center"></param>
        /// <param name="radius"></param>
        /// <param name="startAngle"></param>
        /// <param name="endAngle"></param>
        /// <param name="extrusionDir"></param>
        /// <param name="color"></param>
        /// <param name="tw"></param>
        public static void WriteArc(Vector center, float radius, float startAngle, float endAngle, 
            Vector extrusionDir, Color color, TextWriter tw)
        {
            tw.WriteLine("0");
            tw.WriteLine("ARC");
            tw.WriteLine("8"); tw.WriteLine(DefLayer);

            tw.WriteLine("62"); tw.WriteLine(BestMatch(color));

            tw.WriteLine("10"); tw.WriteLine(center.X.ToString(CultureInfo.InvariantCulture));
            tw.WriteLine("20"); tw.WriteLine(center.Y.ToString(CultureInfo.InvariantCulture));
            tw.WriteLine("30"); tw.WriteLine(center.Z.ToString(CultureInfo.InvariantCulture));
            // Code 40 is the radius, written unchanged with no check for zero or negative values.
            tw.WriteLine("40"); tw.WriteLine(radius.ToString(CultureInfo.InvariantCulture));
            // Codes 50 and 51 are the start and end angles, passed through without conversion. DXF
            // reads them in degrees, counterclockwise.
            tw.WriteLine("50"); tw.WriteLine(startAngle.ToString(CultureInfo.InvariantCulture));
            tw.WriteLine("51"); tw.WriteLine(endAngle.ToString(CultureInfo.InvariantCulture));
            // Codes 210/220/230 give the extrusion direction, the normal of the arc's plane. The
            // centre and angles are read relative to that plane.
            tw.WriteLine("210"); tw.WriteLine(extrusionDir.X.ToString(CultureInfo.InvariantCulture));
            tw.WriteLine("220"); tw.WriteLine(extrusionDir.Y.ToString(CultureInfo.InvariantCulture));
            tw.WriteLine("230"); tw.WriteLine(extrusionDir.Z.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Writes a 3D-Circle grammar (DXF 30) at the root of the entity section.
        /// </summary>
        /// <param name="center"></param>
        /// <param name="radius"></param>
        /// <param name="extrusionDir"></param>
        /// <param name="color"></param>
        /// <param name="tw"></param>
        public static void WriteCircle(Vector center, float radius, Vector extrusionDir, 
            Color color, TextWriter tw)
        {
            tw.WriteLine("0");
            tw.WriteLine("CIRCLE");
            tw.WriteLine("8"); tw.WriteLine(DefLayer);

            tw.WriteLine("62"); tw.WriteLine(BestMatch(color));
            
            tw.WriteLine("10"); tw.WriteLine(center.X.ToString(CultureInfo.InvariantCulture));
            tw.WriteLine("20"); tw.WriteLine(center.Y.ToString(CultureInfo.InvariantCulture));
            tw.WriteLine("30"); tw.WriteLine(center.Z.ToString(CultureInfo.InvariantCulture));
            tw.WriteLine("40"); tw.WriteLine(radius.ToString(CultureInfo.InvariantCulture));
            // These are the same extrusion codes as in WriteArc. For an arc or circle in the XY
            // plane, pass (0, 0, 1).
            tw.WriteLine("210"); tw.WriteLine(extrusionDir.X.ToString(CultureInfo.InvariantCulture));
            tw.WriteLine("220"); tw.WriteLine(extrusionDir.Y.ToString(CultureInfo.InvariantCulture));
            tw.WriteLine("230"); tw.WriteLine(extrusionDir.Z.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Writes a 3D-Face quad grammar (DXF 30) at the root of the entity section. 
        /// </summary>
        /// <param name="p1"></param>
        /// <param name="p2"></param>
        /// <param name="p3"></param>
        /// <param name="p4"></param>
        /// <param name="color"></param>
        /// <param name="tw"></param>
        public static void Write3DFace(Vector p1, Vector p2, Vector p3, Vector p4, 
            Color color, TextWriter tw)
        {
            tw.WriteLine("0");
            tw.WriteLine("3DFACE");
            tw.WriteLine("8"); tw.WriteLine(DefLayer);

            tw.WriteLine("62"); tw.WriteLine(BestMatch(color));
            
            // Corners 1 to 4 use codes 10-13, 20-23 and 30-33, and their order defines the face
            // outline.
            tw.WriteLine("10"); tw.WriteLine(p1.X.ToString(CultureInfo.InvariantCulture));
            tw.WriteLine("20"); tw.WriteLine(p1.Y.ToString(CultureInfo.InvariantCulture));
            tw.WriteLine("30"); tw.WriteLine(p1.Z.ToString(CultureInfo.InvariantCulture));
            tw.WriteLine("11"); tw.WriteLine(p2.X.ToString(CultureInfo.InvariantCulture));
            tw.WriteLine("21"); tw.WriteLine(p2.Y.ToString(CultureInfo.InvariantCulture));
            tw.WriteLine("31"); tw.WriteLine(p2.Z.ToString(CultureInfo.InvariantCulture));
            tw.WriteLine("12"); tw.WriteLine(p3.X.ToString(CultureInfo.InvariantCulture));
            tw.WriteLine("22"); tw.WriteLine(p3.Y.ToString(CultureInfo.InvariantCulture));
            tw.WriteLine("32"); tw.WriteLine(p3.Z.ToString(CultureInfo.InvariantCulture));
            tw.WriteLine("13"); tw.WriteLine(p4.X.ToString(CultureInfo.InvariantCulture));
            tw.WriteLine("23"); tw.WriteLine(p4.Y.ToString(CultureInfo.InvariantCulture));
            tw.WriteLine("33"); tw.WriteLine(p4.Z.ToString(CultureInfo.InvariantCulture));
        }
        /// <summary>
        /// Output matches the four-point overload, but the corners come from an array. It needs at
        /// least 3 vertices or indexing throws, and entries past index 3 are ignored.
        /// </summary>
        public static void Write3DFace(Vector[] vertices, 
            Color color, TextWriter tw)
        {
            tw.WriteLine("0");
            tw.WriteLine("3DFACE");
            tw.WriteLine("8"); tw.WriteLine(DefLayer);

            tw.WriteLine("62"); tw.WriteLine(BestMatch(color));

            tw.WriteLine("10"); tw.WriteLine(vertices[0].X.ToString(CultureInfo.InvariantCulture));
            tw.WriteLine("20"); tw.WriteLine(vertices[0].Y.ToString(CultureInfo.InvariantCulture));
            tw.WriteLine("30"); tw.WriteLine(vertices[0].Z.ToString(CultureInfo.InvariantCulture));
            tw.WriteLine("11"); tw.WriteLine(vertices[1].X.ToString(CultureInfo.InvariantCulture));
            tw.WriteLine("21"); tw.WriteLine(vertices[1].Y.ToString(CultureInfo.InvariantCulture));
            tw.WriteLine("31"); tw.WriteLine(vertices[1].Z.ToString(CultureInfo.InvariantCulture));
            tw.WriteLine("12"); tw.WriteLine(vertices[2].X.ToString(CultureInfo.InvariantCulture));
            tw.WriteLine("22"); tw.WriteLine(vertices[2].Y.ToString(CultureInfo.InvariantCulture));
            tw.WriteLine("32"); tw.WriteLine(vertices[2].Z.ToString(CultureInfo.InvariantCulture));
            // A fourth vertex is used only when the array has one.
            if (vertices.Length > 3)
            {
                tw.WriteLine("13"); tw.WriteLine(vertices[3].X.ToString(CultureInfo.InvariantCulture));
                tw.WriteLine("23"); tw.WriteLine(vertices[3].Y.ToString(CultureInfo.InvariantCulture));
                tw.WriteLine("33"); tw.WriteLine(vertices[3].Z.ToString(CultureInfo.InvariantCulture));
            }
            else //Three vertex 3dFace --> degenerated sides
            {
                // A triangle repeats the third corner as the fourth, which is how DXF writes a
                // three-sided face.
                tw.WriteLine("13"); tw.WriteLine(vertices[2].X.ToString(CultureInfo.InvariantCulture));
                tw.WriteLine("23"); tw.WriteLine(vertices[2].Y.ToString(CultureInfo.InvariantCulture));
                tw.WriteLine("33"); tw.WriteLine(vertices[2].Z.ToString(CultureInfo.InvariantCulture));
            }
        }

        /// <summary>
        /// Writes a 3D-Face quad grammar (DXF 30) at the root of the entity section. 
        /// </summary>
        /// <param name="vertices"></param>
        /// <param name="color"></param>
        /// <param name="layer"></param>
        /// <param name="tw"></param>
        public static void Write3DFace(Vector[] vertices, 
            Color color, string layer, TextWriter tw)
        {
            tw.WriteLine("0");
            tw.WriteLine("3DFACE");
            // The caller's layer takes the place of DefLayer. The rest of the output matches the
            // overload above.
            tw.WriteLine("8"); tw.WriteLine(layer);

            tw.WriteLine("62"); tw.WriteLine(BestMatch(color));

            tw.WriteLine("10"); tw.WriteLine(vertices[0].X.ToString(CultureInfo.InvariantCulture));
            tw.WriteLine("20"); tw.WriteLine(vertices[0].Y.ToString(CultureInfo.InvariantCulture));
            tw.WriteLine("30"); tw.WriteLine(vertices[0].Z.ToString(CultureInfo.InvariantCulture));
            tw.WriteLine("11"); tw.WriteLine(vertices[1].X.ToString(CultureInfo.InvariantCulture));
            tw.WriteLine("21"); tw.WriteLine(vertices[1].Y.ToString(CultureInfo.InvariantCulture));
            tw.WriteLine("31"); tw.WriteLine(vertices[1].Z.ToString(CultureInfo.InvariantCulture));
            tw.WriteLine("12"); tw.WriteLine(vertices[2].X.ToString(CultureInfo.InvariantCulture));
            tw.WriteLine("22"); tw.WriteLine(vertices[2].Y.ToString(CultureInfo.InvariantCulture));
            tw.WriteLine("32"); tw.WriteLine(vertices[2].Z.ToString(CultureInfo.InvariantCulture));

            // The same vertex rules apply: at least 3 entries are required, a fourth is used if
            // present, and the rest are ignored.
            if (vertices.Length > 3)
            {
                tw.WriteLine("13"); tw.WriteLine(vertices[3].X.ToString(CultureInfo.InvariantCulture));
                tw.WriteLine("23"); tw.WriteLine(vertices[3].Y.ToString(CultureInfo.InvariantCulture));
                tw.WriteLine("33"); tw.WriteLine(vertices[3].Z.ToString(CultureInfo.InvariantCulture));
            }
            else //Three vertex 3dFace --> degenerated sides
            {
                tw.WriteLine("13"); tw.WriteLine(vertices[2].X.ToString(CultureInfo.InvariantCulture));
                tw.WriteLine("23"); tw.WriteLine(vertices[2].Y.ToString(CultureInfo.InvariantCulture));
                tw.WriteLine("33"); tw.WriteLine(vertices[2].Z.ToString(CultureInfo.InvariantCulture));
            }
        }

        /// <summary>
        /// Writes the 3D-Line grammar (DXF 30) at the root of the entity section.
        /// </summary>
        /// <param name="p1"></param>
        /// <param name="p2"></param>
        /// <param name="color"></param>
        /// <param name="layer"></param>
        /// <param name="tw"></param>
        public static void WriteLine(Vector p1, Vector p2, Color color, string layer, TextWriter tw)
        {
            tw.WriteLine("0");
            tw.WriteLine("LINE");
            // This matches the DefLayer overload, except that the caller chooses the layer.
            tw.WriteLine("8"); tw.WriteLine(layer);

            tw.WriteLine("62"); tw.WriteLine(BestMatch(color));

            tw.WriteLine("10"); tw.WriteLine(p1.X.ToString(CultureInfo.InvariantCulture));
            tw.WriteLine("20"); tw.WriteLine(p1.Y.ToString(CultureInfo.InvariantCulture));
            tw.WriteLine("30"); tw.WriteLine(p1.Z.ToString(CultureInfo.InvariantCulture));
            tw.WriteLine("11"); tw.WriteLine(p2.X.ToString(CultureInfo.InvariantCulture));
            tw.WriteLine("21"); tw.WriteLine(p2.Y.ToString(CultureInfo.InvariantCulture));
            tw.WriteLine("31"); tw.WriteLine(p2.Z.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Writes the 3D-Point grammar (DXF 30) at the root of the entity section. 
        /// </summary>
        /// <param name="p1"></param>
        /// <param name="color"></param>
        /// <param name="layer"></param>
        /// <param name="tw"></param>
        public static void WritePoint(Vector p1, Color color, string layer, TextWriter tw)
        {
            tw.WriteLine("0");
            tw.WriteLine("POINT");
            // Only the layer differs from the DefLayer overload of WritePoint.
            tw.WriteLine("8"); tw.WriteLine(layer);

            tw.WriteLine("62"); tw.WriteLine(BestMatch(color));

            tw.WriteLine("10"); tw.WriteLine(p1.X.ToString(CultureInfo.InvariantCulture));
            tw.WriteLine("20"); tw.WriteLine(p1.Y.ToString(CultureInfo.InvariantCulture));
            tw.WriteLine("30"); tw.WriteLine(p1.Z.ToString(CultureInfo.InvariantCulture));
        }
    }
}
