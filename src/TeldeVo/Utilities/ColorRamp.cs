using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using Core;
using TeldeVo.Entities;
using TeldeVo.Widgets;

namespace TeldeVo.Utilities
{
	///	<summary>
	///	A colour ramp for contours: its colours split the value range minimum..maximum into equal bands.
	///	The colours are held in a 1D texture whose OpenGL name is ID; contourable entities map their
	///	values to coordinates in that texture through GenerateTexture. In a Legend the ramp draws
	///	itself as a colour bar with its value range below.
	///	</summary>
	[Serializable]
	public class ColorRamp : VTPObject, IRenderInWidget2D
	{
		private const int GL_QUADS = 7;
		private const int GL_TEXTURE_1D = 3552;
		private const int GL_TEXTURE_MAG_FILTER = 10240;
		private const int GL_TEXTURE_MIN_FILTER = 10241;
		private const int GL_TEXTURE_WRAP_S = 10242;
		private const int GL_NEAREST = 9728;
		private const int GL_CLAMP = 10496;
		private const int GL_RGBA = 6408;
		private const int GL_UNSIGNED_BYTE = 5121;
		private const int GL_CULL_FACE = 2884;
		private const int GL_FRONT_AND_BACK = 1032;
		private const int GL_FILL = 6914;

		///	<summary>
		///	Number of texels of the ramp texture, a power of two as OpenGL 1.x requires
		///	</summary>
		private const int TextureSize = 256;

		///	<summary>
		///	Colours of a ramp made without any: blue to red
		///	</summary>
		private static readonly Color[] DefaultColors = new Color[] { Color.Blue, Color.Cyan, Color.Lime, Color.Yellow, Color.Red };

		private Color[] _colors;
		private float _minimum;
		private float _maximum;
		private uint _id;

		///	<summary>
		///	True when the texture named _id holds the current colours
		///	</summary>
		private bool _textureValid;

		///	<summary>
		///	Create a blue to red ramp over 0..1
		///	</summary>
		public ColorRamp()
			: this( DefaultColors, 0.0f, 1.0f )
		{
		}

		///	<summary>
		///	Create a ramp
		///	</summary>
		///	<param name="colors">The colours, from the band of the minimum value to the band of the maximum</param>
		///	<param name="minimum">The value at the start of the ramp</param>
		///	<param name="maximum">The value at the end of the ramp</param>
		public ColorRamp( Color[] colors, float minimum, float maximum )
		{
			_colors = (Color[])colors.Clone();
			_minimum = minimum;
			_maximum = maximum;
		}

		///	<summary>
		///	Map a value to its coordinate in the ramp texture. Values outside minimum..maximum take the
		///	colour of the nearest end.
		///	</summary>
		///	<param name="value">The value</param>
		///	<returns>The 1D texture coordinate, at the centre of a texel of the value's band</returns>
		public float GenerateTexture( float value )
		{
			float range = _maximum - _minimum;
			float fraction = range != 0.0f ? ( value - _minimum ) / range : 0.0f;
			if ( fraction < 0.0f )
			{
				fraction = 0.0f;
			}
			else if ( fraction > 1.0f )
			{
				fraction = 1.0f;
			}
			// Texel centres run from 0.5 / size to 1 - 0.5 / size, so the ends never sample outside.
			return ( 0.5f + fraction * ( TextureSize - 1 ) ) / TextureSize;
		}

		///	<summary>
		///	Create the texture, or load the current colours into it, if an OpenGL context is current
		///	</summary>
		private void EnsureTexture()
		{
			if ( _textureValid || WglNative.WglGetCurrentContext() == 0 )
			{
				return;
			}
			if ( _id == 0 )
			{
				OpenGlNativeMethods.glGenTextures( 1, ref _id );
			}

			// Texel i takes the colour of the band it falls in.
			byte[] texels = new byte[TextureSize * 4];
			for ( int i = 0; i < TextureSize; i++ )
			{
				Color color = _colors[i * _colors.Length / TextureSize];
				texels[i * 4] = color.R;
				texels[i * 4 + 1] = color.G;
				texels[i * 4 + 2] = color.B;
				texels[i * 4 + 3] = color.A;
			}

			OpenGlNativeMethods.glBindTexture( GL_TEXTURE_1D, _id );
			OpenGlNativeMethods.glTexParameteri( GL_TEXTURE_1D, GL_TEXTURE_MIN_FILTER, GL_NEAREST );
			OpenGlNativeMethods.glTexParameteri( GL_TEXTURE_1D, GL_TEXTURE_MAG_FILTER, GL_NEAREST );
			OpenGlNativeMethods.glTexParameteri( GL_TEXTURE_1D, GL_TEXTURE_WRAP_S, GL_CLAMP );
			OpenGlNativeMethods.glTexImage1D( GL_TEXTURE_1D, 0, GL_RGBA, TextureSize, 0, GL_RGBA, GL_UNSIGNED_BYTE, texels );
			OpenGlNativeMethods.glBindTexture( GL_TEXTURE_1D, 0 );
			_textureValid = true;
		}

