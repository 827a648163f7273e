/*
 * Writes the binary layout that VTPBinaryReader reads back: fonts as invariant strings, colors as
 * A, R, G, B bytes, bitmaps as a BMP byte block with a length prefix, and objects as their full
 * type name followed by their own Save data.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using Core;

using System.ComponentModel;

namespace TeldeVo.IO
{
    public class VTPBinaryWriter
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public VTPBinaryWriter()
        {
        }

        #region Static functions

        public static void Write(Font value, BinaryWriter bw)
        {
            TypeConverter tc = TypeDescriptor.GetConverter(typeof(Font));
            bw.Write(tc.ConvertToInvariantString(value));
            
        }
        public static void Write(Color value, BinaryWriter bw) 
        {
            bw.Write(value.A);
            bw.Write(value.R);
            bw.Write(value.G);
            bw.Write(value.B);
        }

        public static void Write(Bitmap value, BinaryWriter bw)
        {
            MemoryStream ms = new MemoryStream ();
            // Encoded as BMP, and the length goes first so ReadBitmap knows how many bytes to
            // read.
            value.Save (ms, System.Drawing.Imaging.ImageFormat.Bmp);
            byte[] bytes = ms.ToArray ();
            bw.Write (bytes.GetLength (0));
            bw.Write (bytes);
            ms.Close(); 

        }
        /// <summary>
        /// Write Void Objects
        /// </summary>
        /// <param name="value"></param>
        /// <param name="bw"></param>
        public static void Write(VTPObject obj, BinaryWriter bw)
        {
            // The full type name is what the reader resolves to create the instance before calling
            // Restore.
            bw.Write(obj.GetType().FullName);
            obj.Save(bw);
        }
        /// <summary>
        /// Write Void Objects
        /// </summary>
        /// <param name="value"></param>
        /// <param name="bw"></param>
		public static void Write(List<VTPObject> objList, BinaryWriter bw)
		{
            // Count first, then the same name-and-data pair per object as the single-object
            // overload.
            bw.Write (objList.Count);
            foreach(VTPObject vtp in objList){
                bw.Write(vtp.GetType().FullName);
                vtp.Save(bw);
            }
		}
        #endregion


    }
}
