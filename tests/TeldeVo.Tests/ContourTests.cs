using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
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
	public class ContourTests
	{
		/// <summary>A quad from (-1, -1) to (1, 1) whose values are 2x + 2y + 4: 0, 4, 8, 4 at its corners.</summary>
		static PolygonsWithContour Quad()
		{
			PolygonsWithContour pwc = new PolygonsWithContour();
			pwc.AddPolygon(new[] { new Vector(-1, -1, 0), new Vector(1, -1, 0), new Vector(1, 1, 0), new Vector(-1, 1, 0) },
				new Vector(0, 0, 1), new float[] { 0, 4, 8, 4 }, new RGBA(Color.White));
			return pwc;
		}

		/// <summary>Shows the entity as a host does: the ramp's texture is made with the viewer current, then the
		/// contour is bound to the ramp and generated.</summary>
		static Form ShowContoured(ViewerControl viewer, ColorRamp ramp, Entity entity)
		{
			viewer.BackColor = Color.Black;
			Form form = TestScreen.Show(viewer);
			viewer.MakeCurrent();
			Assert.NotEqual(0u, ramp.ID);
			((IContourable)entity).SetColorRampID(ramp.ID);
			((IContourable)entity).GenerateContour(ramp);
			viewer.Entities.Add(entity);
			TestScreen.Paint(viewer);
			return form;
		}

		static void AssertColour(bool expected, Color c)
		{
			Assert.True(expected, c.ToString());
		}

		[Fact]
		public void ContourPolygonsShowTheRampColourOfTheirValues()
		{
			ViewerControl viewer = new ViewerControl();
			// Blue below 4, red above: the left half (x < 0 on the centre row) is blue, the right half red.
			using (Form form = ShowContoured(viewer, new ColorRamp(new[] { Color.Blue, Color.Red }, 0, 8), Quad()))
			{
				Color left = TestScreen.Pixel(viewer, 60, 100), right = TestScreen.Pixel(viewer, 140, 100);
				AssertColour(left.B > 200 && left.R < 50, left);
				AssertColour(right.R > 200 && right.B < 50, right);
			}
		}

		[Fact]
		public void ContourLineShowsTheRampColourOfItsValues()
		{
			ViewerControl viewer = new ViewerControl();
			LineWithContour line = new LineWithContour(new Vector(-1, 0, 0), 0, new Vector(1, 0, 0), 10);
			ColorRamp ramp = new ColorRamp(new[] { Color.Blue, Color.Red }, 0, 10);
			using (Form form = ShowContoured(viewer, ramp, line))
			{
				Color left = TestScreen.Pixel(viewer, 40, 100), right = TestScreen.Pixel(viewer, 160, 100);
				AssertColour(left.B > 200 && left.R < 50, left);
				AssertColour(right.R > 200 && right.B < 50, right);

				// A clone's contour is its own: reversing its values leaves the line's colours.
				LineWithContour clone = (LineWithContour)line.Clone();
				clone.V1 = 10;
				clone.V2 = 0;
				clone.GenerateContour(ramp);
				Assert.True(line.GetTex1Coord()[0] < line.GetTex1Coord()[1]);
			}
		}

		[Fact]
		public void ValueRangeAndValuesAtPositions()
		{
			PolygonsWithContour pwc = Quad();
			Assert.Equal(new Vector2F(8, 0), pwc.GetMaxMinValue());
			// Inside the quad the fan around its centre gives back the linear field 2x + 2y + 4.
			Assert.Equal(4f, pwc.GetContourValueAt(new Vector(0, 0, 0), 0), 4);
			Assert.Equal(5.4f, pwc.GetContourValueAt(new Vector(0.5f, 0.2f, 0), 0), 4);
			Assert.Equal(2f, pwc.GetContourValueAt(new Vector(-0.5f, -0.5f, 0), 0), 4);
			Assert.True(float.IsNaN(pwc.GetContourValueAt(new Vector(2, 0, 0), 0)));

			LineWithContour line = new LineWithContour(new Vector(0, 0, 0), 30, new Vector(4, 0, 0), 10);
			Assert.Equal(new Vector2F(30, 10), line.GetMaxMinValue());
			Assert.Equal(25f, line.GetContourValueAt(new Vector(1, 0, 0)), 4);
		}

		[Fact]
		public void ContourPolygonsAgainstAPlane()
		{
			PolygonsWithContour pwc = Quad();
			pwc.SetColorRampID(7);
			Vector origin = new Vector(0.5f, 0, 0), normal = new Vector(1, 0, 0);

			PolygonsWithContour front = (PolygonsWithContour)pwc.OnPlaneFrontSide(origin, normal);
			Assert.Equal(1, front.PolygonCount);
			Assert.Equal(new[] { new Vector(0.5f, -1, 0), new Vector(1, -1, 0), new Vector(1, 1, 0), new Vector(0.5f, 1, 0) }, front.GetVertices(0));
			Assert.Equal(new float[] { 3, 4, 8, 7 }, front.GetContourValues(0));
			Assert.Equal(7u, front.GetColorRampID());

			LinesWithContour section = (LinesWithContour)pwc.OnPlane(origin, normal);
			Assert.Equal(1, section.LineCount);
			Assert.Equal(new[] { new Vector(0.5f, -1, 0), new Vector(0.5f, 1, 0) }, section.GetVertices(0));
			Assert.Equal(new Vector2F(7, 3), section.GetMaxMinValue());
			Assert.Equal(5f, section.GetContourValueAt(new Vector(0.5f, 0, 0)), 4);
			Assert.Equal(7u, section.GetColorRampID());

			Assert.Same(pwc, pwc.OnPlaneFrontSide(new Vector(-2, 0, 0), normal));
			Assert.Null(pwc.OnPlaneFrontSide(new Vector(2, 0, 0), normal));
			Assert.Null(pwc.OnPlane(new Vector(2, 0, 0), normal));
		}

		[Fact]
		public void MeshAgainstAPlane()
		{
			// Two unit quads side by side; the plane x = 0.5 halves the first.
			PolyfaceMesh mesh = new PolyfaceMesh();
			foreach (Vector v in new[] { new Vector(0, 0, 0), new Vector(1, 0, 0), new Vector(2, 0, 0), new Vector(0, 1, 0), new Vector(1, 1, 0), new Vector(2, 1, 0) })
				mesh.AddVertex(v);
			mesh.AddPolyFace(0, 1, 4, 3);
			mesh.AddPolyFace(1, 2, 5, 4);
			ViewerControl viewer = new ViewerControl();
			viewer.Entities.Add(mesh);
			using (Form form = TestScreen.Show(viewer))
			{
				Vector origin = new Vector(0.5f, 0, 0), normal = new Vector(1, 0, 0);
				Polygons front = (Polygons)mesh.OnPlaneFrontSide(origin, normal);
				Assert.Equal(2, front.PolygonCount);
				Assert.Equal(new[] { new Vector(0.5f, 0, 0), new Vector(1, 0, 0), new Vector(1, 1, 0), new Vector(0.5f, 1, 0) }, front.GetVertices(0));
				Assert.Equal(new[] { new Vector(1, 0, 0), new Vector(2, 0, 0), new Vector(2, 1, 0), new Vector(1, 1, 0) }, front.GetVertices(1));

				Lines section = (Lines)mesh.OnPlane(origin, normal);
				Assert.Equal(1, section.LineCount);
				Assert.Equal(new[] { new Vector(0.5f, 0, 0), new Vector(0.5f, 1, 0) }, section.GetVertices(0));

				Assert.Null(mesh.OnPlaneFrontSide(new Vector(3, 0, 0), normal));
				Assert.Null(mesh.OnPlane(new Vector(3, 0, 0), normal));
			}
		}

		[Fact]
		public void PolylineAgainstAPlane()
		{
			Polyline polyline = new Polyline(new[] { new Vector(-1, 0, 0), new Vector(1, 0, 0), new Vector(1, 2, 0) }, Color.Red);
			Vector origin = new Vector(0, 1, 0), normal = new Vector(0, 1, 0);

			Lines front = (Lines)polyline.OnPlaneFrontSide(origin, normal);
			Assert.Equal(1, front.LineCount);
			Assert.Equal(new[] { new Vector(1, 1, 0), new Vector(1, 2, 0) }, front.GetVertices(0));
			VertexSet crossing = (VertexSet)polyline.OnPlane(origin, normal);
			Assert.Equal(new[] { new Vector(1, 1, 0) }, crossing.Vertices);

			// Closed, the segment back to the first vertex crosses too; it comes first.
			polyline.Closed = true;
			front = (Lines)polyline.OnPlaneFrontSide(origin, normal);
			Assert.Equal(2, front.LineCount);
			Assert.Equal(new[] { new Vector(1, 2, 0), new Vector(0, 1, 0) }, front.GetVertices(0));
			Assert.Equal(new[] { new Vector(1, 1, 0), new Vector(1, 2, 0) }, front.GetVertices(1));
			crossing = (VertexSet)polyline.OnPlane(origin, normal);
			Assert.Equal(new[] { new Vector(0, 1, 0), new Vector(1, 1, 0) }, crossing.Vertices);

			Assert.Same(polyline, polyline.OnPlaneFrontSide(new Vector(0, -1, 0), normal));
			Assert.Null(polyline.OnPlaneFrontSide(new Vector(0, 3, 0), normal));
			Assert.Null(polyline.OnPlane(new Vector(0, 3, 0), normal));

			// Cleared and filled again, it holds the new vertices alone.
			polyline.Clear();
			polyline.AddVertex(new Vector(2, 0, 0));
			Assert.Equal(new[] { new Vector(2, 0, 0) }, polyline.Vertices);
		}

		#region OBJ reading

		[Fact]
		public void ObjReadingIsRefusedByTheLicenceCheck()
		{
			string file = Path.Combine(Path.GetTempPath(), "teldevo_refused.obj");
			File.WriteAllText(file, "v 0 0 0\nv 1 0 0\nv 0 1 0\nf 1 2 3\n");
			try
			{
				List<Texture> textures;
				Assert.Throws<LicenseException>(() => OBJReader.Read(file, out textures));
			}
			finally
			{
				File.Delete(file);
			}
		}

		/// <summary>Calls one of OBJReader's private steps; Read itself is refused by the licence check. The step runs
		/// under a culture whose decimal separator is a comma, where the file's numbers must read the same.</summary>
		static object Step(string name, params object[] args)
		{
			CultureInfo culture = CultureInfo.CurrentCulture;
			CultureInfo.CurrentCulture = new CultureInfo("de-DE");
			try
			{
				return typeof(OBJReader).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, args);
			}
			catch (TargetInvocationException e)
			{
				throw e.InnerException;
			}
			finally
			{
				CultureInfo.CurrentCulture = culture;
			}
		}

		/// <summary>Reads the vertex, texture coordinate and face lines of an OBJ file into one mesh, as Read's
		/// second pass does for a file without groups.</summary>
		static PolyfaceMeshWithTexture ReadSteps(string file)
		{
			PolyfaceMeshWithTexture mesh = new PolyfaceMeshWithTexture();
			foreach (string line in File.ReadAllLines(file))
			{
				if (line.StartsWith("v "))
					Step("AddVertex", mesh, line);
				else if (line.StartsWith("vt"))
					Step("AddVertTexCoord", mesh, line);
				else if (line.StartsWith("f"))
					Step("AddPolyface", mesh, line, 0, 0);
			}
			return mesh;
		}

		[Fact]
		public void ObjReaderStepsReadVerticesAndFacesInEveryIndexForm()
		{
			string file = Path.Combine(Path.GetTempPath(), "teldevo_forms.obj");
			File.WriteAllText(file, "v 0 0 0\nv 1 0 0\nv 1.0 1.0 0\nv 0 1 0\nvt 0 0\nvt 1 0.5\nvn 0 0 1\n" +
				"f 1 2 3\nf 1/1 3/2 4/2\nf 1//1 3//1 4//1\nf -4 -3 -2 -1\nf -3 -2 -1\nf 2 3 4 1\n");
			try
			{
				PolyfaceMeshWithTexture mesh = ReadSteps(file);
				Assert.Equal(4, mesh.VertexCount);
				Assert.Equal(new Vector(1, 1, 0), mesh.Vertices[2]);
				Assert.Equal(2, mesh.TexCoordCount);
				Assert.Equal(6, mesh.FaceCount);
				Assert.Equal(new[] { 0, 1, 2 }, mesh.GetVetexIndices(0));
				Assert.Equal(new[] { 0, 2, 3 }, mesh.GetVetexIndices(1));
				Assert.Equal(new[] { 0, 2, 3 }, mesh.GetVetexIndices(2));
				Assert.Equal(new[] { 0, 1, 2, 3 }, mesh.GetVetexIndices(3));
				Assert.Equal(new[] { 1, 2, 3 }, mesh.GetVetexIndices(4));
				// A quad whose fourth corner is the mesh's vertex 0 stays a quad.
				Assert.Equal(new[] { 1, 2, 3, 0 }, mesh.GetVetexIndices(5));
			}
			finally
			{
				File.Delete(file);
			}
		}

		[Fact]
		public void ObjMaterialLibraryGivesTheDiffuseColourAndATextureShown()
		{
			string dir = Path.Combine(Path.GetTempPath(), "teldevo_obj");
			Directory.CreateDirectory(dir);
			try
			{
				// The texture is red on its lower half (v < 0.5) and green on its upper half.
				using (Bitmap image = new Bitmap(64, 64))
				{
					for (int y = 0; y < 64; y++)
						for (int x = 0; x < 64; x++)
							image.SetPixel(x, y, y >= 32 ? Color.Red : Color.Lime);
					image.Save(Path.Combine(dir, "skin.png"), System.Drawing.Imaging.ImageFormat.Png);
				}
				File.WriteAllText(Path.Combine(dir, "a.mtl"), "newmtl skin\nKd 0.5 1 1\nmap_Kd skin.png\nillum 2\n");
				// A square whose first corner takes the first vt (red) and whose fourth corner is vertex 1.
				File.WriteAllText(Path.Combine(dir, "a.obj"), "mtllib a.mtl\nv -1 -1 0\nv 1 -1 0\nv 1 1 0\nv -1 1 0\n" +
					"vt 0.5 0.1\nvt 0.5 0.9\nusemtl skin\nf 2/1 3/2 4/2 1/1\n");

				ViewerControl viewer = new ViewerControl();
				viewer.BackColor = Color.Black;
				using (Form form = TestScreen.Show(viewer))
				{
					// Textures get their OpenGL names only with a context current.
					viewer.MakeCurrent();
					List<Texture> textures = new List<Texture>();
					ArrayList materials = new ArrayList();
					// Read while another reader holds the file open.
					using (File.OpenRead(Path.Combine(dir, "a.mtl")))
						Step("LoadMaterialLibrary", Path.Combine(dir, "a.mtl"), textures, materials);
					Assert.Single(materials);
					Assert.Single(textures);
					Assert.Equal("skin.png", textures[0].Name);

					PolyfaceMeshWithTexture mesh = ReadSteps(Path.Combine(dir, "a.obj"));
					Step("AddMaterial", mesh, materials[0]);
					Assert.Equal(Color.FromArgb(127, 255, 255), mesh.Color);
					Assert.NotEqual(0u, mesh.GetTextureID());
					Assert.Equal(textures[0].ID, mesh.GetTextureID());

					// Materials that no other line follows are kept too, the last one at the end of the file.
					File.WriteAllText(Path.Combine(dir, "b.mtl"), "newmtl red\nKd 1 0 0\nnewmtl blue\nKd 0 0 1");
					ArrayList more = new ArrayList();
					Step("LoadMaterialLibrary", Path.Combine(dir, "b.mtl"), textures, more);
					Assert.Equal(2, more.Count);
					PolyfaceMeshWithTexture blue = new PolyfaceMeshWithTexture();
					Step("AddMaterial", blue, more[1]);
					Assert.Equal(Color.FromArgb(0, 0, 255), blue.Color);

					viewer.Entities.Add(mesh);
					TestScreen.Paint(viewer);
					// The diffuse colour modulates the texture: red becomes half red, green stays green.
					Color bottom = TestScreen.Pixel(viewer, 60, 140), top = TestScreen.Pixel(viewer, 140, 60);
					AssertColour(bottom.R > 100 && bottom.R < 160 && bottom.G < 50, bottom);
					AssertColour(top.G > 200 && top.R < 50, top);
				}
			}
			finally
			{
				Directory.Delete(dir, true);
			}
		}

		#endregion
	}
}
