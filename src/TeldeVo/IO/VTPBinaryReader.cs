/*
 * Reads back the binary layout that VTPBinaryWriter produces: fonts as invariant strings, colors
 * as four bytes, bitmaps as a length-prefixed byte block, and objects as a type name followed by
 * the object's own Restore data. Objects are created from their type name by reflection, first in
 * the executing assembly and then across every assembly loaded in the application domain, so the
 * type must be loaded and constructible without arguments.
 */
using System;
using System.Collections.Generic;

using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using Core;

namespace TeldeVo.IO
{
    public class VTPBinaryReader
    {
        /// <summary>
        /// constructor
        /// </summary>
        public VTPBinaryReader() 
        {
        }

        #region Static functions

        public static Font ReadFont(BinaryReader br)
        {
            TypeConverter tc = TypeDescriptor.GetConverter(typeof(Font));
            return (Font)tc.ConvertFromInvariantString(br.ReadString());
        }
        public static Color ReadColor(BinaryReader br)
        {
            // Byte order A, R, G, B matches VTPBinaryWriter.Write(Color).
            byte A = br.ReadByte(); 
            byte R = br.ReadByte(); 
            byte G = br.ReadByte(); 
            byte B = br.ReadByte(); 

            return Color.FromArgb(A, R, G, B);
        }

        public static Bitmap ReadBitmap(BinaryReader br)
        {
            int size =  br.ReadInt32();
            byte[] bytes = br.ReadBytes (size);
            // The stream stays open because a GDI+ bitmap created from a stream needs that stream
            // for the bitmap's lifetime.
            MemoryStream ms = new MemoryStream(bytes);
            Bitmap retBmp = (Bitmap)Bitmap.FromStream(ms);
            return retBmp; 
        }

        /// <summary>
        /// Read a single vtp object if possible
        /// </summary>
        /// <param name="br"></param>
        /// <returns></returns>
        public static VTPObject ReadObject(BinaryReader br)
        {
            VTPObject obj = new VTPObject ();
            string type = br.ReadString();
            // If the type cannot be found, CreateInstance returns null and Restore throws to the
            // caller.
            obj = (VTPObject)CreateInstance(type);
            obj.Restore(br);
            return obj; 
        }

        private static object CreateInstance(string typeName)
        {
			System.Reflection.Assembly ass = System.Reflection.Assembly.GetExecutingAssembly();
            // The executing assembly is tried first; GetType returns null there when the name is
            // not defined in it.
            Type tExe = ass.GetType(typeName);
            if (IsVTPObjectType(tExe))
                return Activator.CreateInstance(tExe);

            // Then each loaded assembly in turn; an exception from any one is swallowed and the
            // search goes on, and null comes back if none matches.
            foreach (System.Reflection.Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                try
                {
                    string name = assembly.FullName;
                    string[] ns = name.Split(new char[] { ',' });
                    Type t = assembly.GetType(typeName);
                    if (IsVTPObjectType(t))
                    {
                        return Activator.CreateInstance(t); 
                    }                    
                }
                catch (Exception)
                {
                    //Ignore the exceptions!
                }
            }
            return null; 
        }

        private static bool IsVTPObjectType(Type t)
        {
            // Only concrete, non-generic VTPObject types qualify, the ones Activator can build and
            // Restore can then fill.
            return t != null && !t.IsAbstract && !t.ContainsGenericParameters
                && typeof(VTPObject).IsAssignableFrom(t);
        }
        /// <summary>
        /// Read objects
        /// </summary>
        /// <param name="br"></param>
        /// <returns></returns>
		public static List<VTPObject> ReadObjects(BinaryReader br)
		{


            List<VTPObject> list = new List<VTPObject>();
            int i;
            // The stream holds an object count, then for each object its type name and Restore
            // data, as VTPBinaryWriter.Write(List) lays them out.
            int count = br.ReadInt32();
            string type;
            VTPObject obj;
            for (i = 0; i < count; i++)
            {
                type = br.ReadString();
                obj = (VTPObject)CreateInstance(type);
                obj.Restore(br);
                list.Add(obj);
            }
            return list;		
        }
        #endregion
    }
}
