using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using Core;

namespace TeldeVo.Utilities
{
	///	<summary>
	///	An image used as a 2D texture. ID is its OpenGL texture name; the image is kept so that it can
	///	be saved, and is loaded into OpenGL as soon as a context is current.
	///	</summary>
	[Serializable]
	public class Texture : VTPObject
	{
		private const int GL_TEXTURE_2D = 3553;
		private const int GL_TEXTURE_MAG_FILTER = 10240;
		private const int GL_TEXTURE_MIN_FILTER = 10241;
		private const int GL_LINEAR = 9729;
		private const int GL_LINEAR_MIPMAP_LINEAR = 9987;
		private const int GL_RGBA = 6408;
		private const int GL_UNSIGNED_BYTE = 5121;

		private Bitmap _image;
		private uint _id;

		///	<summary>
		///	True when the texture named _id holds _image
		///	</summary>
		private bool _loaded;

		///	<summary>
		///	Create a texture without an image
		///	</summary>
		public Texture() { }

		///	<summary>
		///	Take a copy of a bitmap as the image of current instance
		///	</summary>
		///	<param name="bitmap">The image</param>
		public void LoadTextureFrom( Bitmap bitmap )
		{
			_image = CopyOf( bitmap );
			_loaded = false;
			EnsureTexture();
		}

		///	<summary>
		///	Read the image of current instance from an image file
		///	</summary>
		///	<param name="file">Path of the image file</param>
		public void LoadTextureFrom( string file )
		{
			using ( Bitmap bitmap = new Bitmap( file ) )
			{
				LoadTextureFrom( bitmap );
			}
		}

		///	<summary>
		///	A copy of a bitmap with its own pixels; cloning keeps the pixels exact, where drawing into a new
		///	bitmap would round see-through pixels
		///	</summary>
		private static Bitmap CopyOf( Bitmap bitmap )
		{
			return bitmap.Clone( new Rectangle( 0, 0, bitmap.Width, bitmap.Height ), PixelFormat.Format32bppArgb );
		}

		///	<summary>
		///	Create the texture and load the image into it, if there is an image, it is not loaded yet and
		///	an OpenGL context is current
		///	</summary>
		private void EnsureTexture()
		{
			if ( _loaded || _image == null || WglNative.WglGetCurrentContext() == 0 )
			{
				return;
			}
			if ( _id == 0 )
			{
				OpenGlNativeMethods.glGenTextures( 1, ref _id );
			}

			// Rows go bottom up, so texture coordinate (0, 0) is the lower left corner of the image,
			// and each pixel is reordered from the bitmap's B, G, R, A bytes to R, G, B, A.
			int width = _image.Width;
			int height = _image.Height;
			byte[] row = new byte[width * 4];
			byte[] pixels = new byte[width * height * 4];
			BitmapData data = _image.LockBits( new Rectangle( 0, 0, width, height ), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb );
			for ( int y = 0; y < height; y++ )
			{
				Marshal.Copy( new IntPtr( data.Scan0.ToInt64() + (long)y * data.Stride ), row, 0, row.Length );
				int start = ( height - 1 - y ) * width * 4;
				for ( int x = 0; x < width * 4; x += 4 )
				{
					pixels[start + x] = row[x + 2];
					pixels[start + x + 1] = row[x + 1];
					pixels[start + x + 2] = row[x];
					pixels[start + x + 3] = row[x + 3];
				}
			}
			_image.UnlockBits( data );

			OpenGlNativeMethods.glBindTexture( GL_TEXTURE_2D, _id );
			OpenGlNativeMethods.glTexParameteri( GL_TEXTURE_2D, GL_TEXTURE_MIN_FILTER, GL_LINEAR_MIPMAP_LINEAR );
			OpenGlNativeMethods.glTexParameteri( GL_TEXTURE_2D, GL_TEXTURE_MAG_FILTER, GL_LINEAR );
			// The mipmaps are built by GLU, which also scales an image to the power-of-two size
			// OpenGL 1.x requires.
			GCHandle handle = GCHandle.Alloc( pixels, GCHandleType.Pinned );
			try
			{
				GluNative.GluBuild2DMipmaps( GL_TEXTURE_2D, 4, width, height, GL_RGBA, GL_UNSIGNED_BYTE, handle.AddrOfPinnedObject() );
			}
			finally
			{
				handle.Free();
			}
			OpenGlNativeMethods.glBindTexture( GL_TEXTURE_2D, 0 );
			_loaded = true;
		}

		///	<summary>
		///	Drop the image; the texture name is kept
		///	</summary>
		public override void Clear()
		{
			base.Clear();
			_image = null;
			_loaded = false;
		}

		///	<summary>
		///	Copy the name and the image of the source texture; current instance keeps its own texture name
		///	</summary>
		///	<param name="source">A Texture</param>
		public override void Copy( VTPObject source )
		{
			base.Copy( source );
			Texture texture = (Texture)source;
			if ( texture._image != null )
			{
				_image = CopyOf( texture._image );
			}
		}

		///	<summary>
		///	Clone current instance
		///	</summary>
		public override VTPObject Clone()
		{
			Texture texture = new Texture();
			texture.Copy( this );
			return texture;
		}

		///	<summary>
		///	Save current instance into a binary stream; the image is written as PNG
		///	</summary>
		///	<param name="bw">Target binary stream</param>
		public override void Save( BinaryWriter bw )
		{
			base.Save( bw );
			bw.Write( _image != null );
			if ( _image != null )
			{
				using ( MemoryStream ms = new MemoryStream() )
				{
					_image.Save( ms, ImageFormat.Png );
					bw.Write( (int)ms.Length );
					bw.Write( ms.ToArray() );
				}
			}
		}

		///	<summary>
		///	Restore current instance from a binary stream
		///	</summary>
		///	<param name="br">Source binary stream</param>
		public override void Restore( BinaryReader br )
		{
			base.Restore( br );
			_image = null;
			_loaded = false;
			if ( br.ReadBoolean() )
			{
				byte[] png = br.ReadBytes( br.ReadInt32() );
				using ( MemoryStream ms = new MemoryStream( png ) )
				using ( Bitmap bitmap = new Bitmap( ms ) )
				{
					_image = CopyOf( bitmap );
				}
			}
			EnsureTexture();
		}

		///	<summary>
		///	OpenGL name of the texture. The image is loaded into it when this is read with an OpenGL
		///	context current; 0 while no image has been loaded into OpenGL.
		///	</summary>
		[Browsable( false )]
		public uint ID
		{
			get
			{
				EnsureTexture();
				return _id;
			}
		}
	}
}
