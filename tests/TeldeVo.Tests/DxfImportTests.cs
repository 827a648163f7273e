/*
 * Exercises the DXF importer end to end. Each test writes or builds DXF text, one group code or
 * value a line, and checks the entities that come back for type, layer name, colour and vertices.
 * Read wraps the given records in an ENTITIES section and an EOF, writes them to a temp file of
 * its own and deletes it afterwards. AssertEntity and AssertNear compare results exactly or within
 * 1e-4. Step reaches the private one-entity readers by reflection over one shared TextReader, so
 * those calls must follow the order of the text. One test exports entities and reads the file
 * back, and one shows an imported face in a viewer.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using TeldeVo.Entities;
using TeldeVo.Geometry;
using TeldeVo.IO;
using TeldeVo.Utilities;
using Xunit;

namespace TeldeVo.Tests
{
	/// <summary>
	/// DXFImporter.Read on small files. The readers take the ACI colour number from group code 62 and the
	/// entity's Name from its layer (group code 8); the handle (group code 5) is passed over.
	/// </summary>
	public class DxfImportTests
	{
		/// <summary>Writes the ENTITIES section of a DXF file, one group code or value a line, reads it and deletes it.</summary>
		private static List<Entity> Read(params string[] lines)
		{
			// A GUID in the name keeps repeated or parallel runs from writing to the same file.
			string path = Path.Combine(Path.GetTempPath(), "teldevo-dxf-" + Guid.NewGuid().ToString("N") + ".dxf");
			// The caller's records go between this section header and the ENDSEC/EOF pair added
			// below, so each test lists entity records only.
			List<string> all = new List<string> { "0", "SECTION", "2", "ENTITIES" };
			all.AddRange(lines);
			all.AddRange(new[] { "0", "ENDSEC", "0", "EOF" });
			File.WriteAllLines(path, all);
			try
			{
				return DXFImporter.Read(path);
			}
			finally
			{
				// Deleting in finally removes the file even when Read throws on malformed input.
				File.Delete(path);
			}
		}

		private static void AssertEntity<T>(Entity entity, string name, Color color, params Vector[] vertices)
		{
			// The entity's own type must match, not a subclass of T.
			Assert.IsType<T>(entity);
			Assert.Equal(name, entity.Name);
			// Colours are compared by ToArgb because a named Color such as Color.Red is not Equal
			// to the same value made with FromArgb.
			Assert.Equal(color.ToArgb(), entity.Color.ToArgb());
			// The whole vertex array must match in count and order, element by element.
			Assert.Equal(vertices, entity.Vertices);
		}

		private static void AssertNear(Vector expected, Vector actual)
		{
			// A distance below 1e-4 is accepted for arc and circle points, which come from angles
			// and need not be exact floats.
			Assert.True((expected - actual).Mag() < 1e-4f, "expected " + expected.X + "," + expected.Y + "," + expected.Z
				+ " got " + actual.X + "," + actual.Y + "," + actual.Z);
		}

		[Fact]
		public void ReadGivesEveryEntityKindWithItsVerticesColourAndName()
		{
			// In the LINE, 10/20/30 give the first point (0, 10, 1) and 11/21/31 the second (10,
			// 14, 2); 62 = 1 and 8 = A1 give red and the Name.
			List<Entity> entities = Read(
				"0", "LINE", "5", "FF", "8", "A1", "62", "1", "10", "0", "20", "10", "30", "1", "11", "10", "21", "14", "31", "2",
				// LWPOLYLINE: 90 count, 70 = 129 closed (1) with its linetype run on (128); the elevation (38) is Z, the
				// constant width (43) is passed over.
				"0", "LWPOLYLINE", "5", "FF", "8", "A2", "62", "2", "90", "3", "70", "129", "38", "1.5", "43", "2.5",
				"10", "12", "20", "10", "10", "18", "20", "10", "10", "18", "20", "14",
				// Values that look like group codes (the handles 5 of "30" and "74") are passed over.
				"0", "POLYLINE", "5", "FF", "8", "A3", "62", "3", "66", "1", "70", "8",
				"0", "VERTEX", "5", "30", "8", "A3", "10", "0", "20", "0", "30", "1", "70", "32",
				"0", "VERTEX", "8", "A3", "10", "3", "20", "5", "30", "2", "70", "32",
				"0", "SEQEND",
				// Polyface mesh: vertices (flags 192), then faces (flags 128) by 1-based index; a negative index hides an edge.
				"0", "POLYLINE", "5", "FF", "8", "A4", "62", "4", "66", "1", "70", "64", "71", "4", "72", "2",
				"0", "VERTEX", "8", "A4", "10", "0", "20", "0", "30", "0", "70", "192",
				"0", "VERTEX", "8", "A4", "10", "1", "20", "0", "30", "0", "70", "192",
				"0", "VERTEX", "8", "A4", "10", "1", "20", "1", "30", "0", "70", "192",
				"0", "VERTEX", "8", "A4", "10", "0", "20", "1", "30", "0", "70", "192",
				"0", "VERTEX", "5", "74", "8", "A4", "10", "0", "20", "0", "30", "0", "70", "128", "71", "1", "72", "2", "73", "-3",
				"0", "VERTEX", "8", "A4", "10", "0", "20", "0", "30", "0", "70", "128", "71", "1", "72", "2", "73", "3", "74", "-4",
				"0", "SEQEND",
				"0", "ARC", "5", "FF", "8", "A5", "62", "5", "10", "25", "20", "12", "30", "0", "40", "3", "50", "0", "51", "90",
				"0", "CIRCLE", "5", "FF", "8", "A6", "62", "6", "10", "25", "20", "3", "30", "0", "40", "2",
				"0", "3DFACE", "5", "FF", "8", "A7", "62", "30", "10", "30", "20", "0", "30", "0", "11", "36", "21", "0", "31", "0",
				"12", "36", "22", "5", "32", "0", "13", "30", "23", "5", "33", "0",
				// The thickness (39) is passed over.
				"0", "POINT", "5", "FF", "8", "A8", "62", "250", "39", "0", "10", "33", "20", "12", "30", "4");

			// Eight records give nine entities because the polyface mesh POLYLINE gives one entity
			// for each of its two faces.
			Assert.Equal(9, entities.Count);
			AssertEntity<Line>(entities[0], "A1", Color.FromArgb(255, 0, 0), new Vector(0, 10, 1), new Vector(10, 14, 2));
			// The LWPOLYLINE's elevation 1.5 becomes the Z of every vertex, and 70 = 129 has bit 1
			// set, so the polyline is closed.
			AssertEntity<Polyline>(entities[1], "A2", Color.FromArgb(255, 255, 0),
				new Vector(12, 10, 1.5f), new Vector(18, 10, 1.5f), new Vector(18, 14, 1.5f));
			Assert.True(((Polyline)entities[1]).Closed);
			// Z comes from each VERTEX's own 30 code (1 and 2); the handle value "30" written
			// under code 5 is not read as a Z code.
			AssertEntity<Polyline>(entities[2], "A3", Color.FromArgb(0, 255, 0), new Vector(0, 0, 1), new Vector(3, 5, 2));
			Assert.False(((Polyline)entities[2]).Closed);
			// The first face's indices 1, 2 and -3 pick vertices 0, 1 and 2; the minus only hides
			// an edge, so -3 still gives (1, 1, 0).
			AssertEntity<Triangle>(entities[3], "A4", Color.FromArgb(0, 255, 255),
				new Vector(0, 0, 0), new Vector(1, 0, 0), new Vector(1, 1, 0));
			// The second face has a fourth index (74 = -4), so it becomes a Quad on all four mesh
			// vertices.
			AssertEntity<Quad>(entities[4], "A4", Color.FromArgb(0, 255, 255),
				new Vector(0, 0, 0), new Vector(1, 0, 0), new Vector(1, 1, 0), new Vector(0, 1, 0));

			// Arcs are kept as the points of their drawn strip: from the start angle to the end angle.
			Assert.IsType<Arc>(entities[5]);
			Assert.Equal("A5", entities[5].Name);
			Assert.Equal(Color.FromArgb(0, 0, 255).ToArgb(), entities[5].Color.ToArgb());
			// Centre (25, 12) and radius 3: the start angle 0 gives (28, 12) and the end angle 90
			// gives (25, 15).
			AssertNear(new Vector(28, 12, 0), entities[5].Vertices[0]);
			AssertNear(new Vector(25, 15, 0), entities[5].Vertices[entities[5].Vertices.Length - 1]);

			Assert.IsType<Circle>(entities[6]);
			Assert.Equal("A6", entities[6].Name);
			Assert.Equal(Color.FromArgb(255, 0, 255).ToArgb(), entities[6].Color.ToArgb());
			// Centre (25, 3) and radius 2: the first point lies at angle 0, (27, 3), and the point
			// halfway through the list lies opposite it, (23, 3).
			AssertNear(new Vector(27, 3, 0), entities[6].Vertices[0]);
			AssertNear(new Vector(23, 3, 0), entities[6].Vertices[entities[6].Vertices.Length / 2]);

			// Colour 30 reads as (255, 127, 0), and the four corners keep the order of codes 10 to
			// 13.
			AssertEntity<Quad>(entities[7], "A7", Color.FromArgb(255, 127, 0),
				new Vector(30, 0, 0), new Vector(36, 0, 0), new Vector(36, 5, 0), new Vector(30, 5, 0));
			// Colour 250 reads as grey 0x33; the thickness 0 under code 39 leaves the point at
			// (33, 12, 4).
			AssertEntity<PointEntity>(entities[8], "A8", Color.FromArgb(0x33, 0x33, 0x33), new Vector(33, 12, 4));
		}

		[Fact]
		public void TextAndInsertArePassedOverAndViewportEndsTheReading()
		{
			List<Entity> entities = Read(
				"0", "LINE", "5", "FF", "8", "B1", "62", "1", "10", "0", "20", "0", "30", "0", "11", "1", "21", "0", "31", "0",
				"0", "TEXT", "5", "FF", "8", "B2", "62", "0", "10", "0", "20", "0", "30", "0", "40", "2.5", "1", "LINE",
				"0", "INSERT", "5", "FF", "8", "B3", "62", "2", "2", "BLOCK1", "10", "5", "20", "5", "30", "0", "41", "1",
				"0", "POINT", "5", "FF", "8", "B4", "62", "3", "10", "1", "20", "2", "30", "3",
				"0", "VIEWPORT", "5", "FF", "8", "B5", "62", "0",
				"0", "POINT", "5", "FF", "8", "B6", "62", "3", "10", "4", "20", "5", "30", "6");

			// TEXT and INSERT give nothing, even though the TEXT's string value is "LINE", and
			// VIEWPORT stops the reading, so B6 is never returned.
			Assert.Equal(2, entities.Count);
			Assert.Equal("B1", entities[0].Name);
			AssertEntity<PointEntity>(entities[1], "B4", Color.FromArgb(0, 255, 0), new Vector(1, 2, 3));
		}

		[Fact]
		public void PolylineFlagsAndFaceCornersChooseTheEntities()
		{
			List<Entity> entities = Read(
				// 70 = 9: a closed 3D polyline.
				"0", "POLYLINE", "5", "FF", "8", "C1", "62", "1", "66", "1", "70", "9",
				"0", "VERTEX", "10", "0", "20", "0", "30", "0",
				"0", "VERTEX", "10", "1", "20", "0", "30", "0",
				"0", "SEQEND",
				// 70 = 17: a 2 x 2 polygon mesh (16) closed in M (1), row by row, becomes two triangles; the handle (5) is passed over.
				"0", "POLYLINE", "5", "FF", "8", "C2", "62", "2", "66", "1", "70", "17", "71", "2", "72", "2",
				"0", "VERTEX", "5", "30", "10", "0", "20", "0", "30", "0", "70", "64",
				"0", "VERTEX", "10", "0", "20", "1", "30", "0", "70", "64",
				"0", "VERTEX", "10", "1", "20", "0", "30", "0", "70", "64",
				"0", "VERTEX", "10", "1", "20", "1", "30", "1", "70", "64",
				"0", "SEQEND",
				// A 3DFACE whose third and fourth corners agree is a triangle; one with three equal corners is dropped.
				"0", "3DFACE", "5", "FF", "8", "C3", "62", "3", "10", "0", "20", "0", "30", "0", "11", "1", "21", "0", "31", "0",
				"12", "0", "22", "1", "32", "0", "13", "0", "23", "1", "33", "0",
				"0", "3DFACE", "5", "FF", "8", "C4", "62", "3", "10", "1", "20", "1", "30", "1", "11", "1", "21", "1", "31", "1",
				"12", "1", "22", "1", "32", "1", "13", "2", "23", "2", "33", "2",
				"0", "POINT", "5", "FF", "8", "C5", "62", "4", "10", "0", "20", "0", "30", "0",
				// 70 = 1: a closed 2D polyline.
				"0", "POLYLINE", "5", "FF", "8", "C6", "62", "1", "66", "1", "70", "1",
				"0", "VERTEX", "10", "0", "20", "0", "30", "0", "0", "VERTEX", "10", "1", "20", "0", "30", "0", "0", "SEQEND");

			// Six entities: C1, two triangles from the C2 mesh, the C3 triangle, the C5 point and
			// C6; C4 is dropped.
			Assert.Equal(6, entities.Count);
			AssertEntity<Polyline>(entities[0], "C1", Color.FromArgb(255, 0, 0), new Vector(0, 0, 0), new Vector(1, 0, 0));
			Assert.True(((Polyline)entities[0]).Closed);
			// The 2 x 2 grid's vertices come row by row as (0,0), (0,1), (1,0) and (1,1,1); the
			// first triangle takes vertices 0, 1, 2 and the second 2, 1, 3.
			AssertEntity<Triangle>(entities[1], "C2", Color.FromArgb(255, 255, 0), new Vector(0, 0, 0), new Vector(0, 1, 0), new Vector(1, 0, 0));
			AssertEntity<Triangle>(entities[2], "C2", Color.FromArgb(255, 255, 0), new Vector(1, 0, 0), new Vector(0, 1, 0), new Vector(1, 1, 1));
			// C3's third and fourth corners are both (0, 1, 0), so only its first three corners
			// are kept.
			AssertEntity<Triangle>(entities[3], "C3", Color.FromArgb(0, 255, 0), new Vector(0, 0, 0), new Vector(1, 0, 0), new Vector(0, 1, 0));
			// With C4 dropped for its three equal corners, index 4 is the point C5.
			Assert.Equal("C5", entities[4].Name);
			AssertEntity<Polyline>(entities[5], "C6", Color.FromArgb(255, 0, 0), new Vector(0, 0, 0), new Vector(1, 0, 0));
			Assert.True(((Polyline)entities[5]).Closed);
		}

		/// <summary>Calls one of the one-entity readers, which Read does not use.</summary>
		static object Step(string name, TextReader tr)
		{
			try
			{
				// The overload whose one parameter is a TextReader is chosen explicitly.
				return typeof(DXFImporter).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Static, null, new[] { typeof(TextReader) }, null)
					.Invoke(null, new object[] { tr });
			}
			catch (TargetInvocationException e)
			{
				// Rethrowing the inner exception lets an assertion see the reader's own exception
				// rather than the reflection wrapper.
				throw e.InnerException;
			}
		}

		[Fact]
		public void OneEntityReadersStopAtTheNextEntityAndTakeTheColourFrom62()
		{
			// Each reader starts after its type line and ends after the next 0; the layer (8) is passed over.
			TextReader tr = new StringReader(string.Join("\n",
				"8", "Walls", "62", "1", "10", "1", "20", "2", "30", "3", "11", "4", "21", "5", "31", "6",
				"0", "ARC", "8", "0", "62", "5", "10", "0", "20", "0", "30", "0", "40", "2", "50", "0", "51", "90", "210", "0", "220", "0", "230", "1",
				"0", "CIRCLE", "8", "0", "62", "6", "10", "5", "20", "0", "30", "0", "40", "1", "210", "0", "220", "0", "230", "1",
				"0", "LWPOLYLINE", "8", "0", "62", "2", "90", "2", "70", "129", "38", "1.5", "43", "2.5", "10", "1", "20", "2", "10", "3", "20", "4",
				"0", "POLYLINE", "8", "0", "66", "1", "70", "64",
				"0", "VERTEX", "8", "0", "62", "4", "10", "0", "20", "0", "30", "0", "70", "192",
				"0", "VERTEX", "8", "0", "10", "1", "20", "0", "30", "0", "70", "192",
				"0", "VERTEX", "8", "0", "10", "1", "20", "1", "30", "0", "70", "192",
				"0", "VERTEX", "8", "0", "10", "0", "20", "1", "30", "0", "70", "192",
				"0", "VERTEX", "8", "0", "70", "128", "71", "1", "72", "2", "73", "-3",
				"0", "VERTEX", "8", "0", "70", "128", "71", "-1", "72", "2", "73", "3", "74", "-4",
				"0", "SEQEND", "0", "EOF"));

			// The layer "Walls" is passed over by this reader, so Name stays null. The reader
			// consumes the "0" after its record, which leaves the next type line for the test.
			AssertEntity<Line>((Entity)Step("ReadLINE", tr), null, Color.Red, new Vector(1, 2, 3), new Vector(4, 5, 6));
			// The test reads each type line itself, because every reader starts on the line after
			// it.
			Assert.Equal("ARC", tr.ReadLine());
			Entity arc = (Entity)Step("ReadArc", tr);
			Assert.Equal(Color.Blue.ToArgb(), arc.Color.ToArgb());
			// Centre at the origin with radius 2 and end angle 90 puts the last point at (0, 2,
			// 0).
			AssertNear(new Vector(0, 2, 0), arc.Vertices[arc.Vertices.Length - 1]);
			Assert.Equal("CIRCLE", tr.ReadLine());
			Entity circle = (Entity)Step("ReadCIRCLE", tr);
			Assert.Equal(Color.Magenta.ToArgb(), circle.Color.ToArgb());
			// Centre (5, 0) and radius 1 put the first point at angle 0, (6, 0, 0).
			AssertNear(new Vector(6, 0, 0), circle.Vertices[0]);
			Assert.Equal("LWPOLYLINE", tr.ReadLine());
			Polyline polyline = (Polyline)Step("ReadLWPolyline", tr);
			AssertEntity<Polyline>(polyline, null, Color.Yellow, new Vector(1, 2, 1.5f), new Vector(3, 4, 1.5f));
			Assert.True(polyline.Closed);
			// This reader returns a list of faces rather than one entity; the 62 = 4 on its first
			// VERTEX colours both faces cyan.
			List<Polygon> faces = (List<Polygon>)Step("ReadPolyfaceMesh", tr);
			Assert.Equal(2, faces.Count);
			AssertEntity<Triangle>(faces[0], null, Color.Cyan, new Vector(0, 0, 0), new Vector(1, 0, 0), new Vector(1, 1, 0));
			// In the second face the index 71 = -1 still means vertex 1, so the quad starts at (0,
			// 0, 0).
			AssertEntity<Quad>(faces[1], null, Color.Cyan, new Vector(0, 0, 0), new Vector(1, 0, 0), new Vector(1, 1, 0), new Vector(0, 1, 0));
		}

		[Fact]
		public void EveryEntityKindReadsBackFromItsExport()
		{
			// The shared triangle, square and pentagon are both the export's input and the
			// expected result of the read-back.
			Vector[] triangle = { new Vector(0, 0, 0), new Vector(1, 0, 0), new Vector(0, 1, 0) };
			Vector[] square = { new Vector(0, 0, 1), new Vector(1, 0, 1), new Vector(1, 1, 1), new Vector(0, 1, 1) };
			Vector[] pentagon = { new Vector(0, 0, 2), new Vector(2, 0, 2), new Vector(3, 1, 2), new Vector(1, 3, 2), new Vector(-1, 1, 2) };
			Polyline polyline = new Polyline(triangle, Color.Yellow);
			polyline.Closed = true;
			polyline.Name = "walls";
			Lines lines = new Lines();
			lines.AddLine(square, Color.Blue);
			VertexSet points = new VertexSet();
			points.AddVertex(new Vector(1, 2, 3), Color.Red);
			points.AddVertex(new Vector(4, 5, 6), Color.Blue);
			Polygons polygons = new Polygons();
			polygons.AddPolygon(triangle, Color.Lime);
			polygons.AddPolygon(pentagon, Color.Blue);
			PolyfaceMesh mesh = new PolyfaceMesh();
			foreach (Vector v in square)
				mesh.AddVertex(v);
			mesh.AddPolyFace(0, 1, 2, 3);
			mesh.AddPolyFace(0, 1, 2);
			mesh.Color = Color.Cyan;
			PolygonsWithContour contour = new PolygonsWithContour();
			contour.AddPolygon(triangle, new Vector(0, 0, 1), new[] { 1f, 2f, 3f }, new RGBA(Color.Yellow));
			((PolygonAttribute)contour.Attribute).EdgeAttribute.Color = Color.Magenta;
			Arc arc = new Arc(new Vector(5, 5, 0), 2, 0, 90, new Vector(0, 0, 1), Color.Red);
			Circle circle = new Circle(new Vector(5, 5, 1), 1.5f, new Vector(0, 0, 1), Color.Lime);
			Entity[] exported = { new Line(triangle[0], triangle[1], Color.Red), polyline, lines, new PointEntity(triangle[2], Color.Yellow),
				points, new Triangle(triangle[0], triangle[1], triangle[2], Color.Magenta),
				new Quad(square[0], square[1], square[2], square[3], Color.Cyan), polygons, mesh, contour, arc, circle };

			string path = Path.Combine(Path.GetTempPath(), "teldevo-export-" + Guid.NewGuid().ToString("N") + ".dxf");
			// Written and read where the culture's decimal separator is a comma: the file still has points.
			CultureInfo culture = CultureInfo.CurrentCulture;
			// Under de-DE the current decimal separator is a comma, so this checks that export and
			// import both write and parse numbers with points.
			CultureInfo.CurrentCulture = new CultureInfo("de-DE");
			List<Entity> read;
			try
			{
				// Disposing the writer flushes and closes the file before DXFImporter.Read opens
				// it.
				using (StreamWriter writer = new StreamWriter(path))
				{
					DXFExporter.WriteHeader(writer);
					foreach (Entity entity in exported)
						entity.SaveDXF(writer);
					DXFExporter.WriteFooter(writer);
				}
				read = DXFImporter.Read(path);
			}
			finally
			{
				// The culture is restored in finally, so a failing export or import cannot leak
				// de-DE into later tests.
				CultureInfo.CurrentCulture = culture;
			}
			// The raw lines are kept before the file is deleted so the text itself can be checked.
			string[] opening = File.ReadAllLines(path);
			File.Delete(path);

			// WriteHeader opens the ENTITIES section straight away, and the fifth line is the 0
			// that starts the first entity.
			Assert.Equal(new[] { "0", "SECTION", "2", "ENTITIES", "0" }, new ArraySegment<string>(opening, 0, 5));
			// The circle's radius 1.5 appears with a point even though the culture uses commas.
			Assert.Contains("1.5", opening);

			// next walks the read list in export order, and the final assertion checks that
			// nothing extra came back.
			int next = 0;
			// Entities without a Name read back with an empty layer name.
			AssertEntity<Line>(read[next++], "", Color.Red, new[] { triangle[0], triangle[1] });
			// A polyline and a Lines strip come back as one LINE a segment; the closed polyline's last one returns to its start.
			AssertEntity<Line>(read[next++], "walls", Color.Yellow, new[] { triangle[0], triangle[1] });
			AssertEntity<Line>(read[next++], "walls", Color.Yellow, new[] { triangle[1], triangle[2] });
			AssertEntity<Line>(read[next++], "walls", Color.Yellow, new[] { triangle[2], triangle[0] });
			// The four-point Lines strip gives three LINEs from point i to i + 1, with no segment
			// back to the start.
			for (int i = 0; i < 3; i++)
				AssertEntity<Line>(read[next++], "", Color.Blue, new[] { square[i], square[i + 1] });
			AssertEntity<PointEntity>(read[next++], "", Color.Yellow, new[] { triangle[2] });
			AssertEntity<PointEntity>(read[next++], "", Color.Red, new[] { new Vector(1, 2, 3) });
			AssertEntity<PointEntity>(read[next++], "", Color.Blue, new[] { new Vector(4, 5, 6) });
			AssertEntity<Triangle>(read[next++], "", Color.Magenta, triangle);
			AssertEntity<Quad>(read[next++], "", Color.Cyan, square);
			// A polygon of more than four corners comes back as a fan of triangles.
			AssertEntity<Triangle>(read[next++], "", Color.Lime, triangle);
			// The pentagon becomes a fan from its first corner: (p0, p1, p2), (p0, p2, p3) and
			// (p0, p3, p4).
			for (int i = 1; i < 4; i++)
				AssertEntity<Triangle>(read[next++], "", Color.Blue, new[] { pentagon[0], pentagon[i], pentagon[i + 1] });
			// The mesh's quad face and then its triangle face come back in the mesh colour.
			AssertEntity<Quad>(read[next++], "", Color.Cyan, square);
			AssertEntity<Triangle>(read[next++], "", Color.Cyan, new[] { square[0], square[1], square[2] });
			// A contour polygon is written in its own colour, not its edge colour.
			AssertEntity<Triangle>(read[next++], "", Color.Yellow, triangle);
			// Arcs and circles are written without a layer, so their Name is the default layer "0".
			AssertEntity<Arc>(read[next++], "0", Color.Red, arc.Vertices);
			// Circle vertices must match the exported circle's own points in count and order.
			AssertEntity<Circle>(read[next++], "0", Color.Lime, circle.Vertices);
			Assert.Equal(next, read.Count);
		}

		[Fact]
		public void ViewerDrawsAnImportedFaceInItsColour()
		{
			ViewerControl viewer = new ViewerControl();
			viewer.Entities.AddRange(Read(
				"0", "3DFACE", "5", "FF", "8", "D1", "62", "1", "10", "-10", "20", "-10", "30", "0", "11", "10", "21", "-10", "31", "0",
				"12", "10", "22", "10", "32", "0", "13", "-10", "23", "10", "33", "0"));
			using (Form form = TestScreen.Show(viewer))
			{
				// 62 = 1 must come out as exact red at the sampled pixel.
				Assert.Equal(Color.FromArgb(255, 0, 0), TestScreen.Pixel(viewer, 100, 100));
			}
		}
	}
}
