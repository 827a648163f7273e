/*
 * Tests of the helpers around the viewer, none of which shows a window. They cover the colour
 * encoding of pick indices, value-to-texture mapping in ColorRamp, arcball rotation and the VTP
 * binary format. Each serialisation test writes objects to a MemoryStream with VTPBinaryWriter,
 * rewinds the stream and reads it back with VTPBinaryReader, then compares the fields. The same
 * format is also fed an unknown type name and a stream that cannot grow, to check that both errors
 * reach the caller.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.IO;
using Core;
using TeldeVo.Entities;
using TeldeVo.Geometry;
using TeldeVo.IO;
using TeldeVo.Utilities;
using TeldeVo.Widgets;
using Xunit;

namespace TeldeVo.Tests
{
	public class UtilitiesTests
	{
		[Fact]
		public void PickIndexSurvivesTheColourRoundTripAndTheBackgroundIsNoIndex()
		{
			// The indices cross the byte boundaries at 255/256 and into a third byte at 70000.
			// 16777214 is 2^24 − 2, near the top of a 24-bit range.
			foreach (int index in new[] { 0, 1, 255, 256, 70000, 16777214 })
			{
				Color c = RGBA.GetColorFromIndex(index);
				// Alpha is set to 0 before decoding, so the index is expected to come from the
				// red, green and blue bytes alone.
				Assert.Equal(index, new RGBA(Color.FromArgb(0, c.R, c.G, c.B)).ToIndex());
				Assert.Equal(c, new RGBA(index).Color);
			}
			// Black with zero alpha decodes above every index used, so the cleared background
			// never matches an entity.
			Assert.True(new RGBA(Color.FromArgb(0, 0, 0, 0)).ToIndex() > 16777214);
		}

		[Fact]
		public void ColorRampMapsValuesAcrossItsRange()
		{
			// With three colours over 10 to 40, the expected texture coordinate for each colour
			// falls in its own third of 0 to 1. 25, the middle of the range, lands in the middle
			// third.
			ColorRamp ramp = new ColorRamp(new[] { Color.Blue, Color.Green, Color.Red }, 10f, 40f);
			float low = ramp.GenerateTexture(10f), mid = ramp.GenerateTexture(25f), high = ramp.GenerateTexture(40f);
			Assert.InRange(low, 0f, 1f / 3f);
			Assert.InRange(mid, 1f / 3f, 2f / 3f);
			Assert.InRange(high, 2f / 3f, 1f);
			Assert.True(ramp.GenerateTexture(12f) < ramp.GenerateTexture(38f));
			// Values below 10 or above 40 give exactly the end results, so the mapping clamps
			// rather than extrapolating.
			Assert.Equal(low, ramp.GenerateTexture(-100f));
			Assert.Equal(high, ramp.GenerateTexture(100f));
		}

		[Fact]
		public void AttributesComeBackFromTheirVtpForm()
		{
			LineAttribute line = new LineAttribute();
			line.Color = Color.Orange;
			line.Width = 3;
			line.Style = DashStyle.Dash;
			PolygonAttribute polygon = new PolygonAttribute();
			polygon.Color = Color.FromArgb(128, 10, 20, 30);
			polygon.Filled = false;
			polygon.EdgeOn = true;
			polygon.Offset = new Vector2F(2, 3);
			polygon.EdgeAttribute.Width = 4;

			MemoryStream stream = new MemoryStream();
			VTPBinaryWriter.Write(new List<VTPObject> { line, polygon }, new BinaryWriter(stream));
			// The stream must be rewound after writing, or the reader would start at its end.
			stream.Position = 0;
			List<VTPObject> read = VTPBinaryReader.ReadObjects(new BinaryReader(stream));

			LineAttribute line2 = Assert.IsType<LineAttribute>(read[0]);
			Assert.Equal(Color.Orange.ToArgb(), line2.Color.ToArgb());
			Assert.Equal(3, line2.Width);
			Assert.Equal(DashStyle.Dash, line2.Style);
			// Pattern is never set here, so this checks that its default value also survives the
			// round trip.
			Assert.Equal(line.Pattern, line2.Pattern);
			PolygonAttribute polygon2 = Assert.IsType<PolygonAttribute>(read[1]);
			Assert.Equal(polygon.Color.ToArgb(), polygon2.Color.ToArgb());
			Assert.False(polygon2.Filled);
			Assert.True(polygon2.EdgeOn);
			Assert.Equal(3f, polygon2.Offset.Y);
			Assert.Equal(4, polygon2.EdgeAttribute.Width);

			// A font written under one culture reads back the same under one whose decimal separator is a comma.
			CultureInfo culture = CultureInfo.CurrentCulture;
			// The saved culture is put back in the finally block, so a failing assertion cannot
			// leave de-DE set for later tests.
			stream = new MemoryStream();
			try
			{
				CultureInfo.CurrentCulture = new CultureInfo("en-US");
				VTPBinaryWriter.Write(new Font(FontFamily.GenericSansSerif, 8.25f, FontStyle.Bold), new BinaryWriter(stream));
				CultureInfo.CurrentCulture = new CultureInfo("de-DE");
				stream.Position = 0;
				Font font = VTPBinaryReader.ReadFont(new BinaryReader(stream));
				Assert.Equal(8.25f, font.Size);
				Assert.Equal(FontStyle.Bold, font.Style);
			}
			finally
			{
				CultureInfo.CurrentCulture = culture;
			}
		}

		[Fact]
		public void ArcballRotationTurnsVectors()
		{
			Arcball ball = new Arcball();
			// A 90 degree turn about Z maps X to Y. A second turn builds on the first, taking X to
			// −X. Reset then restores the identity.
			ball.Rotate(90, new Vector(0, 0, 1));
			AssertNear(new Vector(0, 1, 0), MatrixMath.Multiply(ball.MatrixOfRotation, new Vector(1, 0, 0)));
			ball.Rotate(90, new Vector(0, 0, 1));
			AssertNear(new Vector(-1, 0, 0), MatrixMath.Multiply(ball.MatrixOfRotation, new Vector(1, 0, 0)));
			ball.Reset();
			AssertNear(new Vector(1, 0, 0), MatrixMath.Multiply(ball.MatrixOfRotation, new Vector(1, 0, 0)));
		}

		[Fact]
		public void ObjectsOfSeveralKindsComeBackFromTheirVtpForm()
		{
			Polyline polyline = new Polyline(new[] { new Vector(0, 0, 0), new Vector(1, 0, 0), new Vector(1, 2, 0) }, Color.Red);
			polyline.Name = "route";
			polyline.Closed = true;
			Polygons polygons = new Polygons();
			polygons.AddPolygon(new[] { new Vector(0, 0, 0), new Vector(1, 0, 0), new Vector(0, 1, 0) }, Color.Green);
			// A triangle and a quad give 3 + 4 = 7 vertices, which is the count checked after
			// reading.
			polygons.AddPolygon(new[] { new Vector(0, 0, 1), new Vector(1, 0, 1), new Vector(1, 1, 1), new Vector(0, 1, 1) }, Color.Blue);
			VertexSet points = new VertexSet();
			points.AddVertex(new Vector(1, 2, 3), Color.Yellow);
			points.AddVertex(new Vector(4, 5, 6), Color.Cyan);
			Arc arc = new Arc(new Vector(5, 5, 0), 2, 0, 90, new Vector(0, 0, 1), Color.Magenta);
			ColorRamp ramp = new ColorRamp(new[] { Color.Blue, Color.Red }, 10f, 40f);
			EditableBox box = new EditableBox(0, 2, 0, 3, 0, 4);
			box.ShowAxis = false;
			Legend legend = new Legend();
			legend.Add("depth");
			// The string is added as a legend item and comes back as a TextEntity, while the ramp
			// keeps its own type.
			legend.Add(ramp);

			MemoryStream stream = new MemoryStream();
			VTPBinaryWriter.Write(new List<VTPObject> { polyline, polygons, points, arc, ramp, box, legend }, new BinaryWriter(stream));
			stream.Position = 0;
			List<VTPObject> read = VTPBinaryReader.ReadObjects(new BinaryReader(stream));

			Assert.Equal(7, read.Count);
			Polyline polyline2 = Assert.IsType<Polyline>(read[0]);
			Assert.Equal("route", polyline2.Name);
			Assert.Equal(polyline.Vertices, polyline2.Vertices);
			Assert.Equal(Color.Red.ToArgb(), polyline2.Color.ToArgb());
			Assert.True(polyline2.Closed);
			Polygons polygons2 = Assert.IsType<Polygons>(read[1]);
			Assert.Equal(2, polygons2.PolygonCount);
			Assert.Equal(7, polygons2.Vertices.Length);
			Assert.Equal(Color.Blue.ToArgb(), polygons2.GetPolygonColor(1).Color.ToArgb());
			VertexSet points2 = Assert.IsType<VertexSet>(read[2]);
			Assert.Equal(new[] { new Vector(1, 2, 3), new Vector(4, 5, 6) }, points2.Vertices);
			Assert.Equal(Color.Cyan.ToArgb(), points2.Colors[1].Color.ToArgb());
			Arc arc2 = Assert.IsType<Arc>(read[3]);
			Assert.Equal(arc.Vertices, arc2.Vertices);
			Assert.Equal(Color.Magenta.ToArgb(), arc2.Color.ToArgb());
			ColorRamp ramp2 = Assert.IsType<ColorRamp>(read[4]);
			// Ramps are compared by their output at sample values rather than by their fields.
			Assert.Equal(ramp.GenerateTexture(25f), ramp2.GenerateTexture(25f));
			Assert.Equal(ramp.GenerateTexture(40f), ramp2.GenerateTexture(40f));
			EditableBox box2 = Assert.IsType<EditableBox>(read[5]);
			Assert.Equal(new[] { box.Width, box.Height, box.Depth }, new[] { box2.Width, box2.Height, box2.Depth });
			Assert.False(box2.ShowAxis);
			VTPObject[] items = Assert.IsType<Legend>(read[6]).Items;
			Assert.Equal("depth", Assert.IsType<TextEntity>(items[0]).Text);
			Assert.IsType<ColorRamp>(items[1]);

			// A stored type name that is unknown, and a stream too small for the list, fail to the caller.
			stream = new MemoryStream();
			BinaryWriter bw = new BinaryWriter(stream);
			// The count 1 takes the first four bytes, since BinaryWriter writes an int as four
			// bytes, and the unknown type name follows it.
			bw.Write(1);
			bw.Write("TeldeVo.Entities.NoSuchEntity");
			// Position 4 skips the count, so ReadObject starts directly at the type name. The read
			// from position 0 instead goes through the count first.
			stream.Position = 4;
			Assert.ThrowsAny<System.Exception>(() => VTPBinaryReader.ReadObject(new BinaryReader(stream)));
			stream.Position = 0;
			Assert.ThrowsAny<System.Exception>(() => VTPBinaryReader.ReadObjects(new BinaryReader(stream)));
			// A MemoryStream built over a fixed byte array cannot grow, so writing past its 64
			// bytes throws.
			Assert.ThrowsAny<System.Exception>(() => VTPBinaryWriter.Write(new List<VTPObject> { polyline }, new BinaryWriter(new MemoryStream(new byte[64]))));
		}

		private static void AssertNear(Vector expected, Vector actual)
		{
			// Vectors count as equal when their difference has a length under 1e-5. The message
			// prints both vectors so a failure shows the values.
			Assert.True((expected - actual).Mag() < 1e-5f, expected.X + "," + expected.Y + "," + expected.Z + " != " + actual.X + "," + actual.Y + "," + actual.Z);
		}
	}
}
