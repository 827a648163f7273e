/*
 * Parses a DXF-style text drawing into a list of TeldeVo entities. The file is made of alternating
 * group-code and value lines. Read opens the file and waits for a SECTION marker. After that, at
 * each "0" code it looks up the entity name and hands the reader to a matching list-based reader.
 * Those readers consume the entity's pairs, append the resulting entities with the layer name
 * stored in Name, and return the line they stopped on so Read resumes there. POLYLINE is split
 * further by its flags into vertex polylines, polygon meshes and polyface meshes, and colour
 * numbers become RGB through a lazily built 256-entry palette held in static state.
 */
namespace TeldeVo.IO
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Globalization;
    using System.IO;
    using TeldeVo.Entities;
    using TeldeVo.Geometry;

    /// <summary>
    /// All members are static, so the palette, its loaded flag and the layer field are shared by
    /// every caller of the class.
    /// </summary>
    public class DXFImporter
    {
        private static string layer = "0";
        /// <summary>
        /// Palette indexed by colour number 0–255 and filled by LoadStandardColors; index 0 is
        /// never assigned, so it keeps default(Color).
        /// </summary>
        private static Color[] standardColors = new Color[256];
        /// <summary>
        /// Raised only after every palette entry has been written, so a true value means the table
        /// is complete.
        /// </summary>
        private static bool standardColorsLoaded = false;

        /// <summary>
        /// Returns the supported entities found after the first SECTION line, in file order. Each
        /// entity reader is called with the reader just past the entity-name line. It returns the
        /// line it stopped on, usually the "0" code of the next entity, and this loop examines that
        /// line instead of reading a fresh one.
        /// </summary>
        public static List<Entity> Read(string filename)
        {
            ViewerControl.EnsureInitialized();
            List<Entity> entityList = new List<Entity>();
            // StreamReader(path) reads UTF-8 by default and detects a byte order mark; the reader
            // is closed once scanning ends.
            TextReader textReader = new StreamReader(filename);
            string line;
            // Set only by a VIEWPORT entity; both loops test it.
            bool done = false;
            // The outer loop only looks for the SECTION marker. Once it is found the inner loop
            // takes over, and it also walks through every later section, so this loop ends at end
            // of input or after a VIEWPORT.
            do
            {
                // Peek returns -1 at end of input, which stops the scan before ReadLine runs past
                // the end.
                if (textReader.Peek() == -1)
                {
                    break;
                }
                line = textReader.ReadLine();
                // Trimmed so that a SECTION line padded with spaces still matches.
                if (line.Trim() == "SECTION")
                {
                    // Moves past SECTION; the inner loop then judges this new line before reading
                    // any other.
                    line = textReader.ReadLine();
                    // Inner scan: a line equal to "0" introduces an object name, and any other
                    // line is passed over by the ReadLine at the bottom. Only end of input or a
                    // VIEWPORT entity ends this loop.
                    do
                    {
                        if (textReader.Peek() == -1)
                        {
                            break;
                        }
                        // A "0" code means the next line names an object; everything else,
                        // including the value lines of skipped objects, falls through one line at
                        // a time.
                        if (line.Trim() == "0")
                        {
                            // The line after "0" is the object's name, and its trimmed form is the
                            // lookup key.
                            line = textReader.ReadLine();
                            string key;
                            if ((key = line.Trim()) == null)
                            {
                                continue;
                            }
                            // Maps entity names to switch cases. INSERT and TEXT have entries but
                            // no case, so, like names missing from the map, they reach the
                            // continue. Their group pairs are then stepped over line by line until
                            // the next "0".
                            Dictionary<string, int> dictionary = new Dictionary<string, int>(10);
                            dictionary.Add("POINT", 0);
                            dictionary.Add("LINE", 1);
                            dictionary.Add("ARC", 2);
                            dictionary.Add("CIRCLE", 3);
                            dictionary.Add("LWPOLYLINE", 4);
                            dictionary.Add("3DFACE", 5);
                            dictionary.Add("POLYLINE", 6);
                            dictionary.Add("INSERT", 7);
                            dictionary.Add("TEXT", 8);
                            dictionary.Add("VIEWPORT", 9);
                            int caseIndex;
                            // Names not in the map, such as ENDSEC, leave line holding the name.
                            // That is not "0", so the next pass simply reads on.
                            if (!dictionary.TryGetValue(key, out caseIndex))
                            {
                                continue;
                            }
                            // Each reader returns the line it stopped on, and storing it in line
                            // lets the next pass test it. The "0" that ends one entity thus also
                            // starts the next.
                            switch (caseIndex)
                            {
                                case 0:
                                    line = ReadPOINT(textReader, entityList);
                                    continue;

                                case 1:
                                    line = ReadLINE(textReader, entityList);
                                    continue;

                                case 2:
                                    line = ReadARC(textReader, entityList);
                                    continue;

                                case 3:
                                    line = ReadCIRCLE(textReader, entityList);
                                    continue;

                                case 4:
                                    line = ReadLWPOLYLINE(textReader, entityList);
                                    continue;

                                case 5:
                                    line = Read3DFACE(textReader, entityList);
                                    continue;

                                case 6:
                                    line = ReadPOLYLINE(textReader, entityList);
                                    continue;

                                // VIEWPORT ends the whole import: done stops both loops, so
                                // nothing after it is read.
                                case 9:
                                    done = true;
                                    continue;
                            }
                            continue;
                        }
                        // Passes over any line that does not start an object.
                        line = textReader.ReadLine();
                    }
                    while (!done);
                }
            }
            while (!done);

            textReader.Close();
            return entityList;
        }

        /// <summary>
        /// Maps a colour number to its palette RGB, loading the palette first if needed. Numbers
        /// out of range are clamped: 300 gives entry 255, and -3 gives entry 0, which holds
        /// default(Color). Every reader here passes 7 when no 62 code was seen.
        /// </summary>
        protected static Color GetStandardColor(int id)
        {
            LoadStandardColors();
            if (id > 0xff)
            {
                id = 0xff;
            }
            if (id < 0)
            {
                id = 0;
            }
            return standardColors[id];
        }

        /// <summary>
        /// Builds the palette once. Entries 1–9 are set directly, each multiple of ten from 10 to
        /// 240 gets a full-strength hue, and each tens+1 index a paler tint of the same hue. Two
        /// loops then derive darker shades into the remaining slots, and 250–255 form a grey ramp.
        /// Later calls return at once because of the flag.
        /// </summary>
        private static void LoadStandardColors()
        {
            if (!standardColorsLoaded)
            {
                // Entries 1–9 are fixed basic colours, set individually.
                standardColors[1] = Color.FromArgb(0xff, 0, 0);
                standardColors[2] = Color.FromArgb(0xff, 0xff, 0);
                standardColors[3] = Color.FromArgb(0, 0xff, 0);
                standardColors[4] = Color.FromArgb(0, 0xff, 0xff);
                standardColors[5] = Color.FromArgb(0, 0, 0xff);
                standardColors[6] = Color.FromArgb(0xff, 0, 0xff);
                standardColors[7] = Color.FromArgb(0xff, 0xff, 0xff);
                standardColors[8] = Color.FromArgb(0x80, 0x80, 0x80);
                standardColors[9] = Color.FromArgb(0xc0, 0xc0, 0xc0);
                // Full-strength hues at every tenth index. One channel moves by about 64 per step,
                // running from red at 10 through yellow at 50, green at 90, cyan at 130, blue at
                // 170 and magenta at 210, back toward red at 240.
                standardColors[10] = Color.FromArgb(0xff, 0, 0);
                standardColors[20] = Color.FromArgb(0xff, 0x3f, 0);
                standardColors[30] = Color.FromArgb(0xff, 0x7f, 0);
                standardColors[40] = Color.FromArgb(0xff, 0xbf, 0);
                standardColors[50] = Color.FromArgb(0xff, 0xff, 0);
                standardColors[60] = Color.FromArgb(0xbf, 0xff, 0);
                standardColors[70] = Color.FromArgb(0x7f, 0xff, 0);
                standardColors[80] = Color.FromArgb(0x3f, 0xff, 0);
                standardColors[90] = Color.FromArgb(0, 0xff, 0);
                standardColors[100] = Color.FromArgb(0, 0xff, 0x3f);
                standardColors[110] = Color.FromArgb(0, 0xff, 0x7f);
                standardColors[120] = Color.FromArgb(0, 0xff, 0xbf);
                standardColors[130] = Color.FromArgb(0, 0xff, 0xff);
                standardColors[140] = Color.FromArgb(0, 0xbf, 0xff);
                standardColors[150] = Color.FromArgb(0, 0x7f, 0xff);
                standardColors[160] = Color.FromArgb(0, 0x3f, 0xff);
                standardColors[170] = Color.FromArgb(0, 0, 0xff);
                standardColors[180] = Color.FromArgb(0x3f, 0, 0xff);
                standardColors[190] = Color.FromArgb(0x7f, 0, 0xff);
                standardColors[200] = Color.FromArgb(0xbf, 0, 0xff);
                standardColors[210] = Color.FromArgb(0xff, 0, 0xff);
                standardColors[220] = Color.FromArgb(0xff, 0, 0xbf);
                standardColors[230] = Color.FromArgb(0xff, 0, 0x7f);
                standardColors[240] = Color.FromArgb(0xff, 0, 0x3f);
                // 0x19 is 25, so i runs from 1 to 24 and reads the bases 10–240, which must
                // already be set. Each base yields four darker shades scaled by 0.8, 0.6, 0.5 and
                // 0.3 and truncated by the int cast. Base 10 = (255,0,0) gives 12 = (204,0,0), 14
                // = (153,0,0), 16 = (127,0,0) and 18 = (76,0,0).
                for (int i = 1; i < 0x19; i++)
                {
                    standardColors[(i * 10) + 2] = Color.FromArgb((int) (standardColors[i * 10].R * 0.8), (int) (standardColors[i * 10].G * 0.8), (int) (standardColors[i * 10].B * 0.8));
                    standardColors[(i * 10) + 4] = Color.FromArgb((int) (standardColors[i * 10].R * 0.6), (int) (standardColors[i * 10].G * 0.6), (int) (standardColors[i * 10].B * 0.6));
                    standardColors[(i * 10) + 6] = Color.FromArgb((int) (standardColors[i * 10].R * 0.5), (int) (standardColors[i * 10].G * 0.5), (int) (standardColors[i * 10].B * 0.5));
                    standardColors[(i * 10) + 8] = Color.FromArgb((int) (standardColors[i * 10].R * 0.3), (int) (standardColors[i * 10].G * 0.3), (int) (standardColors[i * 10].B * 0.3));
                }
                // Tints at tens+1 are each hue mixed toward white, so the weakest channel is 0x7f
                // (127) instead of 0. The hex indices among them are 31, 41, 51 and 121.
                standardColors[11] = Color.FromArgb(0xff, 0x7f, 0x7f);
                standardColors[21] = Color.FromArgb(0xff, 0x9f, 0x7f);
                standardColors[0x1f] = Color.FromArgb(0xff, 0xbf, 0x7f);
                standardColors[0x29] = Color.FromArgb(0xff, 0xdf, 0x7f);
                standardColors[0x33] = Color.FromArgb(0xff, 0xff, 0x7f);
                standardColors[61] = Color.FromArgb(0xdf, 0xff, 0x7f);
                standardColors[71] = Color.FromArgb(0xbf, 0xff, 0x7f);
                standardColors[81] = Color.FromArgb(0x9f, 0xff, 0x7f);
                standardColors[91] = Color.FromArgb(0x7f, 0xff, 0x7f);
                standardColors[101] = Color.FromArgb(0x7f, 0xff, 0x9f);
                standardColors[111] = Color.FromArgb(0x7f, 0xff, 0xbf);
                standardColors[0x79] = Color.FromArgb(0x7f, 0xff, 0xdf);
                standardColors[131] = Color.FromArgb(0x7f, 0xff, 0xff);
                standardColors[141] = Color.FromArgb(0x7f, 0xdf, 0xff);
                standardColors[151] = Color.FromArgb(0x7f, 0xbf, 0xff);
                standardColors[161] = Color.FromArgb(0x7f, 0x9f, 0xff);
                standardColors[171] = Color.FromArgb(0x7f, 0x7f, 0xff);
                standardColors[181] = Color.FromArgb(0x9f, 0x7f, 0xff);
                standardColors[191] = Color.FromArgb(0xbf, 0x7f, 0xff);
                standardColors[201] = Color.FromArgb(0xdf, 0x7f, 0xff);
                standardColors[211] = Color.FromArgb(0xff, 0x7f, 0xff);
                standardColors[221] = Color.FromArgb(0xff, 0x7f, 0xdf);
                standardColors[231] = Color.FromArgb(0xff, 0x7f, 0xbf);
                standardColors[241] = Color.FromArgb(0xff, 0x7f, 0x9f);
                // Same scaling as the first loop, but from the tint slots into the odd ones, so it
                // needs the tens+1 entries set above. 11 = (255,127,127) gives 13 = (204,101,101),
                // 15 = (153,76,76), 17 = (127,63,63) and 19 = (76,38,38).
                for (int j = 1; j < 0x19; j++)
                {
                    standardColors[(j * 10) + 3] = Color.FromArgb((int) (standardColors[(j * 10) + 1].R * 0.8), (int) (standardColors[(j * 10) + 1].G * 0.8), (int) (standardColors[(j * 10) + 1].B * 0.8));
                    standardColors[(j * 10) + 5] = Color.FromArgb((int) (standardColors[(j * 10) + 1].R * 0.6), (int) (standardColors[(j * 10) + 1].G * 0.6), (int) (standardColors[(j * 10) + 1].B * 0.6));
                    standardColors[(j * 10) + 7] = Color.FromArgb((int) (standardColors[(j * 10) + 1].R * 0.5), (int) (standardColors[(j * 10) + 1].G * 0.5), (int) (standardColors[(j * 10) + 1].B * 0.5));
                    standardColors[(j * 10) + 9] = Color.FromArgb((int) (standardColors[(j * 10) + 1].R * 0.3), (int) (standardColors[(j * 10) + 1].G * 0.3), (int) (standardColors[(j * 10) + 1].B * 0.3));
                }
                // 250–255 are greys rising to white, and 0xfb–0xff are indices 251–255. The loops
                // reach at most 249, so after these lines every index except 0 has been assigned.
                standardColors[250] = Color.FromArgb(0x33, 0x33, 0x33);
                standardColors[0xfb] = Color.FromArgb(0x5b, 0x5b, 0x5b);
                standardColors[0xfc] = Color.FromArgb(0x84, 0x84, 0x84);
                standardColors[0xfd] = Color.FromArgb(0xad, 0xad, 0xad);
                standardColors[0xfe] = Color.FromArgb(0xd6, 0xd6, 0xd6);
                standardColors[0xff] = Color.FromArgb(0xff, 0xff, 0xff);
                // The flag is raised last, after all entries are written.
                standardColorsLoaded = true;
            }
        }

        /// <summary>
        /// Finds the palette index nearest to a colour by straight-line distance in RGB, ignoring
        /// alpha. Entries are scanned from 0, and only a strictly smaller distance replaces the
        /// best, so ties keep the lowest index. Pure white matches 7 rather than 255, pure red
        /// matches 1 rather than 10, and black matches 0, whose default(Color) channels read as 0.
        /// </summary>
        protected static int BestMatch(Color originalColor)
        {
            int bestMatch = 0;
            int index = 0;
            double minimalDistance = double.MaxValue;
            LoadStandardColors();
            foreach (Color color in standardColors)
            {
                int deltaRed = originalColor.R - color.R;
                int deltaGreen = originalColor.G - color.G;
                int deltaBlue = originalColor.B - color.B;
                // Sqrt does not change which entry is nearest; the summed squares of differences
                // up to 255 fit easily in int before conversion.
                double distance = Math.Sqrt(((deltaRed * deltaRed) + (deltaGreen * deltaGreen)) + (deltaBlue * deltaBlue));
                if (distance < minimalDistance)
                {
                    minimalDistance = distance;
                    bestMatch = index;
                }
                index++;
            }
            return bestMatch;
        }

        /// <summary>
        /// Reads one point's group pairs, up to and including the "0" code that ends them, and
        /// returns a PointEntity. Codes 10, 20 and 30 set the coordinates and 62 the colour number,
        /// while any other code has its value line discarded. Coordinates missing from the input
        /// stay 0 and the colour stays 7.
        /// </summary>
        protected static Entity ReadPOINT(TextReader tr)
        {
            int color = 7;
            float x = 0f;
            float y = 0f;
            float z = 0f;
            string line;
            do
            {
                line = tr.ReadLine().Trim();
                if (line != null)
                {
                    if (line != "62")
                    {
                        if (line == "10")
                        {
                            // Values are parsed with the invariant culture, so a decimal point is
                            // expected whatever the machine's locale. The value is parsed as
                            // double and then narrowed to float.
                            x = (float) Convert.ToDouble(tr.ReadLine().Trim(), CultureInfo.InvariantCulture);
                            continue;
                        }
                        if (line == "20")
                        {
                            y = (float) Convert.ToDouble(tr.ReadLine().Trim(), CultureInfo.InvariantCulture);
                            continue;
                        }
                        if (line == "30")
                        {
                            z = (float) Convert.ToDouble(tr.ReadLine().Trim(), CultureInfo.InvariantCulture);
                        }
                        else if (line != "0")
                        {
                            // Discards the value of an unhandled code. "0" is excluded because the
                            // line after it names the next object.
                            tr.ReadLine();
                        }
                        continue;
                    }
                    // Convert.ToInt32 accepts surrounding white space, and GetStandardColor later
                    // clamps the number to 0–255.
                    color = Convert.ToInt32(tr.ReadLine().Trim());
                }
            }
            while (line != "0");

            // Built only after the closing "0" is consumed, so the caller's next read is the
            // following object's name.
            return new TeldeVo.Entities.PointEntity(x, y, z, GetStandardColor(color));
        }

        /// <summary>
        /// Reads one line segment: 10/20/30 give the start point, 11/21/31 the end point and 62 the
        /// colour number. Code lines are compared untrimmed, so they must match exactly. Reading
        /// stops after the "0" that ends the entity.
        /// </summary>
        protected static Line ReadLINE(TextReader tr)
        {
            int color = 7;
            Vector p1 = new Vector();
            Vector p2 = new Vector();
            string line;
            do
            {
                line = tr.ReadLine();
                string key;
                if ((key = line) == null)
                {
                    continue;
                }
                // Maps each handled code to a switch case; a code not in the map has its value
                // line skipped below instead.
                Dictionary<string, int> dictionary = new Dictionary<string, int>(7);
                dictionary.Add("62", 0);
                dictionary.Add("10", 1);
                dictionary.Add("20", 2);
                dictionary.Add("30", 3);
                dictionary.Add("11", 4);
                dictionary.Add("21", 5);
                dictionary.Add("31", 6);
                int caseIndex;
                if (!dictionary.TryGetValue(key, out caseIndex))
                {
                    // Skipping stops at "0", whose next line belongs to the next object.
                    if (key != "0")
                    {
                        tr.ReadLine();
                    }
                    continue;
                }
                switch (caseIndex)
                {
                    case 0:
                        color = Convert.ToInt32(tr.ReadLine());
                        break;

                    case 1:
                        p1.X = (float) Convert.ToDouble(tr.ReadLine(), CultureInfo.InvariantCulture);
                        break;

                    case 2:
                        p1.Y = (float) Convert.ToDouble(tr.ReadLine(), CultureInfo.InvariantCulture);
                        break;

                    case 3:
                        p1.Z = (float) Convert.ToDouble(tr.ReadLine(), CultureInfo.InvariantCulture);
                        break;

                    case 4:
                        p2.X = (float) Convert.ToDouble(tr.ReadLine(), CultureInfo.InvariantCulture);
                        break;

                    case 5:
                        p2.Y = (float) Convert.ToDouble(tr.ReadLine(), CultureInfo.InvariantCulture);
                        break;

                    case 6:
                        p2.Z = (float) Convert.ToDouble(tr.ReadLine(), CultureInfo.InvariantCulture);
                        break;
                }
            }
            while (line != "0");

            // The colour is applied through the Color property after construction.
            return new TeldeVo.Entities.Line(p1, p2) { Color = GetStandardColor(color) };
        }

        /// <summary>
        /// Parses exactly like the ReadLINE overload above. Instead of creating a Line it appends
        /// the start and end point to a shared Lines batch and then calls MarkLine with the colour,
        /// so many segments can share one container.
        /// </summary>
        protected static void ReadLINE(TextReader tr, TeldeVo.Entities.Lines lines)
        {
            Vector p1 = new Vector();
            Vector p2 = new Vector();
            int color = 7;
            string line;
            do
            {
                line = tr.ReadLine();
                string key;
                if ((key = line) == null)
                {
                    continue;
                }
                Dictionary<string, int> dictionary = new Dictionary<string, int>(7);
                dictionary.Add("62", 0);
                dictionary.Add("10", 1);
                dictionary.Add("20", 2);
                dictionary.Add("30", 3);
                dictionary.Add("11", 4);
                dictionary.Add("21", 5);
                dictionary.Add("31", 6);
                int caseIndex;
                if (!dictionary.TryGetValue(key, out caseIndex))
                {
                    if (key != "0")
                    {
                        tr.ReadLine();
                    }
                    continue;
                }
                switch (caseIndex)
                {
                    case 0:
                        color = Convert.ToInt32(tr.ReadLine());
                        break;

                    case 1:
                        p1.X = (float) Convert.ToDouble(tr.ReadLine(), CultureInfo.InvariantCulture);
                        break;

                    case 2:
                        p1.Y = (float) Convert.ToDouble(tr.ReadLine(), CultureInfo.InvariantCulture);
                        break;

                    case 3:
                        p1.Z = (float) Convert.ToDouble(tr.ReadLine(), CultureInfo.InvariantCulture);
                        break;

                    case 4:
                        p2.X = (float) Convert.ToDouble(tr.ReadLine(), CultureInfo.InvariantCulture);
                        break;

                    case 5:
                        p2.Y = (float) Convert.ToDouble(tr.ReadLine(), CultureInfo.InvariantCulture);
                        break;

                    case 6:
                        p2.Z = (float) Convert.ToDouble(tr.ReadLine(), CultureInfo.InvariantCulture);
                        break;
                }
            }
            while (line != "0");

            // Both vertices are appended before MarkLine, which receives the segment's colour.
            lines.AddVertex(p1);
            lines.AddVertex(p2);
            lines.MarkLine(GetStandardColor(color));
        }

        /// <summary>
        /// Reads a lightweight polyline into a Polyline. Code 90 is the declared vertex count, 70
        /// the flags, 38 the elevation used as every vertex's z, and each 10/20 pair one vertex.
        /// Returns null when no positive count was read.
        /// </summary>
        protected static Polyline ReadLWPolyline(TextReader tr)
        {
            int color = 7;
            int vertexCount = 0;
            int flags = 0;
            float elevation = 0f;
            float x = 0f;
            float y = 0f;
            List<Vector> vertices = new List<Vector>();
            // Created up front, but only returned once a positive count has been read.
            Polyline polyline = new Polyline();

            string line;
            do
            {
                line = tr.ReadLine().Trim();
                string key;
                if ((key = line) == null)
                {
                    continue;
                }
                Dictionary<string, int> dictionary = new Dictionary<string, int>(6);
                dictionary.Add("62", 0);
                dictionary.Add("90", 1);
                dictionary.Add("70", 2);
                dictionary.Add("38", 3);
                dictionary.Add("10", 4);
                dictionary.Add("20", 5);
                int caseIndex;
                if (!dictionary.TryGetValue(key, out caseIndex))
                {
                    if (key != "0")
                    {
                        tr.ReadLine();
                    }
                    continue;
                }
                switch (caseIndex)
                {
                    case 0:
                        color = Convert.ToInt32(tr.ReadLine());
                        break;

                    case 1:
                        vertexCount = Convert.ToInt32(tr.ReadLine());
                        break;

                    case 2:
                        flags = Convert.ToInt32(tr.ReadLine());
                        break;

                    case 3:
                        elevation = Convert.ToSingle(tr.ReadLine(), CultureInfo.InvariantCulture);
                        break;

                    case 4:
                        x = Convert.ToSingle(tr.ReadLine(), CultureInfo.InvariantCulture);
                        break;

                    // A vertex is emitted on its 20 code using the latest x and the elevation
                    // known at that moment. A 38 code must therefore come before the vertices to
                    // affect them, and a 10 without a following 20 adds nothing.
                    case 5:
                        y = Convert.ToSingle(tr.ReadLine(), CultureInfo.InvariantCulture);
                        vertices.Add(new Vector(x, y, elevation));
                        break;
                }
            }
            while (line != "0");

            // The array is sized from the declared count rather than from vertices.Count, and the
            // copy relies on the two agreeing. With count 3 and three 10/20 pairs, Vertices holds
            // those three in file order.
            if (vertexCount > 0)
            {
                polyline.Vertices = new Vector[vertexCount];
                int index = 0;
                foreach (Vector vertex in vertices)
                {
                    polyline.Vertices[index] = vertex;
                    index++;
                }
                // Bit 1 of code 70 marks a closed polyline; other bits are ignored here.
                if ((flags & 1) == 1)
                {
                    polyline.Closed = true;
                }
                polyline.Color = GetStandardColor(color);
                return polyline;
            }
            return null;
        }

        /// <summary>
        /// Lines-batch form of ReadLWPolyline. Each vertex is appended to lines as soon as its 20
        /// code is read, and the first one is remembered. After the entity ends, a closed polyline
        /// gets its first vertex appended again so the last segment returns to the start.
        /// </summary>
        protected static void ReadLWPolyline(TextReader tr, TeldeVo.Entities.Lines lines)
        {
            int color = 7;
            int vertexCount = 0;
            int flags = 0;
            float elevation = 0f;
            float x = 0f;
            float y = 0f;
            int verticesRead = 0;
            Vector firstVertex = new Vector();
            string line;
            do
            {
                line = tr.ReadLine().Trim();
                string key;
                if ((key = line) == null)
                {
                    continue;
                }
                Dictionary<string, int> dictionary = new Dictionary<string, int>(6);
                dictionary.Add("62", 0);
                dictionary.Add("90", 1);
                dictionary.Add("70", 2);
                dictionary.Add("38", 3);
                dictionary.Add("10", 4);
                dictionary.Add("20", 5);
                int caseIndex;
                if (!dictionary.TryGetValue(key, out caseIndex))
                {
                    if (key != "0")
                    {
                        tr.ReadLine();
                    }
                    continue;
                }
                switch (caseIndex)
                {
                    case 0:
                        color = Convert.ToInt32(tr.ReadLine());
                        break;

                    case 1:
                        vertexCount = Convert.ToInt32(tr.ReadLine());
                        break;

                    case 2:
                        flags = Convert.ToInt32(tr.ReadLine());
                        break;

                    case 3:
                        elevation = Convert.ToSingle(tr.ReadLine(), CultureInfo.InvariantCulture);
                        break;

                    case 4:
                        x = Convert.ToSingle(tr.ReadLine(), CultureInfo.InvariantCulture);
                        break;

                    case 5:
                        y = Convert.ToSingle(tr.ReadLine(), CultureInfo.InvariantCulture);
                        Vector vertex = new Vector(x, y, elevation);
                        lines.AddVertex(vertex);
                        // Only the first vertex is kept, for closing the loop.
                        if (verticesRead == 0)
                        {
                            firstVertex = vertex;
                        }
                        verticesRead++;
                        break;
                }
            }
            while (line != "0");

            // MarkLine is called only when code 90 gave a positive count; the vertices were
            // already appended as they were read.
            if (vertexCount > 0)
            {
                // Example: a closed square A, B, C, D is appended as A, B, C, D, A.
                if ((flags & 1) == 1)
                {
                    lines.AddVertex(firstVertex);
                }
                lines.MarkLine(GetStandardColor(color));
            }
        }

        /// <summary>
        /// Reads an old-style polyline from the reader's position. Lines are skipped until one
        /// equals VERTEX exactly, then codes are scanned until a line equal to SEQEND. A vertex is
        /// recorded on each 30 code using the latest 10 and 20 values, so a vertex without a z code
        /// is not recorded. Returns null at end of input before any VERTEX or when no vertex was
        /// recorded.
        /// </summary>
        protected static Polyline ReadPolyline(TextReader tr, bool closed)
        {
            Polyline polyline = new Polyline();
            // Closed comes from the caller, not from the input, and is fixed before any parsing.
            polyline.Closed = closed;
            int color = 7;
            string line;
            do
            {
                if (tr.Peek() == -1)
                {
                    return null;
                }
                // The VERTEX match is exact and untrimmed.
                line = tr.ReadLine();
            }
            while (line != "VERTEX");

            List<Vector> vertices = new List<Vector>();
            float x = 0f;
            float y = 0f;
            float z = 0f;
            do
            {
                line = tr.ReadLine();
                string key;
                if ((key = line.Trim()) == null)
                {
                    continue;
                }
                // Lines other than 62, 10, 20 and 30 are passed over one at a time without
                // skipping a value line, so VERTEX and "0" lines between vertices simply fall
                // through.
                if (key != "62")
                {
                    if (key == "10")
                    {
                        x = (float) Convert.ToDouble(tr.ReadLine(), CultureInfo.InvariantCulture);
                        continue;
                    }
                    if (key == "20")
                    {
                        y = (float) Convert.ToDouble(tr.ReadLine(), CultureInfo.InvariantCulture);
                        continue;
                    }
                    if (key == "30")
                    {
                        z = (float) Convert.ToDouble(tr.ReadLine(), CultureInfo.InvariantCulture);
                        // z is the last axis of a vertex, so the vertex is added only here.
                        vertices.Add(new Vector(x, y, z));
                    }
                    continue;
                }
                color = Convert.ToInt32(tr.ReadLine());
            }
            while (line != "SEQEND");

            // The colour is the last 62 value seen anywhere in the sequence, or 7 by default.
            polyline.Color = GetStandardColor(color);
            if (vertices.Count > 0)
            {
                polyline.Vertices = new Vector[vertices.Count];
                int index = 0;
                foreach (Vector vertex in vertices)
                {
                    polyline.Vertices[index] = vertex;
                    index++;
                }
                return polyline;
            }
            return null;
        }

        /// <summary>
        /// Reads one arc: 10/20/30 give the centre, 40 the radius, 50 and 51 the start and end
        /// angles, 210/220/230 the normal and 62 the colour. Values go to the Arc constructor as
        /// read. The normal is whatever new Vector() yields unless 210–230 appear, whereas ReadARC
        /// starts it at (0,0,1). Codes are compared untrimmed, and reading stops after the "0"
        /// code.
        /// </summary>
        protected static Arc ReadArc(TextReader tr)
        {
            int color = 7;
            Vector center = new Vector();
            float radius = 0f;
            float startAngle = 0f;
            float endAngle = 0f;
            Vector normal = new Vector();
            string line;
            do
            {
                line = tr.ReadLine();
                string key;
                if ((key = line) == null)
                {
                    continue;
                }
                Dictionary<string, int> dictionary = new Dictionary<string, int>(10);
                dictionary.Add("62", 0);
                dictionary.Add("10", 1);
                dictionary.Add("20", 2);
                dictionary.Add("30", 3);
                dictionary.Add("40", 4);
                dictionary.Add("50", 5);
                dictionary.Add("51", 6);
                dictionary.Add("210", 7);
                dictionary.Add("220", 8);
                dictionary.Add("230", 9);
                int caseIndex;
                if (!dictionary.TryGetValue(key, out caseIndex))
                {
                    if (key != "0")
                    {
                        tr.ReadLine();
                    }
                    continue;
                }
                switch (caseIndex)
                {
                    case 0:
                        color = Convert.ToInt32(tr.ReadLine());
                        break;

                    case 1:
                        center.X = (float) Convert.ToDouble(tr.ReadLine(), CultureInfo.InvariantCulture);
                        break;

                    case 2:
                        center.Y = (float) Convert.ToDouble(tr.ReadLine(), CultureInfo.InvariantCulture);
                        break;

                    case 3:
                        center.Z = (float) Convert.ToDouble(tr.ReadLine(), CultureInfo.InvariantCulture);
                        break;

                    case 4:
                        radius = (float) Convert.ToDouble(tr.ReadLine(), CultureInfo.InvariantCulture);
                        break;

                    case 5:
                        startAngle = (float) Convert.ToDouble(tr.ReadLine(), CultureInfo.InvariantCulture);
                        break;

                    case 6:
                        endAngle = (float) Convert.ToDouble(tr.ReadLine(), CultureInfo.InvariantCulture);
                        break;

                    case 7:
                        normal.X = (float) Convert.ToDouble(tr.ReadLine(), CultureInfo.InvariantCulture);
                        break;

                    case 8:
                        normal.Y = (float) Convert.ToDouble(tr.ReadLine(), CultureInfo.InvariantCulture);
                        break;

                    case 9:
                        normal.Z = (float) Convert.ToDouble(tr.ReadLine(), CultureInfo.InvariantCulture);
                        break;
                }
            }
            while (line != "0");

            // Returned after the closing "0" has been consumed.
            return new Arc(center, radius, startAngle, endAngle, normal, GetStandardColor(color));
        }

        /// <summary>
        /// Reads one circle the way ReadArc reads an arc, without the angles: centre, 40 radius,
        /// normal and colour, ending after the "0" code. Codes are compared untrimmed.
        /// </summary>
        protected static Circle ReadCIRCLE(TextReader tr)
        {
            int color = 7;
            Vector center = new Vector();
            float radius = 0f;
            Vector normal = new Vector();
            string line;
            do
            {
                line = tr.ReadLine();
                string key;
                if ((key = line) == null)
                {
                    continue;
                }
                Dictionary<string, int> dictionary = new Dictionary<string, int>(8);
                dictionary.Add("62", 0);
                dictionary.Add("10", 1);
                dictionary.Add("20", 2);
                dictionary.Add("30", 3);
                dictionary.Add("40", 4);
                dictionary.Add("210", 5);
                dictionary.Add("220", 6);
                dictionary.Add("230", 7);
                int caseIndex;
                if (!dictionary.TryGetValue(key, out caseIndex))
                {
                    if (key != "0")
                    {
                        tr.ReadLine();
                    }
                    continue;
                }
                switch (caseIndex)
                {
                    case 0:
                        color = Convert.ToInt32(tr.ReadLine());
                        break;

                    case 1:
                        center.X = (float) Convert.ToDouble(tr.ReadLine(), CultureInfo.InvariantCulture);
                        break;

                    case 2:
                        center.Y = (float) Convert.ToDouble(tr.ReadLine(), CultureInfo.InvariantCulture);
                        break;

                    case 3:
                        center.Z = (float) Convert.ToDouble(tr.ReadLine(), CultureInfo.InvariantCulture);
                        break;

                    case 4:
                        radius = (float) Convert.ToDouble(tr.ReadLine(), CultureInfo.InvariantCulture);
                        break;

                    case 5:
                        normal.X = (float) Convert.ToDouble(tr.ReadLine(), CultureInfo.InvariantCulture);
                        break;

                    case 6:
                        normal.Y = (float) Convert.ToDouble(tr.ReadLine(), CultureInfo.InvariantCulture);
                        break;

                    case 7:
                        normal.Z = (float) Convert.ToDouble(tr.ReadLine(), CultureInfo.InvariantCulture);
                        break;
                }
            }
            while (line != "0");

            return new Circle(center, radius, normal, GetStandardColor(color));
        }

        /// <summary>
        /// Reads a face of up to four corners from codes 10–13 (x), 20–23 (y) and 30–33 (z) and
        /// returns a Triangle, a Quad or null. Unlike the other single-entity readers, it stops at
        /// end of input as well as at the "0" code.
        /// </summary>
        protected static Polygon Read3DFACE(TextReader tr)
        {
            int color = 7;
            Vector p1 = new Vector();
            Vector p2 = new Vector();
            Vector p3 = new Vector();
            Vector p4 = new Vector();
            string line;
            do
            {
                if (tr.Peek() == -1)
                {
                    break;
                }
                line = tr.ReadLine().Trim();
                string key;
                if ((key = line) == null)
                {
                    continue;
                }
                // The last digit of a code picks the corner: 10/20/30 set p1, 11/21/31 p2,
                // 12/22/32 p3 and 13/23/33 p4.
                Dictionary<string, int> dictionary = new Dictionary<string, int>(13);
                dictionary.Add("62", 0);
                dictionary.Add("10", 1);
                dictionary.Add("20", 2);
                dictionary.Add("30", 3);
                dictionary.Add("11", 4);
                dictionary.Add("21", 5);
                dictionary.Add("31", 6);
                dictionary.Add("12", 7);
                dictionary.Add("22", 8);
                dictionary.Add("32", 9);
                dictionary.Add("13", 10);
                dictionary.Add("23", 11);
                dictionary.Add("33", 12);
                int caseIndex;
                if (!dictionary.TryGetValue(key, out caseIndex))
                {
                    if (key != "0")
                    {
                        tr.ReadLine();
                    }
                    continue;
                }
                switch (caseIndex)
                {
                    case 0:
                        color = Convert.ToInt32(tr.ReadLine());
                        break;

                    case 1:
                        p1.X = (float) Convert.ToDouble(tr.ReadLine(), CultureInfo.InvariantCulture);
                        break;

                    case 2:
                        p1.Y = (float) Convert.ToDouble(tr.ReadLine(), CultureInfo.InvariantCulture);
                        break;

                    case 3:
                        p1.Z = (float) Convert.ToDouble(tr.ReadLine(), CultureInfo.InvariantCulture);
                        break;

                    case 4:
                        p2.X = (float) Convert.ToDouble(tr.ReadLine(), CultureInfo.InvariantCulture);
                        break;

                    case 5:
                        p2.Y = (float) Convert.ToDouble(tr.ReadLine(), CultureInfo.InvariantCulture);
                        break;

                    case 6:
                        p2.Z = (float) Convert.ToDouble(tr.ReadLine(), CultureInfo.InvariantCulture);
                        break;

                    case 7:
                        p3.X = (float) Convert.ToDouble(tr.ReadLine(), CultureInfo.InvariantCulture);
                        break;

                    case 8:
                        p3.Y = (float) Convert.ToDouble(tr.ReadLine(), CultureInfo.InvariantCulture);
                        break;

                    case 9:
                        p3.Z = (float) Convert.ToDouble(tr.ReadLine(), CultureInfo.InvariantCulture);
                        break;

                    case 10:
                        p4.X = (float) Convert.ToDouble(tr.ReadLine(), CultureInfo.InvariantCulture);
                        break;

                    case 11:
                        p4.Y = (float) Convert.ToDouble(tr.ReadLine(), CultureInfo.InvariantCulture);
                        break;

                    case 12:
                        p4.Z = (float) Convert.ToDouble(tr.ReadLine(), CultureInfo.InvariantCulture);
                        break;
                }
            }
            while (line != "0");

            // When the first three corners are equal, as compared by Vector's ==, the face is
            // degenerate and null is returned.
            if ((p1 == p2) && (p1 == p3))
            {
                return null;
            }
            // A face whose fourth corner equals its third has only three distinct corners and
            // becomes a Triangle. For example, p3 = p4 = (1,1,0) gives the triangle p1, p2,
            // (1,1,0).
            if (p3 == p4)
            {
                TeldeVo.Entities.Triangle triangle = new TeldeVo.Entities.Triangle();
                triangle.Vertex1 = p1;
                triangle.Vertex2 = p2;
                triangle.Vertex3 = p3;
                triangle.Color = GetStandardColor(color);
                // Update is called with null once the vertices and colour are set.
                triangle.Update(null);
                return triangle;
            }
            Quad quad = new Quad(p1, p2, p3, p4, GetStandardColor(color));
            quad.Update(null);
            return quad;
        }

        /// <summary>
        /// Entity-list form used by Read. It starts just after the LINE name and reads code/value
        /// pairs until a line trimmed to "0". It then appends a Line, stores the code-8 layer in
        /// its Name, and returns that "0" line so Read treats it as the start of the next entity.
        /// </summary>
        protected static string ReadLINE(TextReader tr, List<Entity> entityList)
        {
            Vector p1 = new Vector();
            Vector p2 = new Vector();
            int color = 7;
            string layerName = "0";
            string line;
            while (true)
            {
                line = tr.ReadLine();
                // The "0" test comes before the code lookup, so the closing code is never taken as
                // a code that has a value.
                if (line.Trim() == "0")
                {
                    entityList.Add(new TeldeVo.Entities.Line(p1, p2, GetStandardColor(color)));
                    // The layer name goes into Name of the entity just added; "0" is used when no
                    // code 8 appears.
                    entityList[entityList.Count - 1].Name = layerName;
                    return line;
                }
                string key;
                if ((key = line.Trim()) != null)
                {
                    Dictionary<string, int> dictionary = new Dictionary<string, int>(8);
                    dictionary.Add("8", 0);
                    dictionary.Add("62", 1);
                    dictionary.Add("10", 2);
                    dictionary.Add("20", 3);
                    dictionary.Add("30", 4);
                    dictionary.Add("11", 5);
                    dictionary.Add("21", 6);
                    dictionary.Add("31", 7);
                    int caseIndex;
                    if (dictionary.TryGetValue(key, out caseIndex))
                    {
                        // Handled codes read their value and continue the loop, which skips the
                        // discard at the bottom; an unhandled code drops through to it.
                        switch (caseIndex)
                        {
                            case 0:
                                layerName = tr.ReadLine().Trim();
                                continue;

                            case 1:
                                color = Convert.ToInt32(tr.ReadLine());
                                continue;

                            case 2:
                                p1.X = Convert.ToSingle(tr.ReadLine(), CultureInfo.InvariantCulture);
                                continue;

                            case 3:
                                p1.Y = Convert.ToSingle(tr.ReadLine(), CultureInfo.InvariantCulture);
                                continue;

                            case 4:
                                p1.Z = Convert.ToSingle(tr.ReadLine(), CultureInfo.InvariantCulture);
                                continue;

                            case 5:
                                p2.X = Convert.ToSingle(tr.ReadLine(), CultureInfo.InvariantCulture);
                                continue;

                            case 6:
                                p2.Y = Convert.ToSingle(tr.ReadLine(), CultureInfo.InvariantCulture);
                                continue;

                            case 7:
                                p2.Z = Convert.ToSingle(tr.ReadLine(), CultureInfo.InvariantCulture);
                                continue;
                        }
                    }
                }
                // Discards the value line of any code not handled above.
                tr.ReadLine();
            }
        }

        /// <summary>
        /// Lightweight polyline reader for Read: 90 gives the count, 70 the flags, 38 the
        /// elevation, 10/20 the vertex pairs, 8 the layer and 62 the colour. At the closing "0" it
        /// builds a Polyline from the vertices read. The polyline is added only when code 90 gave a
        /// positive count, and the "0" line is returned either way.
        /// </summary>
        protected static string ReadLWPOLYLINE(TextReader tr, List<Entity> entityList)
        {
            int color = 7;
            int vertexCount = 0;
            int flags = 0;
            float elevation = 0f;
            float x = 0f;
            float y = 0f;
            List<Vector> vertices = new List<Vector>();
            string layerName = "0";
            string line;
            while (true)
            {
                // Trimmed once here, so both the lookup key and the returned "0" line are trimmed.
                line = tr.ReadLine().Trim();
                TeldeVo.Entities.Polyline polyline;
                if (line.Trim() == "0")
                {
                    // Built from vertices.ToArray(), so its size follows the vertices actually
                    // read rather than the declared count.
                    polyline = new TeldeVo.Entities.Polyline(vertices.ToArray(), GetStandardColor(color));
                    // The count only decides whether the entity is kept; a polyline without a
                    // positive 90 value is built and then dropped.
                    if (vertexCount > 0)
                    {
                        if ((flags & 1) == 1)
                        {
                            polyline.Closed = true;
                        }
                        else
                        {
                            polyline.Closed = false;
                        }
                        entityList.Add(polyline);
                        entityList[entityList.Count - 1].Name = layerName;
                    }
                    return line;
                }
                string key;
                if ((key = line) != null)
                {
                    Dictionary<string, int> dictionary = new Dictionary<string, int>(7);
                    dictionary.Add("8", 0);
                    dictionary.Add("62", 1);
                    dictionary.Add("90", 2);
                    dictionary.Add("70", 3);
                    dictionary.Add("38", 4);
                    dictionary.Add("10", 5);
                    dictionary.Add("20", 6);
                    int caseIndex;
                    if (dictionary.TryGetValue(key, out caseIndex))
                    {
                        // Here break leaves only the switch, and the loop then reads the next
                        // code; unhandled codes have their value dropped in the else branch below.
                        switch (caseIndex)
                        {
                            case 0:
                                layerName = tr.ReadLine().Trim();
                                break;

                            case 1:
                                color = Convert.ToInt32(tr.ReadLine());
                                break;

                            case 2:
                                vertexCount = Convert.ToInt32(tr.ReadLine());
                                break;

                            case 3:
                                flags = Convert.ToInt32(tr.ReadLine());
                                break;

                            case 4:
                                elevation = Convert.ToSingle(tr.ReadLine(), CultureInfo.InvariantCulture);
                                break;

                            case 5:
                                x = Convert.ToSingle(tr.ReadLine(), CultureInfo.InvariantCulture);
                                break;

                            case 6:
                                // A vertex is added on each 20 code with the last x and the
                                // elevation known so far. After 38 = 5, the pairs (0,0) and (10,0)
                                // give (0,0,5) and (10,0,5).
                                y = Convert.ToSingle(tr.ReadLine(), CultureInfo.InvariantCulture);
                                vertices.Add(new Vector(x, y, elevation));
                                break;
                        }
                    }
                    else
                    {
                        tr.ReadLine();
                    }
                }
            }
        }

        /// <summary>
        /// Arc reader for Read: 8 gives the layer, 62 the colour, 10–30 the centre, 40 the radius,
        /// 50/51 the angles and 210–230 the normal. The normal starts at (0,0,1), so an arc without
        /// those codes faces +z. Adds the Arc at the closing "0" and returns that line.
        /// </summary>
        protected static string ReadARC(TextReader tr, List<Entity> entityList)
        {
            int color = 7;
            Vector center = new Vector();
            float radius = 0f;
            float startAngle = 0f;
            float endAngle = 0f;
            Vector normal = new Vector(0f, 0f, 1f);
            string layerName = "0";
            string line;
            while (true)
            {
                line = tr.ReadLine();
                if (line.Trim() == "0")
                {
                    // Angles from 50 and 51 are passed to Arc unchanged.
                    entityList.Add(new Arc(center, radius, startAngle, endAngle, normal, GetStandardColor(color)));
                    entityList[entityList.Count - 1].Name = layerName;
                    return line;
                }
                string key;
                if ((key = line.Trim()) != null)
                {
                    Dictionary<string, int> dictionary = new Dictionary<string, int>(11);
                    dictionary.Add("8", 0);
                    dictionary.Add("62", 1);
                    dictionary.Add("10", 2);
                    dictionary.Add("20", 3);
                    dictionary.Add("30", 4);
                    dictionary.Add("40", 5);
                    dictionary.Add("50", 6);
                    dictionary.Add("51", 7);
                    dictionary.Add("210", 8);
                    dictionary.Add("220", 9);
                    dictionary.Add("230", 10);
                    int caseIndex;
                    if (dictionary.TryGetValue(key, out caseIndex))
                    {
                        switch (caseIndex)
                        {
                            case 0:
                                layerName = tr.ReadLine().Trim();
                                continue;

                            case 1:
                                color = Convert.ToInt32(tr.ReadLine());
                                continue;

                            case 2:
                                center.X = Convert.ToSingle(tr.ReadLine(), CultureInfo.InvariantCulture);
                                continue;

                            case 3:
                                center.Y = Convert.ToSingle(tr.ReadLine(), CultureInfo.InvariantCulture);
                                continue;

                            case 4:
                                center.Z = Convert.ToSingle(tr.ReadLine(), CultureInfo.InvariantCulture);
                                continue;

                            case 5:
                                radius = Convert.ToSingle(tr.ReadLine(), CultureInfo.InvariantCulture);
                                continue;

                            case 6:
                                startAngle = Convert.ToSingle(tr.ReadLine(), CultureInfo.InvariantCulture);
                                continue;

                            case 7:
                                endAngle = Convert.ToSingle(tr.ReadLine(), CultureInfo.InvariantCulture);
                                continue;

                            case 8:
                                normal.X = Convert.ToSingle(tr.ReadLine(), CultureInfo.InvariantCulture);
                                continue;

                            case 9:
                                normal.Y = Convert.ToSingle(tr.ReadLine(), CultureInfo.InvariantCulture);
                                continue;

                            case 10:
                                normal.Z = Convert.ToSingle(tr.ReadLine(), CultureInfo.InvariantCulture);
                                continue;
                        }
                    }
                }
                tr.ReadLine();
            }
        }

        /// <summary>
        /// Circle counterpart of ReadARC, with the same layer, colour, centre, radius and normal
        /// handling and the same (0,0,1) default normal. The map lists code 8 last, but only the
        /// case numbers matter.
        /// </summary>
        protected static string ReadCIRCLE(TextReader tr, List<Entity> entityList)
        {
            int color = 7;
            Vector center = new Vector();
            float radius = 0f;
            Vector normal = new Vector(0f, 0f, 1f);
            string layerName = "0";
            string line;
            while (true)
            {
                line = tr.ReadLine();
                if (line.Trim() == "0")
                {
                    entityList.Add(new Circle(center, radius, normal, GetStandardColor(color)));
                    entityList[entityList.Count - 1].Name = layerName;
                    return line;
                }
                string key;
                if ((key = line.Trim()) != null)
                {
                    Dictionary<string, int> dictionary = new Dictionary<string, int>(8);
                    dictionary.Add("62", 0);
                    dictionary.Add("10", 1);
                    dictionary.Add("20", 2);
                    dictionary.Add("30", 3);
                    dictionary.Add("40", 4);
                    dictionary.Add("210", 5);
                    dictionary.Add("220", 6);
                    dictionary.Add("230", 7);
                    dictionary.Add("8", 8);
                    int caseIndex;
                    if (dictionary.TryGetValue(key, out caseIndex))
                    {
                        switch (caseIndex)
                        {
                            case 0:
                                color = Convert.ToInt32(tr.ReadLine());
                                continue;

                            case 1:
                                center.X = Convert.ToSingle(tr.ReadLine(), CultureInfo.InvariantCulture);
                                continue;

                            case 2:
                                center.Y = Convert.ToSingle(tr.ReadLine(), CultureInfo.InvariantCulture);
                                continue;

                            case 3:
                                center.Z = Convert.ToSingle(tr.ReadLine(), CultureInfo.InvariantCulture);
                                continue;

                            case 4:
                                radius = Convert.ToSingle(tr.ReadLine(), CultureInfo.InvariantCulture);
                                continue;

                            case 5:
                                normal.X = Convert.ToSingle(tr.ReadLine(), CultureInfo.InvariantCulture);
                                continue;

                            case 6:
                                normal.Y = Convert.ToSingle(tr.ReadLine(), CultureInfo.InvariantCulture);
                                continue;

                            case 7:
                                normal.Z = Convert.ToSingle(tr.ReadLine(), CultureInfo.InvariantCulture);
                                continue;

                            case 8:
                                layerName = tr.ReadLine().Trim();
                                continue;
                        }
                    }
                }
                tr.ReadLine();
            }
        }

        /// <summary>
        /// Face reader for Read: collects up to four corners plus the layer and colour. At the
        /// closing "0" it adds a Triangle when p3 equals p4, a Quad otherwise, or nothing when p1,
        /// p2 and p3 are all equal. In every outcome the "0" line is returned.
        /// </summary>
        protected static string Read3DFACE(TextReader tr, List<Entity> entityList)
        {
            int color = 7;
            Vector p1 = new Vector();
            Vector p2 = new Vector();
            Vector p3 = new Vector();
            Vector p4 = new Vector();
            string layerName = "0";
            string line;
            while (true)
            {
                line = tr.ReadLine();
                if (line.Trim() == "0")
                {
                    // A degenerate face adds nothing but still hands back the "0" line, so Read
                    // stays in step.
                    if ((p1 == p2) && (p2 == p3))
                    {
                        return line;
                    }
                    if (p3 == p4)
                    {
                        // The Triangle takes the first three corners; p4 is dropped as a copy of
                        // p3.
                        entityList.Add(new TeldeVo.Entities.Triangle(p1, p2, p3, GetStandardColor(color)));
                        entityList[entityList.Count - 1].Name = layerName;
                    }
                    else
                    {
                        entityList.Add(new Quad(p1, p2, p3, p4, GetStandardColor(color)));
                        entityList[entityList.Count - 1].Name = layerName;
                    }
                    return line;
                }
                string key;
                if ((key = line.Trim()) != null)
                {
                    Dictionary<string, int> dictionary = new Dictionary<string, int>(14);
                    dictionary.Add("8", 0);
                    dictionary.Add("62", 1);
                    dictionary.Add("10", 2);
                    dictionary.Add("20", 3);
                    dictionary.Add("30", 4);
                    dictionary.Add("11", 5);
                    dictionary.Add("21", 6);
                    dictionary.Add("31", 7);
                    dictionary.Add("12", 8);
                    dictionary.Add("22", 9);
                    dictionary.Add("32", 10);
                    dictionary.Add("13", 11);
                    dictionary.Add("23", 12);
                    dictionary.Add("33", 13);
                    int caseIndex;
                    if (dictionary.TryGetValue(key, out caseIndex))
                    {
                        switch (caseIndex)
                        {
                            case 0:
                                layerName = tr.ReadLine().Trim();
                                continue;

                            case 1:
                                color = Convert.ToInt32(tr.ReadLine());
                                continue;

                            case 2:
                                p1.X = Convert.ToSingle(tr.ReadLine(), CultureInfo.InvariantCulture);
                                continue;

                            case 3:
                                p1.Y = Convert.ToSingle(tr.ReadLine(), CultureInfo.InvariantCulture);
                                continue;

                            case 4:
                                p1.Z = Convert.ToSingle(tr.ReadLine(), CultureInfo.InvariantCulture);
                                continue;

                            case 5:
                                p2.X = Convert.ToSingle(tr.ReadLine(), CultureInfo.InvariantCulture);
                                continue;

                            case 6:
                                p2.Y = Convert.ToSingle(tr.ReadLine(), CultureInfo.InvariantCulture);
                                continue;

                            case 7:
                                p2.Z = Convert.ToSingle(tr.ReadLine(), CultureInfo.InvariantCulture);
                                continue;

                            case 8:
                                p3.X = Convert.ToSingle(tr.ReadLine(), CultureInfo.InvariantCulture);
                                continue;

                            case 9:
                                p3.Y = Convert.ToSingle(tr.ReadLine(), CultureInfo.InvariantCulture);
                                continue;

                            case 10:
                                p3.Z = Convert.ToSingle(tr.ReadLine(), CultureInfo.InvariantCulture);
                                continue;

                            case 11:
                                p4.X = Convert.ToSingle(tr.ReadLine(), CultureInfo.InvariantCulture);
                                continue;

                            case 12:
                                p4.Y = Convert.ToSingle(tr.ReadLine(), CultureInfo.InvariantCulture);
                                continue;

                            case 13:
                                p4.Z = Convert.ToSingle(tr.ReadLine(), CultureInfo.InvariantCulture);
                                continue;
                        }
                    }
                }
                tr.ReadLine();
            }
        }

        /// <summary>
        /// Reads the header of an old-style POLYLINE up to its first "0" code, which comes before
        /// the first VERTEX or SEQEND, then passes the reader to the handler for its kind. Code 8
        /// gives the layer, 62 the colour, 70 the flags, and 71 and 72 the mesh sizes in M and N.
        /// The handler's return value, the line it stopped on, goes back to Read.
        /// </summary>
        protected static string ReadPOLYLINE(TextReader tr, List<Entity> entityList)
        {
            int color = 7;
            string layerName = "0";
            // Kind values: 2 is a 3D polyline, 1 a polygon mesh and 3 a polyface mesh; 0 means
            // none of those type bits was set alone.
            int kind = 0;
            bool closed = false;
            // Starts true and changes only for a polygon mesh, where it is taken from bit 32.
            bool nClosed = true;
            int m = 0;
            int n = 0;
            string line;
            int flags;
            string key;

            while (true)
            {
                line = tr.ReadLine();
                // Unlike in the entity readers, this "0" is consumed and not returned, so the
                // handler begins on the VERTEX or SEQEND name line.
                if (line.Trim() == "0")
                {
                    break;
                }
                if ((key = line.Trim()) != null)
                {
                    switch (key)
                    {
                        case "8":
                            layerName = tr.ReadLine().Trim();
                            continue;

                        case "70":
                            flags = Convert.ToInt32(tr.ReadLine());
                            // Flag bits: 1 closed (in M for a mesh), 8 3D polyline, 16 polygon mesh, 32 closed in N, 64 polyface mesh.
                            closed = (flags & 1) == 1;
                            // Masking with 0x58 (8 + 16 + 64) keeps the three type bits. A value
                            // with exactly one of them set picks the kind, while none or a mix
                            // leaves kind 0. Example: flags 49 = 1 + 16 + 32 masks to 16, giving
                            // kind 1 with closed and nClosed both true.
                            switch (flags & 0x58)
                            {
                                case 8:
                                    kind = 2;
                                    break;

                                case 0x10:
                                    kind = 1;
                                    nClosed = (flags & 0x20) == 0x20;
                                    break;

                                case 0x40:
                                    kind = 3;
                                    break;
                            }
                            continue;

                        case "62":
                            color = Convert.ToInt32(tr.ReadLine());
                            continue;

                        case "71":
                            m = Convert.ToInt32(tr.ReadLine());
                            continue;

                        case "72":
                            n = Convert.ToInt32(tr.ReadLine());
                            continue;
                    }
                }
                // Value line of any unhandled header code.
                tr.ReadLine();
            }

            // The colour is resolved once here and passed down, so colour codes on vertices do not
            // change it.
            Color entityColor = GetStandardColor(color);
            switch (kind)
            {
                case 0:
                case 2:
                    // Kinds 0 and 2 are read as a plain vertex list, closed according to bit 1.
                    return Read3DPOLYLINE(tr, closed, entityColor, layerName, entityList);

                case 1:
                    // closed is passed as mClosed; m and n are the 71 and 72 values, or 0 if
                    // absent.
                    return ReadPolyMesh(tr, m, closed, n, nClosed, entityColor, layerName, entityList);

                case 3:
                    return ReadPolyfaceMesh(tr, entityColor, layerName, entityList);
            }
            return tr.ReadLine();
        }

        /// <summary>
        /// Reads an m × n grid of vertices in row order and turns each grid cell into two
        /// triangles, returned as a list. A point is complete when its 30 code is read, and 62 sets
        /// a colour used for all triangles. Code lines are compared untrimmed, and unhandled lines
        /// are passed over one at a time.
        /// </summary>
        protected static List<Polygon> ReadPolyMesh(TextReader tr, int m, bool mClosed, int n, bool nClosed)
        {
            List<Polygon> polys = new List<Polygon>();
            List<float[]> points = new List<float[]>();
            int color = 7;
            // Both loops also stop at end of input, so a truncated file yields fewer than m × n
            // points.
            for (int i = 0; (i < m) && (tr.Peek() != -1); i++)
            {
                for (int j = 0; (j < n) && (tr.Peek() != -1); j++)
                {
                    float[] point = new float[3];
                    int pointRead = 0;
                    do
                    {
                        string line;
                        if (tr.Peek() == -1)
                        {
                            break;
                        }
                        line = tr.ReadLine();
                        string key;
                        if ((key = line) == null)
                        {
                            continue;
                        }
                        // A 62 on any vertex replaces the earlier colour, and the last one is
                        // applied to every triangle.
                        if (key == "62")
                        {
                            color = Convert.ToInt32(tr.ReadLine());
                        }
                        else if (key == "10")
                        {
                            point[0] = (float) Convert.ToDouble(tr.ReadLine(), CultureInfo.InvariantCulture);
                        }
                        else if (key == "20")
                        {
                            point[1] = (float) Convert.ToDouble(tr.ReadLine(), CultureInfo.InvariantCulture);
                        }
                        else if (key == "30")
                        {
                            point[2] = (float) Convert.ToDouble(tr.ReadLine(), CultureInfo.InvariantCulture);
                            pointRead = 1;
                        }
                    }
                    while (pointRead == 0);
                    // A point is stored even when end of input cut it short, with its unread axes
                    // left at 0.
                    points.Add(point);
                }
            }
            // rows counts the grid rows holding at least one point, capped at m. With n = 4 and 12
            // points, (11 / 4) + 1 = 3, and with only 9 points it is still 3, the missing points
            // coming from MeshVertex as the origin. It is 0 when n or the point count is 0, so no
            // triangles are made.
            int rows = ((n > 0) && (points.Count > 0)) ? Math.Min(m, ((points.Count - 1) / n) + 1) : 0;
            // Each pair of adjacent rows k and k + 1 forms a strip of cells. An open grid with m =
            // 3 and n = 4 has 2 × 3 cells, so 12 triangles.
            for (int k = 0; k < (rows - 1); k++)
            {
                // Cell (k, n2) is split along the diagonal from (k, n2 + 1) to (k + 1, n2): the
                // first triangle holds the upper-left corner and the second the lower-right.
                for (int n2 = 0; n2 < (n - 1); n2++)
                {
                    TeldeVo.Entities.Triangle triangle = new TeldeVo.Entities.Triangle();
                    triangle.Vertex1 = MeshVertex(points, n, k, n2);
                    triangle.Vertex2 = MeshVertex(points, n, k, n2 + 1);
                    triangle.Vertex3 = MeshVertex(points, n, k + 1, n2);
                    triangle.Color = GetStandardColor(color);
                    TeldeVo.Entities.Triangle triangle2 = new TeldeVo.Entities.Triangle();
                    triangle2.Vertex1 = MeshVertex(points, n, k + 1, n2);
                    triangle2.Vertex2 = MeshVertex(points, n, k, n2 + 1);
                    triangle2.Vertex3 = MeshVertex(points, n, k + 1, n2 + 1);
                    triangle2.Color = GetStandardColor(color);
                    polys.Add(triangle);
                    polys.Add(triangle2);
                }
                // When closed in N, one more cell per strip joins the last column to column 0 and
                // adds two triangles, raising the example above to 16.
                if (nClosed)
                {
                    TeldeVo.Entities.Triangle triangle3 = new TeldeVo.Entities.Triangle();
                    triangle3.Vertex1 = MeshVertex(points, n, k, n - 1);
                    triangle3.Vertex2 = MeshVertex(points, n, k, 0);
                    triangle3.Vertex3 = MeshVertex(points, n, k + 1, n - 1);
                    triangle3.Color = GetStandardColor(color);
                    TeldeVo.Entities.Triangle triangle4 = new TeldeVo.Entities.Triangle();
                    triangle4.Vertex1 = MeshVertex(points, n, k + 1, n - 1);
                    triangle4.Vertex2 = MeshVertex(points, n, k, 0);
                    triangle4.Vertex3 = MeshVertex(points, n, k + 1, 0);
                    triangle4.Color = GetStandardColor(color);
                    polys.Add(triangle3);
                    polys.Add(triangle4);
                }
            }
            return polys;
        }

        /// <summary>
        /// Returns the point at row i, column j of a row-major grid n wide, at index i * n + j; for
        /// example n = 4, i = 1, j = 2 gives 6. The product is taken in long so large sizes cannot
        /// wrap, and an index outside the points read yields the origin instead of throwing.
        /// </summary>
        private static Vector MeshVertex(List<float[]> points, int n, int i, int j)
        {
            long index = ((long) i * n) + j;
            if ((index < 0) || (index >= points.Count))
            {
                return new Vector(0f, 0f, 0f);
            }
            float[] point = points[(int) index];
            return new Vector(point[0], point[1], point[2]);
        }

        /// <summary>
        /// Entity-list form of ReadPolyMesh, called by ReadPOLYLINE starting on the first VERTEX
        /// line. Codes are trimmed, and layer values and other unhandled values are skipped. It
        /// triangulates exactly as the list-returning overload, giving every triangle the header's
        /// colour and naming it with the layer.
        /// </summary>
        protected static string ReadPolyMesh(TextReader tr, int m, bool mClosed, int n, bool nClosed, Color color, string layer, List<Entity> entityList)
        {
            List<float[]> points = new List<float[]>();
            for (int i = 0; (i < m) && (tr.Peek() != -1); i++)
            {
                for (int j = 0; (j < n) && (tr.Peek() != -1); j++)
                {
                    float[] point = new float[3];
                    int pointRead = 0;
                    do
                    {
                        string line;
                        if (tr.Peek() == -1)
                        {
                            break;
                        }
                        line = tr.ReadLine();
                        string key;
                        if ((key = line.Trim()) == null)
                        {
                            continue;
                        }
                        // Layer codes on vertices are skipped; the header's layer names every
                        // triangle.
                        if (key == "8")
                        {
                            tr.ReadLine();
                        }
                        else if (key == "10")
                        {
                            point[0] = (float) Convert.ToDouble(tr.ReadLine(), CultureInfo.InvariantCulture);
                        }
                        else if (key == "20")
                        {
                            point[1] = (float) Convert.ToDouble(tr.ReadLine(), CultureInfo.InvariantCulture);
                        }
                        else if (key == "30")
                        {
                            point[2] = (float) Convert.ToDouble(tr.ReadLine(), CultureInfo.InvariantCulture);
                            pointRead = 1;
                        }
                        else if (key != "VERTEX") // ReadPOLYLINE stops at the first vertex's 0, so its VERTEX line comes first
                        {
                            tr.ReadLine();
                        }
                    }
                    while (pointRead == 0);
                    points.Add(point);
                }
            }
            // Same row count as the overload above, so a short read still yields whole strips
            // padded with the origin.
            int rows = ((n > 0) && (points.Count > 0)) ? Math.Min(m, ((points.Count - 1) / n) + 1) : 0;
            for (int k = 0; k < (rows - 1); k++)
            {
                for (int n2 = 0; n2 < (n - 1); n2++)
                {
                    TeldeVo.Entities.Triangle triangle = new TeldeVo.Entities.Triangle();
                    triangle.Vertex1 = MeshVertex(points, n, k, n2);
                    triangle.Vertex2 = MeshVertex(points, n, k, n2 + 1);
                    triangle.Vertex3 = MeshVertex(points, n, k + 1, n2);
                    triangle.Color = color;
                    TeldeVo.Entities.Triangle triangle2 = new TeldeVo.Entities.Triangle();
                    triangle2.Vertex1 = MeshVertex(points, n, k + 1, n2);
                    triangle2.Vertex2 = MeshVertex(points, n, k, n2 + 1);
                    triangle2.Vertex3 = MeshVertex(points, n, k + 1, n2 + 1);
                    triangle2.Color = color;
                    entityList.Add(triangle);
                    // Each triangle is appended and then named, so Name is always set on the
                    // entity just added.
                    entityList[entityList.Count - 1].Name = layer;
                    entityList.Add(triangle2);
                    entityList[entityList.Count - 1].Name = layer;
                }
                if (nClosed)
                {
                    TeldeVo.Entities.Triangle triangle3 = new TeldeVo.Entities.Triangle();
                    triangle3.Vertex1 = MeshVertex(points, n, k, n - 1);
                    triangle3.Vertex2 = MeshVertex(points, n, k, 0);
                    triangle3.Vertex3 = MeshVertex(points, n, k + 1, n - 1);
                    triangle3.Color = color;
                    TeldeVo.Entities.Triangle triangle4 = new TeldeVo.Entities.Triangle();
                    triangle4.Vertex1 = MeshVertex(points, n, k + 1, n - 1);
                    triangle4.Vertex2 = MeshVertex(points, n, k, 0);
                    triangle4.Vertex3 = MeshVertex(points, n, k + 1, 0);
                    triangle4.Color = color;
                    entityList.Add(triangle3);
                    entityList[entityList.Count - 1].Name = layer;
                    entityList.Add(triangle4);
                    entityList[entityList.Count - 1].Name = layer;
                }
            }
            // Hands back the line after the last point's z value; Read steps over it and the lines
            // after it until it meets a "0".
            return tr.ReadLine();
        }

        /// <summary>
        /// Reads a polyface mesh's VERTEX records until SEQEND or end of input. Records whose 70
        /// flags have both 64 and 128 set are position vertices, kept in file order; all others are
        /// faces whose 71–74 values are 1-based indices into those positions. Polygons are built
        /// only after SEQEND, so a face may come before the vertices it names. Codes are compared
        /// untrimmed.
        /// </summary>
        protected static List<Polygon> ReadPolyfaceMesh(TextReader tr)
        {
            List<Polygon> polys = new List<Polygon>();
            List<Vector> vertices = new List<Vector>();
            List<int[]> faces = new List<int[]>();
            int color = 7;
            float x = 0f;
            float y = 0f;
            float z = 0f;
            int index = 0;
            int m = 0;
            int n = 0;
            int o = 0;
            int flags = 0;
            string line;
            do
            {
                int axesRead;
                if (tr.Peek() == -1)
                {
                    break;
                }
                line = tr.ReadLine();
                // Per-record fields are reset at each VERTEX, so a three-index face cannot inherit
                // o from the previous record.
                if (line == "VERTEX")
                {
                    axesRead = 0;
                    index = 0;
                    m = 0;
                    n = 0;
                    o = 0;
                    flags = 0;
                    do
                    {
                        line = tr.ReadLine();
                        string key;
                        if ((key = line) == null)
                        {
                            continue;
                        }
                        Dictionary<string, int> dictionary = new Dictionary<string, int>(9);
                        dictionary.Add("62", 0);
                        dictionary.Add("10", 1);
                        dictionary.Add("20", 2);
                        dictionary.Add("30", 3);
                        dictionary.Add("70", 4);
                        dictionary.Add("71", 5);
                        dictionary.Add("72", 6);
                        dictionary.Add("73", 7);
                        dictionary.Add("74", 8);
                        int caseIndex;
                        if (dictionary.TryGetValue(key, out caseIndex))
                        {
                            switch (caseIndex)
                            {
                                case 0:
                                    color = Convert.ToInt32(tr.ReadLine());
                                    break;

                                case 1:
                                    x = Convert.ToSingle(tr.ReadLine(), CultureInfo.InvariantCulture);
                                    axesRead |= 1;
                                    break;

                                case 2:
                                    y = Convert.ToSingle(tr.ReadLine(), CultureInfo.InvariantCulture);
                                    axesRead |= 2;
                                    break;

                                case 3:
                                    z = Convert.ToSingle(tr.ReadLine(), CultureInfo.InvariantCulture);
                                    axesRead |= 4;
                                    break;

                                case 4:
                                    // Code 70 holds the record flags that decide below between
                                    // position and face.
                                    flags = Convert.ToInt32(tr.ReadLine());
                                    break;

                                case 5:
                                    // 71 to 74 fill index, m, n and o, the face's first to fourth
                                    // corner.
                                    index = Convert.ToInt32(tr.ReadLine());
                                    break;

                                case 6:
                                    m = Convert.ToInt32(tr.ReadLine());
                                    break;

                                case 7:
                                    n = Convert.ToInt32(tr.ReadLine());
                                    break;

                                case 8:
                                    o = Convert.ToInt32(tr.ReadLine());
                                    break;
                            }
                        }
                        else if (line != "0")
                        {
                            tr.ReadLine();
                        }
                        // A line reading EOF also ends the record.
                        if (line == "EOF")
                        {
                            break;
                        }
                    }
                    while (line != "0");

                    // Example: flags 192 (64 + 128) adds a position, while flags 128 makes the
                    // record a face.
                    if ((flags & 0xc0) == 0xc0)
                    {
                        // Positions are stored in file order, so the first one is face index 1.
                        vertices.Add(new Vector(x, y, z));
                    }
                    else
                    {
                        // A face record missing any of its first three indices ends the whole mesh
                        // with null, and faces already read are discarded.
                        if ((index == 0) || (m == 0) || (n == 0))
                        {
                            return null;
                        }
                        // o = 0 means there is no fourth index, so the face is a triangle.
                        if (o == 0)
                        {
                            faces.Add(new int[3] { index, m, n });
                        }
                        else
                        {
                            faces.Add(new int[] { index, m, n, o });
                        }
                    }
                }
            }
            while (line != "SEQEND");

            // Indices are 1-based and may be negative; Math.Abs removes the sign before lookup, so
            // a face (1, -2, 3) uses vertices[0], vertices[1] and vertices[2].
            foreach (int[] face in faces)
            {
                if (face.Length == 3)
                {
                    TeldeVo.Entities.Triangle triangle = new TeldeVo.Entities.Triangle();
                    triangle.Vertex1 = vertices[Math.Abs(face[0]) - 1];
                    triangle.Vertex2 = vertices[Math.Abs(face[1]) - 1];
                    triangle.Vertex3 = vertices[Math.Abs(face[2]) - 1];
                    // Every polygon gets the last 62 colour read anywhere in the mesh.
                    triangle.Color = GetStandardColor(color);
                    polys.Add(triangle);
                }
                else
                {
                    Quad quad = new Quad();
                    quad.Vertex1 = vertices[Math.Abs(face[0]) - 1];
                    quad.Vertex2 = vertices[Math.Abs(face[1]) - 1];
                    quad.Vertex3 = vertices[Math.Abs(face[2]) - 1];
                    quad.Vertex4 = vertices[Math.Abs(face[3]) - 1];
                    quad.Color = GetStandardColor(color);
                    polys.Add(quad);
                }
            }
            return polys;
        }

        /// <summary>
        /// Entity-list form used by ReadPOLYLINE, with the same position/face split as the overload
        /// above. Codes are trimmed, layer codes are skipped, and the header's colour and layer go
        /// on every triangle or quad. Returns the line after SEQEND, or, when a face lacks an
        /// index, the line after that face's closing "0" with nothing added.
        /// </summary>
        protected static string ReadPolyfaceMesh(TextReader tr, Color color, string layer, List<Entity> entityList)
        {
            List<Vector> vertices = new List<Vector>();
            List<int[]> faces = new List<int[]>();
            float x = 0f;
            float y = 0f;
            float z = 0f;
            int index = 0;
            int m = 0;
            int n = 0;
            int o = 0;
            int flags = 0;
            string line;
            do
            {
                int axesRead;
                if (tr.Peek() == -1)
                {
                    break;
                }
                line = tr.ReadLine();
                // The VERTEX test trims, so padded names match.
                if (line.Trim() == "VERTEX")
                {
                    axesRead = 0;
                    index = 0;
                    m = 0;
                    n = 0;
                    o = 0;
                    flags = 0;
                    do
                    {
                        line = tr.ReadLine();
                        string key;
                        if ((key = line.Trim()) == null)
                        {
                            continue;
                        }
                        Dictionary<string, int> dictionary = new Dictionary<string, int>(9);
                        dictionary.Add("8", 0);
                        dictionary.Add("10", 1);
                        dictionary.Add("20", 2);
                        dictionary.Add("30", 3);
                        dictionary.Add("70", 4);
                        dictionary.Add("71", 5);
                        dictionary.Add("72", 6);
                        dictionary.Add("73", 7);
                        dictionary.Add("74", 8);
                        int caseIndex;
                        // Unhandled codes have their value skipped unless the code is "0", which
                        // ends the record.
                        if (!dictionary.TryGetValue(key, out caseIndex))
                        {
                            if (key != "0")
                            {
                                tr.ReadLine();
                            }
                            continue;
                        }
                        switch (caseIndex)
                        {
                            case 0:
                            {
                                // A vertex's layer value is read and dropped.
                                tr.ReadLine();
                                break;
                            }
                            case 1:
                                x = Convert.ToSingle(tr.ReadLine(), CultureInfo.InvariantCulture);
                                axesRead |= 1;
                                break;

                            case 2:
                                y = Convert.ToSingle(tr.ReadLine(), CultureInfo.InvariantCulture);
                                axesRead |= 2;
                                break;

                            case 3:
                                z = Convert.ToSingle(tr.ReadLine(), CultureInfo.InvariantCulture);
                                axesRead |= 4;
                                break;

                            case 4:
                                flags = Convert.ToInt32(tr.ReadLine());
                                break;

                            case 5:
                                index = Convert.ToInt32(tr.ReadLine());
                                break;

                            case 6:
                                m = Convert.ToInt32(tr.ReadLine());
                                break;

                            case 7:
                                n = Convert.ToInt32(tr.ReadLine());
                                break;

                            case 8:
                                o = Convert.ToInt32(tr.ReadLine());
                                break;
                        }
                    }
                    while (line.Trim() != "0");

                    if ((flags & 0xc0) == 0xc0)
                    {
                        vertices.Add(new Vector(x, y, z));
                    }
                    else
                    {
                        if ((index == 0) || (m == 0) || (n == 0))
                        {
                            // Leaving here adds nothing for this mesh; the returned line is the
                            // next record's name, which Read steps over.
                            return tr.ReadLine();
                        }
                        if (o == 0)
                        {
                            faces.Add(new int[] { index, m, n });
                        }
                        else
                        {
                            faces.Add(new int[] { index, m, n, o });
                        }
                    }
                }
            }
            while (line.Trim() != "SEQEND");

            foreach (int[] face in faces)
            {
                // Signs of the first three indices are removed in place on the stored arrays; the
                // fourth goes through Math.Abs instead.
                if (face[0] < 0)
                {
                    face[0] = -face[0];
                }
                if (face[1] < 0)
                {
                    face[1] = -face[1];
                }
                if (face[2] < 0)
                {
                    face[2] = -face[2];
                }
                if (face.Length == 3)
                {
                    TeldeVo.Entities.Triangle triangle = new TeldeVo.Entities.Triangle();
                    triangle.Vertex1 = vertices[face[0] - 1];
                    triangle.Vertex2 = vertices[face[1] - 1];
                    triangle.Vertex3 = vertices[face[2] - 1];
                    triangle.Color = color;
                    entityList.Add(triangle);
                    entityList[entityList.Count - 1].Name = layer;
                }
                else
                {
                    Quad quad = new Quad();
                    quad.Vertex1 = vertices[face[0] - 1];
                    quad.Vertex2 = vertices[face[1] - 1];
                    quad.Vertex3 = vertices[face[2] - 1];
                    quad.Vertex4 = vertices[Math.Abs(face[3]) - 1];
                    quad.Color = color;
                    entityList.Add(quad);
                    entityList[entityList.Count - 1].Name = layer;
                }
            }
            // Returns the line after SEQEND for Read to examine.
            return tr.ReadLine();
        }

        /// <summary>
        /// Collects one vertex per VERTEX line through ReadVERTEX until a SEQEND line, then adds a
        /// Polyline of them with the given colour, closed flag and layer. Lines other than VERTEX
        /// and SEQEND are ignored one at a time, which also passes over any codes a vertex has
        /// after its z. Returns the line after SEQEND.
        /// </summary>
        protected static string Read3DPOLYLINE(TextReader tr, bool closed, Color color, string layer, List<Entity> entityList)
        {
            List<Vector> vertices = new List<Vector>();
            string line;
            while (true)
            {
                // The loop ends only at a SEQEND line.
                line = tr.ReadLine();
                string key;
                if ((key = line.Trim()) != null)
                {
                    if (key != "VERTEX")
                    {
                        if (key == "SEQEND")
                        {
                            break;
                        }
                    }
                    else
                    {
                        // ReadVERTEX leaves the reader just after the vertex's z value.
                        vertices.Add(ReadVERTEX(tr));
                    }
                }
            }
            // A polyline with no vertices is still added, holding an empty array.
            TeldeVo.Entities.Polyline polyline = new TeldeVo.Entities.Polyline(vertices.ToArray(), color);
            polyline.Closed = closed;
            entityList.Add(polyline);
            entityList[entityList.Count - 1].Name = layer;
            return tr.ReadLine();
        }

        /// <summary>
        /// Reads one vertex from the lines after VERTEX: 10 sets X, 20 sets Y, other codes have
        /// their value skipped, and the 30 code ends the loop with its value becoming Z. Codes
        /// after the 30 are left for the caller. A vertex given only a 30 keeps the X and Y of new
        /// Vector().
        /// </summary>
        protected static Vector ReadVERTEX(TextReader tr)
        {
            Vector vector = new Vector();
            do
            {
                string line = tr.ReadLine();
                string key;
                if ((key = line.Trim()) != null)
                {
                    if (key != "10")
                    {
                        if (key == "20")
                        {
                            vector.Y = Convert.ToSingle(tr.ReadLine().Trim(), CultureInfo.InvariantCulture);
                            continue;
                        }
                        if (key == "30")
                        {
                            // Breaking here and reading Z after the loop makes the 30 value the
                            // last line consumed.
                            break;
                        }
                        tr.ReadLine();
                        continue;
                    }
                    vector.X = Convert.ToSingle(tr.ReadLine().Trim(), CultureInfo.InvariantCulture);
                }
            }
            while (true);
            vector.Z = Convert.ToSingle(tr.ReadLine().Trim(), CultureInfo.InvariantCulture);
            return vector;
        }

        /// <summary>
        /// Point reader for Read: 8 gives the layer, 62 the colour and 10/20/30 the coordinates,
        /// and other values are skipped. At the closing "0" it adds a PointEntity built from a
        /// Vector and returns that line.
        /// </summary>
        protected static string ReadPOINT(TextReader tr, List<Entity> entityList)
        {
            int color = 7;
            float x = 0f;
            float y = 0f;
            float z = 0f;
            string layerName = "0";
            string line;
            while (true)
            {
                line = tr.ReadLine();
                if (line.Trim() == "0")
                {
                    entityList.Add(new TeldeVo.Entities.PointEntity(new Vector(x, y, z), GetStandardColor(color)));
                    entityList[entityList.Count - 1].Name = layerName;
                    return line;
                }
                string key;
                if ((key = line.Trim()) != null)
                {
                    if (key == "8")
                    {
                        layerName = tr.ReadLine().Trim();
                    }
                    else if (key == "62")
                    {
                        color = Convert.ToInt32(tr.ReadLine().Trim());
                    }
                    else if (key == "10")
                    {
                        x = (float) Convert.ToDouble(tr.ReadLine().Trim(), CultureInfo.InvariantCulture);
                    }
                    else if (key == "20")
                    {
                        y = (float) Convert.ToDouble(tr.ReadLine().Trim(), CultureInfo.InvariantCulture);
                    }
                    else if (key == "30")
                    {
                        z = (float) Convert.ToDouble(tr.ReadLine().Trim(), CultureInfo.InvariantCulture);
                    }
                    else
                    {
                        tr.ReadLine();
                    }
                }
            }
        }

        /// <summary>
        /// Static property over the layer field, so a value set here is seen by every caller of the
        /// class; it starts as "0".
        /// </summary>
        public static string Layer
        {
            get
            {
                return layer;
            }
            set
            {
                layer = value;
            }
        }
    }
}
