using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using TeldeVo;
using TeldeVo.Entities;
using TeldeVo.IO;
using TeldeVo.Utilities;

namespace TeldeVoViewer
{
	/// <summary>
	/// Shows the DXF, OBJ and VTP files named on the command line in a ViewerControl.
	/// </summary>
	internal static class Program
	{
		[STAThread]
		private static void Main(string[] args)
		{
			Form form = new Form();
			form.Text = "TeldeVo Viewer";
			form.ClientSize = new System.Drawing.Size(800, 600);
			ViewerControl viewer = new ViewerControl();
			viewer.Dock = DockStyle.Fill;
			form.Controls.Add(viewer);
			// Shown first, so that textures read with the files get their OpenGL names.
			form.Show();

			foreach (string file in args)
			{
				switch (Path.GetExtension(file).ToLowerInvariant())
				{
					case ".dxf":
						viewer.Entities.AddRange(DXFImporter.Read(file));
						break;
					case ".obj":
						List<Texture> textures;
						viewer.Entities.AddRange(OBJReader.Read(file, out textures));
						break;
					case ".vtp":
						using (BinaryReader br = new BinaryReader(File.OpenRead(file)))
						{
							foreach (VTPObject obj in VTPBinaryReader.ReadObjects(br))
							{
								if (obj is Entity)
									viewer.Entities.Add((Entity)obj);
							}
						}
						break;
				}
			}
			Application.Run(form);
		}
	}
}
