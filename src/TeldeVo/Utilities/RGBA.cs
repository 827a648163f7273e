using System;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;

namespace TeldeVo.Utilities
{
	///	<summary>
	///	A colour held as four bytes in the order red, green, blue, alpha, so an array of RGBA can be
	///	handed to OpenGL as GL_UNSIGNED_BYTE colours with four components.
	///	</summary>
	///	<remarks>
	///	A pick index is encoded as index + 1 spread over R (low byte), G and B (high byte) with an opaque
	///	alpha. Black, the clear colour of the pick pass, therefore decodes to 2^24 - 1, above every index.
	///	</remarks>
	[Serializable, StructLayout( LayoutKind.Sequential, Pack = 1 )]
	public struct RGBA
	{
		///	<summary>
		///	Red component
		///	</summary>
		public byte R;

		///	<summary>
		///	Green component
		///	</summary>
		public byte G;

		///	<summary>
		///	Blue component
		///	</summary>
		public byte B;

		///	<summary>
		///	Alpha component, 255 = opaque
		///	</summary>
		public byte A;

		///	<summary>
		///	Create an instance from a colour
		///	</summary>
		///	<param name="color">The colour, alpha included</param>
		public RGBA( Color color )
		{
			R = color.R;
			G = color.G;
			B = color.B;
			A = color.A;
		}

		///	<summary>
		///	Create the unique opaque colour that identifies a pick index
		///	</summary>
		///	<param name="index">The index, from 0 up to 2^24 - 2</param>
		public RGBA( int index )
		{
			// The index is shifted by one so that index 0 does not come out black.
			int code = index + 1;
			R = (byte)( code & 0xFF );
			G = (byte)( ( code >> 8 ) & 0xFF );
			B = (byte)( ( code >> 16 ) & 0xFF );
			A = 255;
		}

		///	<summary>
		///	The colour of current instance
		///	</summary>
		public Color Color
		{
			get
			{
				return ToColor();
			}
			set
			{
				R = value.R;
				G = value.G;
				B = value.B;
				A = value.A;
			}
		}

		///	<summary>
		///	Convert current instance into a colour
		///	</summary>
		///	<returns>The colour with the same four components</returns>
		public Color ToColor()
		{
			return Color.FromArgb( A, R, G, B );
		}

		///	<summary>
		///	Decode the pick index of a colour read back from the pick pass. Alpha is ignored.
		///	</summary>
		///	<returns>The index, or 2^24 - 1 for black (nothing drawn there)</returns>
		public int ToIndex()
		{
			return ( ( R | ( G << 8 ) | ( B << 16 ) ) + 0xFFFFFF ) & 0xFFFFFF;
		}

		///	<summary>
		///	The unique opaque colour that identifies a pick index
		///	</summary>
		///	<param name="index">The index</param>
		///	<returns>The colour, decoded again by ToIndex</returns>
		public static Color GetColorFromIndex( int index )
		{
			return new RGBA( index ).ToColor();
		}

		///	<summary>
		///	Save current instance into a binary stream
		///	</summary>
		///	<param name="bw">Target binary stream</param>
		public void Save( BinaryWriter bw )
		{
			bw.Write( R );
			bw.Write( G );
			bw.Write( B );
			bw.Write( A );
		}

		///	<summary>
		///	Restore current instance from a binary stream
		///	</summary>
		///	<param name="br">Source binary stream</param>
		public void Restore( BinaryReader br )
		{
			R = br.ReadByte();
			G = br.ReadByte();
			B = br.ReadByte();
			A = br.ReadByte();
		}
	}
}
