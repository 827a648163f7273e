/*
 * Reads an OBJ file into meshes in two passes. The first pass loads the first material library it
 * meets, filling a material list and texList with the textures it loads. The second pass starts a
 * new PolyfaceMeshWithTexture at object and group lines and adds vertices, texture coordinates and
 * faces to the current mesh. Running totals of earlier meshes' vertex and texture-coordinate
 * counts turn the file-wide face indices into per-mesh ones. Empty meshes are then dropped, and
 * meshes with no texture id are replaced by plain PolyfaceMesh copies.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

using TeldeVo;
using TeldeVo.Entities;
using TeldeVo.Geometry;
using TeldeVo.Utilities;

namespace TeldeVo.IO
{
    /// <summary>
    /// OBJ file format
    /// </summary>
    public class OBJReader
    {
        /// <summary>
        /// Consturctor
        /// </summary>
        public OBJReader()
        {
        }

        public static List<Entities.Entity> Read(string fileName, out List<TeldeVo.Utilities.Texture> texList)
        {
            ViewerControl.CheckLicense();

            List<Entity> result = new List<Entity>();
            texList = new List<Texture>();
            // Holds the ObjMaterial entries from the library; usemtl names are matched against
            // them.
            ArrayList matArray = new ArrayList();
            // Vertex and texture-coordinate counts of meshes already finished. OBJ face indices
            // run across the whole file, so these offsets make them local to the current mesh.
            int numVertex = 0;
            int numTexCoord = 0;

            // Set once a material has been applied to the current mesh, and reset whenever a new
            // mesh starts.
            bool materialApplied = false;

            // A missing file yields an empty list and an empty texList, because the first mesh is
            // created only inside this branch.
            if (File.Exists(fileName))
            {
                TextReader strRead = new StreamReader(fileName);

                // The first mesh exists before any line is read, so data that comes before any o
                // or g line lands in it.
                result.Add(new PolyfaceMeshWithTexture());
                PolyfaceMeshWithTexture poly_mesh = (PolyfaceMeshWithTexture)result[0];
                int peeked;
                bool bMaterial = false;
                // The first pass stops at the first line starting with 'm', which it takes as
                // mtllib; other lines are read and dropped. Only one material library is loaded.
                while ((peeked = strRead.Peek()) != -1 && !bMaterial)
                {
                    char c = (char)peeked;
                    if (c == 'm')
                    {
                        string line;
                        line = strRead.ReadLine();
                        line = line.Replace("mtllib", "");
                        line = line.Trim();
                        // The keyword is removed and dots and slashes are trimmed from both ends.
                        // For example, "mtllib ./scene.mtl" gives "scene.mtl", which is looked up
                        // beside the OBJ file.
                        string mtlName = line.Trim(new char[] { '.', '\\', '/' });

                        String dir = Path.GetDirectoryName(fileName);
                        LoadMaterialLibrary(dir + @"\" + mtlName, texList, matArray);
                        bMaterial = true;
                    }
                    else
                    {
                        string ss = strRead.ReadLine();
                    }
                }

                strRead.Close();

                // The second pass reopens the file and handles each line according to its first
                // character.
                strRead = new StreamReader(fileName);
                while ((peeked = strRead.Peek()) != -1)
                {
                    char c = (char)peeked;

                    switch (c)
                    {
                        case 'v':
                            {
                                string line = strRead.ReadLine();

                                // line[1] picks the kind: vn normals are skipped, "v " is a
                                // position and vt is a texture coordinate; other v lines are read
                                // and dropped.
                                switch (line[1])
                                {
                                    case 'n':
                                        {
                                            break;
                                        }
                                    case ' ':
                                        {
                                            AddVertex(poly_mesh, line);
                                            break;
                                        }
                                    case 't':
                                        {
                                            AddVertTexCoord(poly_mesh, line);
                                            break;
                                        }
                                }
                                break;
                            }
                        case 'g':
                            {
                                String line = strRead.ReadLine();

                                peeked = strRead.Peek();
                                // A group line followed directly by usemtl names the current mesh
                                // after the text past the first space. It may also set the mesh's
                                // material, without starting a new mesh.
                                if ((char)peeked == 'u')
                                {
                                    int i = line.IndexOf(' ');
                                    if (i != -1)
                                    {
                                        poly_mesh.Name = line.Substring(i + 1);
                                    }

                                    line = strRead.ReadLine();
                                    string[] words = line.Split(new char[1] { ' ' });
                                    // While materialApplied is false, every library material with
                                    // the usemtl name is applied in turn, so the last duplicate
                                    // wins.
                                    if (words.Length > 1 && materialApplied == false)
                                    {
                                        String name = words[1];

                                        foreach (ObjMaterial objMat in matArray)
                                        {
                                            if (objMat.name == name)
                                            {
                                                AddMaterial(poly_mesh, objMat);
                                                materialApplied = true;
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // A plain group line starts a new mesh only when the current
                                    // one already has faces, so consecutive headers do not pile up
                                    // empty meshes.
                                    if (poly_mesh.FaceCount > 0)
                                    {
                                        result.Add(new PolyfaceMeshWithTexture());
                                        poly_mesh = (PolyfaceMeshWithTexture)result[result.Count - 1];
                                        materialApplied = false;

                                        // The finished mesh's counts are added to the offsets. For
                                        // example, after a first mesh with 8 vertices, a later "f
                                        // 9 10 11" maps to local indices 0, 1 and 2.
                                        numVertex += ((PolyfaceMeshWithTexture)result[result.Count - 2]).VertexCount;
                                        numTexCoord += ((PolyfaceMeshWithTexture)result[result.Count - 2]).TexCoordCount;
                                    }
                                    // Peek already sits on the next line. If that line is a vertex
                                    // or texture coordinate it is consumed and read here, as the
                                    // outer loop would; a normal is skipped.
                                    if ((char)peeked == 'v')
                                    {
                                        line = strRead.ReadLine();
                                        if (line[1] == ' ')
                                        {
                                            AddVertex(poly_mesh, line);
                                        }
                                        else if (line[1] == 't')
                                        {
                                            AddVertTexCoord(poly_mesh, line);
                                        }
                                    }
                                }
                                break;
                            }
                        case 'o':
                            {
                                String line = strRead.ReadLine();
                                // An object line starts a new mesh under the same has-faces rule
                                // and offset update as a plain group line.
                                if (poly_mesh.FaceCount > 0)
                                {
                                    result.Add(new PolyfaceMeshWithTexture());
                                    poly_mesh = (PolyfaceMeshWithTexture)result[result.Count - 1];
                                    materialApplied = false;

                                    numVertex += ((PolyfaceMeshWithTexture)result[result.Count - 2]).VertexCount;
                                    numTexCoord += ((PolyfaceMeshWithTexture)result[result.Count - 2]).TexCoordCount;
                                }
                                break;
                            }
                        case 'f':
                            {
                                String line = strRead.ReadLine();
                                // The offsets passed here turn the face's file-wide indices into
                                // indices for this mesh.
                                AddPolyface(poly_mesh, line, numVertex, numTexCoord);
                                break;
                            }
                        case 'u':
                            {
                                // A usemtl line that does not follow a group line directly is read
                                // and ignored.
                                String line = strRead.ReadLine();
                                break;
                            }
                        default:
                            string ss = strRead.ReadLine();

                            break;
                    }

                }
                strRead.Close();
            }

            // Meshes without faces are dropped, such as one started by a group line near the end
            // of the file with no faces after it.
            List<PolyfaceMeshWithTexture> removes = new List<PolyfaceMeshWithTexture>();
            foreach (PolyfaceMeshWithTexture poly in result)
            {
                if (poly.FaceCount == 0)
                {
                    removes.Add(poly);
                }
            }

            foreach (PolyfaceMeshWithTexture poly in removes)
            {
                bool flg = result.Remove(poly);
            }

            removes.Clear();
            foreach (PolyfaceMeshWithTexture poly in result)
            {
                // Meshes whose texture id is still 0 collect here; no textured material was
                // applied to them.
                if (poly.GetTextureID() <= 0)
                {
                    removes.Add(poly);
                }
            }

            foreach (PolyfaceMeshWithTexture poly in removes)
            {
                bool flg = result.Remove(poly);
            }

            // Each untextured mesh is replaced by a plain PolyfaceMesh copy appended at the end.
            // The returned list therefore holds textured meshes first, then untextured ones in
            // their earlier relative order.
            foreach (PolyfaceMeshWithTexture poly in removes)
            {
                PolyfaceMesh poly_mesh = new PolyfaceMesh();
                poly_mesh.Copy(poly);
                result.Add(poly_mesh);
            }
            removes.Clear();

            return result;
        }

        private static void AddMaterial(PolyfaceMeshWithTexture poly, ObjMaterial obmat)
        {
            // Diffuse components in 0..1 are scaled and truncated to bytes, so 0.8 gives 204;
            // alpha is fixed at 255. A component above 1, such as 1.1 giving 280, makes FromArgb
            // throw ArgumentException.
            System.Drawing.Color diffuse = System.Drawing.Color.FromArgb(
                255,
                (int)(obmat.diffuse[0] * 255),
                (int)(obmat.diffuse[1] * 255),
                (int)(obmat.diffuse[2] * 255)
            );

            poly.Color = diffuse;

            // A material without a loaded texture leaves the mesh's texture id unchanged.
            if (obmat.texture != null)
            {
                poly.SetTextureID(obmat.texture.ID);
            }
        }

        private static void AddPolyface(PolyfaceMeshWithTexture poly, string line, int numVertex, int numTexCoord)
        {
            // words[0] is the f keyword and words[1] to words[4] are corners; any corners past the
            // fourth are ignored.
            string[] words = line.Split(new char[1] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

            int va = 0, vb;
            int ta = -1;
            // n4 and r4 start at 0, which the code below treats as having no fourth corner.
            int n1 = -1, n2 = -1, n3 = -1, n4 = 0;

            int r1 = -1, r2 = -1, r3 = -1, r4 = 0;

            int nVert;

            // vb is reset to 0 before each GetIndex call, so a corner without a texture part reads
            // 0 rather than the previous corner's value.
            vb = 0;

            GetIndex(words[1], ref va, ref vb, ref ta);

            // A negative index counts back from the vertices read so far, so the mesh offsets must
            // not be subtracted from it.
            if (va < 0)
            {
                numVertex = 0;
                numTexCoord = 0;
            }

            // Positive OBJ indices are 1-based and file-wide. With offsets 8 and 2, "f 9/3 10/4
            // 11/5" gives n = 0, 1, 2 and r = 0, 1, 2.
            n1 = va - 1 - numVertex;
            bool hasTexCoord = vb != 0;
            if (hasTexCoord)
            {
                r1 = vb - 1 - numTexCoord;
            }
            else
            {
                // Without texture coordinates, r1 is 0, so the relative-index step below is
                // skipped for them and no texture indices are set.
                r1 = 0;
            }

            vb = 0;
            GetIndex(words[2], ref va, ref vb, ref ta);
            n2 = va - 1 - numVertex;
            // Texture coordinates are taken for the remaining corners only when the first corner
            // had one; that first corner stands in for the whole face.
            if (hasTexCoord)
            {
                r2 = vb - 1 - numTexCoord;
            }

            vb = 0;
            if (words.Length > 3)
            {
                GetIndex(words[3], ref va, ref vb, ref ta);
                n3 = va - 1 - numVertex;
                if (hasTexCoord)
                {
                    r3 = vb - 1 - numTexCoord;
                }
            }

            vb = 0;
            if (words.Length > 4)
            {
                GetIndex(words[4], ref va, ref vb, ref ta);
                n4 = va - 1 - numVertex;
                if (hasTexCoord)
                {
                    r4 = vb - 1 - numTexCoord;
                }
            }

            // A relative index turns into a local one. For example, with 8 vertices, -1 becomes -2
            // after the shift above, and 8 + (-2) + 1 gives 7, the last vertex. n4 == 0 marks a
            // triangle here.
            if (n1 < 0)
            {
                n1 = poly.VertexCount + n1 + 1;
                n2 = poly.VertexCount + n2 + 1;
                n3 = poly.VertexCount + n3 + 1;

                if (n4 != 0)
                {
                    n4 = poly.VertexCount + n4 + 1;
                }
            }

            if (r1 < 0)
            {
                r1 = poly.TexCoordCount + r1 + 1;
                r2 = poly.TexCoordCount + r2 + 1;
                r3 = poly.TexCoordCount + r3 + 1;
                if (r4 != 0)
                {
                    r4 = poly.TexCoordCount + r4 + 1;
                }
            }

            // quadrilateral face
            if (words.Length > 4)
            {
                // The value returned by AddPolyFace is passed straight to SetVertexTexCoord to
                // attach the texture indices to the new face.
                nVert = poly.AddPolyFace(n1, n2, n3, n4);

                if (hasTexCoord)
                {
                    poly.SetVertexTexCoord(nVert, r1, r2, r3, r4);
                }
            }
            // triangular face
            else
            {
                nVert = poly.AddPolyFace(n1, n2, n3);
                if (hasTexCoord)
                {
                    poly.SetVertexTexCoord(nVert, r1, r2, r3);
                }
            }
        }

        private static void GetIndex(string str, ref int n1, ref int n2, ref int n3)
        {
            // "5" sets only n1, "5/2" sets n1 and n2, "5//7" sets n1 and n3, and "5/2/7" sets all
            // three. Any other shape leaves the refs unchanged, and non-numeric parts throw
            // FormatException.
            string[] words = str.Split(new char[1] { '/' });
            switch (words.Length)
            {
                case 1:
                    n1 = Int32.Parse(str);
                    break;
                case 2:
                    n1 = Int32.Parse(words[0]);
                    n2 = Int32.Parse(words[1]);
                    break;
                case 3:
                    if (words[1] == "")
                    {
                        n1 = Int32.Parse(words[0]);
                        n3 = Int32.Parse(words[2]);
                    }
                    else
                    {
                        n1 = Int32.Parse(words[0]);
                        n2 = Int32.Parse(words[1]);
                        n3 = Int32.Parse(words[2]);
                    }
                    break;
            }
        }

        private static int GetNumSlash(string str)
        {
            // Counts '/' characters; for example, "1/2/3" gives 2.
            int sn = 0;
            foreach (char c in str)
            {
                if (c == '/')
                {
                    sn++;
                }
            }
            return sn;
        }

        private static void LoadMaterialLibrary(string fileName, List<Texture> texList, ArrayList matArray)
        {
            if (File.Exists(fileName))
            {
                TextReader strRead = new StreamReader(fileName);

                ObjMaterial objMat = null;


                int peeked;
                string line;
                // True while objMat holds a material not yet added to matArray.
                bool needPush = false;
                while ((peeked = strRead.Peek()) != -1)
                {
                    char c = (char)peeked;

                    switch (c)
                    {
                        // A new material is started here but only added to matArray at the next
                        // line that falls to the default case, at the next newmtl line or at end
                        // of file, whichever comes first.
                        case 'n':
                            {
                                if (needPush)
                                {
                                    matArray.Add(objMat);
                                }
                                needPush = true;
                                string[] words;
                                line = strRead.ReadLine();

                                // Any line starting with 'n' is handled as newmtl, with words[1]
                                // as the material name.
                                words = line.Split(new char[1] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

                                // Prevoios Material
                                foreach (ObjMaterial om in matArray)
                                {
                                    if (om.name == words[1])
                                    {
                                        break;
                                    }
                                }


                                objMat = new ObjMaterial(words[1]);
                                break;
                            }
                        case 'N':
                            {
                                string[] words;
                                line = strRead.ReadLine();
                                // Among lines starting with N only Ns is read; others such as Ni
                                // are consumed and ignored.
                                words = line.Split(new char[1] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

                                // The Ns value is divided by 1000. For example, Ns 96 gives a
                                // shininess of 0.096. A K, Ns or map line before any newmtl throws
                                // NullReferenceException on objMat.
                                if (words[0] == "Ns")
                                {
                                    objMat.shininess = float.Parse(words[1], CultureInfo.InvariantCulture);
                                    objMat.shininess /= 1000;
                                }
                                break;
                            }
                        case 'K':
                            {
                                line = strRead.ReadLine();
                                // line[1] picks the colour: Kd diffuse, Ks specular, Ka ambient;
                                // other K lines are ignored. Only three components are set, so
                                // alpha stays 1.
                                switch (line[1])
                                {
                                    case 'd':
                                        {
                                            SetArray(line, ref objMat.diffuse);
                                            break;
                                        }
                                    case 's':
                                        {
                                            SetArray(line, ref objMat.specular);
                                            break;
                                        }
                                    case 'a':
                                        {
                                            SetArray(line, ref objMat.ambient);
                                            break;
                                        }
                                }
                                break;
                            }
                        case 'm':
                            {
                                string[] words;
                                line = strRead.ReadLine();
                                words = line.Split(new char[1] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

                                // Keywords are compared in lower case, so map_Kd and MAP_KD both
                                // match; the last word is taken as the file name.
                                switch (words[0].ToLower())
                                {
                                    case "map_ka":
                                    case "map_kd":
                                        {
                                            // I let user be responsible for .. and /
                                            string texName = words[words.Length - 1].Trim(new char[] { '.', '\\', '/' });
                                            bool found = false;

                                            // A texture already loaded under the same name is
                                            // reused, so materials that share an image load it
                                            // once and share one Texture.
                                            foreach (Texture tex in texList)
                                            {
                                                if (tex.Name == texName)
                                                {
                                                    objMat.texture = tex;
                                                    found = true;
                                                    break;
                                                }
                                            }

                                            if (found == false)
                                            {
                                                // The image is looked up in the material library's
                                                // folder. If it is absent, objMat.texture stays
                                                // unchanged and meshes using this material can end
                                                // up untextured.
                                                String dir = Path.GetDirectoryName(fileName);
                                                String texFile = Path.Combine(dir, texName);
                                                
                                                if (File.Exists(texFile) == true)
                                                {
                                                    objMat.texture = new Texture();
                                                    objMat.texture.Name = texName;
                                                    objMat.texture.LoadTextureFrom(texFile);
                                                    texList.Add(objMat.texture);
                                                }
                                            }
                                        }
                                        break;
                                }
                                break;
                            }
                        default:
                            // matArray holds a reference to objMat, so K, Ns and map lines read
                            // after this push still change the stored material.
                            if (needPush)
                            {
                                int ss = matArray.Add(objMat);
                                needPush = false;
                            }

                            string s = strRead.ReadLine();
                            break;
                    }
                }
                if (needPush)
                {
                    matArray.Add(objMat);
                }
                strRead.Close();
            }
            else
            {
                // A missing library only shows a message box. matArray stays as passed in, which
                // is empty from Read, so no usemtl line finds a material.
                DialogResult result = MessageBox.Show("File not exist " + fileName);
            }
        }

        private static void SetArray(string line, ref float[] arrayReal)
        {
            // Fills components 0 to 2 from the three numbers after the keyword, as in "Kd 0.5 0.4
            // 0.3". The invariant culture keeps '.' as the decimal separator on any system locale.
            string[] words = line.Split(new char[1] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            arrayReal[0] = float.Parse(words[1], CultureInfo.InvariantCulture);
            arrayReal[1] = float.Parse(words[2], CultureInfo.InvariantCulture);
            arrayReal[2] = float.Parse(words[3], CultureInfo.InvariantCulture);
        }

        private static void AddVertex(PolyfaceMeshWithTexture poly, string line)
        {
            string[] words = line.Split(new char[1] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            float x, y, z;

            // Only x, y and z are read; an optional fourth value is ignored, and the returned
            // index is not used.
            x = float.Parse(words[1], CultureInfo.InvariantCulture);
            y = float.Parse(words[2], CultureInfo.InvariantCulture);
            z = float.Parse(words[3], CultureInfo.InvariantCulture);

            int ind = poly.AddVertex(new Geometry.Vector(x, y, z));
        }

        private static void AddVertTexCoord(PolyfaceMeshWithTexture poly, string line)
        {
            string[] words = line.Split(new char[1] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            float x, y;

            // Only u and v are read; a third w value is ignored.
            x = float.Parse(words[1], CultureInfo.InvariantCulture);
            y = float.Parse(words[2], CultureInfo.InvariantCulture);

            int ind = poly.AddVertTexCoord(x, y);
        }

        /// <summary>
        /// Material structure
        /// </summary>
        protected class ObjMaterial
        {
            /// <summary>
            /// Material name
            /// </summary>
            public string name;
            /// <summary>
            /// RGBA format ambient
            /// </summary>
            public float[] ambient = new float[4];
            /// <summary>
            /// RGBA format dispuse
            /// </summary>
            public float[] diffuse = new float[4];
            /// <summary>
            /// RGBA format specular
            /// </summary>
            public float[] specular = new float[4];
            /// <summary>
            /// Shininess factor
            /// </summary>
            public float shininess;
            /// <summary>
            /// Texture
            /// </summary>
            public Texture texture;

            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="name">Name of material</param>
            public ObjMaterial(string name)
            {
                // These defaults hold until the library overrides them: diffuse 0.8 grey, ambient
                // 0.2, specular black, alpha 1. Shininess starts at 65 and stays there, while an
                // Ns line replaces it with its value divided by 1000.
                this.name = name;
                this.shininess = 65.0f;
                this.diffuse[0] = 0.8f;
                this.diffuse[1] = 0.8f;
                this.diffuse[2] = 0.8f;
                this.diffuse[3] = 1.0f;
                this.ambient[0] = 0.2f;
                this.ambient[1] = 0.2f;
                this.ambient[2] = 0.2f;
                this.ambient[3] = 1.0f;
                this.specular[0] = 0.0f;
                this.specular[1] = 0.0f;
                this.specular[2] = 0.0f;
                this.specular[3] = 1.0f;
            }
        }
    }

}
