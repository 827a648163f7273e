using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using Core;
using TeldeVo.Entities;
using TeldeVo.Widgets;

namespace TeldeVo.Utilities
{
	///	<summary>
	///	Drawing attribute of lines: colour, width and stipple. A picked line is drawn twice as wide.
	///	In a Legend it draws a sample of itself across the row.
	///	</summary>
	[Serializable]
	public class LineAttribute : EntityAttribute, IRenderInWidget2D
	{
		private const int GL_LINES = 1;
		private const int GL_LINE_STIPPLE = 2852;
		private const int GL_FRONT_AND_BACK = 1032;
		private const int GL_LINE = 6913;
		private const int GL_FILL = 6914;

		private int _width;
		private DashStyle _style;
		private int _factor;
		private ushort _pattern;
		private float _lastWidth;

		///	<summary>
		///	Create a solid line attribute one pixel wide
		///	</summary>
		public LineAttribute()
		{
			SetDefaults();
		}

		private void SetDefaults()
		{
			_width = 1;
			_lastWidth = 1;
			_style = DashStyle.Solid;
			_factor = 1;
			_pattern = 0xFFFF;
		}

		///	<summary>
		///	The stipple pattern of a dash style; bit 0 is the first pixel of the line
		///	</summary>
		private static ushort PatternOf( DashStyle style )
		{
			switch ( style )
			{
				case DashStyle.Dash:
					return 0x00FF;
				case DashStyle.Dot:
					return 0x3333;
				case DashStyle.DashDot:
					return 0x18FF;
				case DashStyle.DashDotDot:
					return 0x333F;
				default:
					return 0xFFFF;
			}
		}

		///	<summary>
		///	Set colour, line width and stipple; polygons are drawn as outlines until EndRendering
		///	</summary>
		///	<param name="viewer">The viewer whose context is current</param>
		///	<param name="picked">A picked line takes the picked colour and twice the width</param>
		///	<returns>false when nothing is to be drawn</returns>
		public override bool BeginRendering( ViewerControl viewer, bool picked )
		{
			if ( !base.BeginRendering( viewer, picked ) )
			{
				return false;
			}

			_lastWidth = picked ? _width * 2.0f : _width;
			OpenGlNativeMethods.glLineWidth( _lastWidth );

			if ( _style != DashStyle.Solid )
			{
				OpenGlNativeMethods.glEnable( GL_LINE_STIPPLE );
				OpenGlNativeMethods.glLineStipple( _factor, _pattern );
			}

			// Lets the attribute also serve for the edges of polygons.
			OpenGlNativeMethods.glPolygonMode( GL_FRONT_AND_BACK, GL_LINE );
			return true;
		}

		///	<summary>
		///	Put back the OpenGL state changed by BeginRendering
		///	</summary>
		///	<param name="viewer">The viewer whose context is current</param>
		public override void EndRendering( ViewerControl viewer )
		{
			OpenGlNativeMethods.glPolygonMode( GL_FRONT_AND_BACK, GL_FILL );
			OpenGlNativeMethods.glDisable( GL_LINE_STIPPLE );
			OpenGlNativeMethods.glLineWidth( 1.0f );
			base.EndRendering( viewer );
		}

		///	<summary>
		///	Draw a sample of the line across a row of the widget, one indent unit in from each side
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
			int height = Math.Max( unit, _width * 2 );

			// The line sits in the middle of a row as high as one indent unit, or twice the width.
			widget2D.IncreaseMark( height / 2 );
			float y = widget2D.GetMark();
			widget2D.IncreaseMark( height - height / 2 );
			if ( widget2D.GetMark() < 0 )
			{
				return;
			}

			if ( !BeginRendering( viewer, false ) )
			{
				return;
			}
			float layer = (float)widget2D.Layer;
			OpenGlNativeMethods.glBegin( GL_LINES );
			OpenGlNativeMethods.glVertex3f( unit * indent, y, layer );
			OpenGlNativeMethods.glVertex3f( widget2D.GetSize().Width - unit, y, layer );
			OpenGlNativeMethods.glEnd();
			EndRendering( viewer );
		}

		///	<summary>
		///	Reset current instance to a white, solid line one pixel wide
		///	</summary>
		public override void Clear()
		{
			base.Clear();
			SetDefaults();
		}

		///	<summary>
		///	Copy the contents of the source attribute to current instance
		///	</summary>
		///	<param name="source">A LineAttribute</param>
		public override void Copy( VTPObject source )
		{
			base.Copy( source );
			LineAttribute line = (LineAttribute)source;
			_width = line.Width;
			_lastWidth = line.LastWidth;
			_style = line.Style;
			_factor = line.Factor;
			_pattern = line.Pattern;
		}

		///	<summary>
		///	Clone current instance
		///	</summary>
		public override VTPObject Clone()
		{
			LineAttribute line = new LineAttribute();
			line.Copy( this );
			return line;
		}

		///	<summary>
		///	Save current instance into a binary stream
		///	</summary>
		///	<param name="bw">Target binary stream</param>
		public override void Save( BinaryWriter bw )
		{
			base.Save( bw );
			bw.Write( _width );
			bw.Write( (int)_style );
			bw.Write( _factor );
			bw.Write( _pattern );
		}

		///	<summary>
		///	Restore current instance from a binary stream
		///	</summary>
		///	<param name="br">Source binary stream</param>
		public override void Restore( BinaryReader br )
		{
			base.Restore( br );
			_width = br.ReadInt32();
			_lastWidth = _width;
			_style = (DashStyle)br.ReadInt32();
			_factor = br.ReadInt32();
			_pattern = br.ReadUInt16();
		}

		///	<summary>
		///	Line width in pixels (glLineWidth); doubled when picked
		///	</summary>
		[Description( "The width of the line" )]
		public int Width
		{
			get{ return _width; }
			set
			{
				_width = value;
				_lastWidth = value;
			}
		}

		///	<summary>
		///	Dash style; setting it sets the matching stipple Pattern (Custom keeps the pattern)
		///	</summary>
		[Description( "The dash style of the line" )]
		public DashStyle Style
		{
			get{ return _style; }
			set
			{
				_style = value;
				if ( _style != DashStyle.Custom )
				{
					_pattern = PatternOf( _style );
				}
			}
		}

		///	<summary>
		///	Stipple repeat factor (glLineStipple): each bit of the pattern covers this many pixels
		///	</summary>
		[Description( "The repeat factor of the stipple pattern" )]
		public int Factor
		{
			get{ return _factor; }
			set{ _factor = value; }
		}

		///	<summary>
		///	Stipple pattern (glLineStipple); setting it makes the style Custom
		///	</summary>
		[Description( "The stipple pattern of the line" )]
		public ushort Pattern
		{
			get{ return _pattern; }
			set
			{
				_pattern = value;
				_style = DashStyle.Custom;
			}
		}

		///	<summary>
		///	The width last applied by BeginRendering, or the Width set since
		///	</summary>
		[Browsable( false )]
		public float LastWidth
		{
			get{ return _lastWidth; }
		}
	}
}