		///	<summary>
		///	Draw the ramp as a bar of its colour bands, then a text line with its value range
		///	</summary>
		///	<param name="viewer">The viewer whose context is current</param>
		///	<param name="widget2D">The widget holding the row; its mark is moved below the row</param>
		///	<param name="indent">Left margin in indent units; negative means one unit</param>
		public void Render( ViewerControl viewer, Widget2D widget2D, int indent )
		{
			if ( indent < 0 )
			{
				indent = 1;
			}
			int unit = widget2D.GetIndent();
			float top = widget2D.GetMark();
			widget2D.IncreaseMark( unit );
			float bottom = widget2D.GetMark();

			if ( bottom >= 0 )
			{
				float left = unit * indent;
				float width = ( widget2D.GetSize().Width - unit - left ) / _colors.Length;
				float layer = (float)widget2D.Layer;
				OpenGlNativeMethods.glPolygonMode( GL_FRONT_AND_BACK, GL_FILL );
				OpenGlNativeMethods.glDisable( GL_CULL_FACE );
				OpenGlNativeMethods.glBegin( GL_QUADS );
				for ( int i = 0; i < _colors.Length; i++ )
				{
					OpenGlNativeMethods.glColor3ub( _colors[i].R, _colors[i].G, _colors[i].B );
					OpenGlNativeMethods.glVertex3f( left + i * width, bottom, layer );
					OpenGlNativeMethods.glVertex3f( left + ( i + 1 ) * width, bottom, layer );
					OpenGlNativeMethods.glVertex3f( left + ( i + 1 ) * width, top, layer );
					OpenGlNativeMethods.glVertex3f( left + i * width, top, layer );
				}
				OpenGlNativeMethods.glEnd();
			}

			Legend legend = widget2D as Legend;
			if ( legend != null )
			{
				legend.RenderText( viewer, _minimum.ToString( "G4" ) + " - " + _maximum.ToString( "G4" ), indent );
			}
		}

		///	<summary>
		///	Reset current instance to the default ramp; the texture name is kept
		///	</summary>
		public override void Clear()
		{
			base.Clear();
			_colors = (Color[])DefaultColors.Clone();
			_minimum = 0.0f;
			_maximum = 1.0f;
			_textureValid = false;
		}

		///	<summary>
		///	Copy the colours and the value range of the source ramp; current instance keeps its own texture
		///	</summary>
		///	<param name="source">A ColorRamp</param>
		public override void Copy( VTPObject source )
		{
			base.Copy( source );
			ColorRamp ramp = (ColorRamp)source;
			_colors = (Color[])ramp._colors.Clone();
			_minimum = ramp._minimum;
			_maximum = ramp._maximum;
			_textureValid = false;
		}

		///	<summary>
		///	Clone current instance
		///	</summary>
		public override VTPObject Clone()
		{
			ColorRamp ramp = new ColorRamp();
			ramp.Copy( this );
			return ramp;
		}

		///	<summary>
		///	Save current instance into a binary stream
		///	</summary>
		///	<param name="bw">Target binary stream</param>
		public override void Save( BinaryWriter bw )
		{
			base.Save( bw );
			bw.Write( _minimum );
			bw.Write( _maximum );
			bw.Write( _colors.Length );
			foreach ( Color color in _colors )
			{
				bw.Write( color.ToArgb() );
			}
		}

		///	<summary>
		///	Restore current instance from a binary stream
		///	</summary>
		///	<param name="br">Source binary stream</param>
		public override void Restore( BinaryReader br )
		{
			base.Restore( br );
			_minimum = br.ReadSingle();
			_maximum = br.ReadSingle();
			_colors = new Color[br.ReadInt32()];
			for ( int i = 0; i < _colors.Length; i++ )
			{
				_colors[i] = Color.FromArgb( br.ReadInt32() );
			}
			_textureValid = false;
		}

		///	<summary>
		///	OpenGL name of the 1D texture holding the ramp's colours. The texture is created, and loaded
		///	again after the colours change, when this is read with an OpenGL context current; 0 until then.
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
