using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using Core;
using TeldeVo.Geometry;

namespace TeldeVo.Utilities
{
	///	<summary>
	///	Drawing attribute of polygons: fill, edges (drawn with EdgeAttribute), back-face culling and
	///	the polygon offset of filled faces.
	///	</summary>
	///	<remarks>
	///	BeginRendering prepares the fill pass when Filled is set, otherwise the edge pass when EdgeOn is
	///	set. An entity showing both draws its edges in a second pass between
	///	EdgeAttribute.BeginRendering and EdgeAttribute.EndRendering.
	///	</remarks>
	[Serializable]
	public class PolygonAttribute : EntityAttribute
	{
		private const int GL_CULL_FACE = 2884;
		private const int GL_FRONT_AND_BACK = 1032;
		private const int GL_FILL = 6914;
		private const int GL_POLYGON_OFFSET_FILL = 32823;

		private bool _filled;
		private bool _edgeOn;
		private bool _backFaceCulling;
		private Vector2F _offset;
		private LineAttribute _edge;

		///	<summary>
		///	True while BeginRendering has set up the edge pass instead of the fill pass
		///	</summary>
		private bool _edgePass;

		///	<summary>
		///	Create a filled polygon attribute without edges or culling
		///	</summary>
		public PolygonAttribute()
		{
			_edge = new LineAttribute();
			SetDefaults();
		}

		private void SetDefaults()
		{
			_filled = true;
			_edgeOn = false;
			_backFaceCulling = false;
			_offset = new Vector2F( 1.0f, 1.0f );
			_edge.Color = Color.Black;
		}

		///	<summary>
		///	Set the OpenGL state of the fill pass (or of the edge pass when not filled)
		///	</summary>
		///	<param name="viewer">The viewer whose context is current</param>
		///	<param name="picked">Whether the entity is drawn as picked</param>
		///	<returns>false when nothing is to be drawn: neither filled nor edged, or fully transparent</returns>
		public override bool BeginRendering( ViewerControl viewer, bool picked )
		{
			if ( _filled )
			{
				if ( !base.BeginRendering( viewer, picked ) )
				{
					return false;
				}
				_edgePass = false;
				OpenGlNativeMethods.glPolygonMode( GL_FRONT_AND_BACK, GL_FILL );
				// The offset pushes faces back so that edges drawn later win the depth test.
				OpenGlNativeMethods.glEnable( GL_POLYGON_OFFSET_FILL );
				OpenGlNativeMethods.glPolygonOffset( _offset.X, _offset.Y );
			}
			else if ( _edgeOn )
			{
				if ( !_edge.BeginRendering( viewer, picked ) )
				{
					return false;
				}
				_edgePass = true;
			}
			else
			{
				return false;
			}

			if ( _backFaceCulling )
			{
				OpenGlNativeMethods.glEnable( GL_CULL_FACE );
			}
			else
			{
				OpenGlNativeMethods.glDisable( GL_CULL_FACE );
			}
			return true;
		}

		///	<summary>
		///	Put back the OpenGL state changed by BeginRendering
		///	</summary>
		///	<param name="viewer">The viewer whose context is current</param>
		public override void EndRendering( ViewerControl viewer )
		{
			OpenGlNativeMethods.glDisable( GL_CULL_FACE );
			if ( _edgePass )
			{
				_edge.EndRendering( viewer );
			}
			else
			{
				OpenGlNativeMethods.glDisable( GL_POLYGON_OFFSET_FILL );
				base.EndRendering( viewer );
			}
		}

		///	<summary>
		///	Reset current instance to its defaults
		///	</summary>
		public override void Clear()
		{
			base.Clear();
			_edge.Clear();
			SetDefaults();
		}

		///	<summary>
		///	Copy the contents of the source attribute to current instance; the edge attribute is copied,
		///	not shared
		///	</summary>
		///	<param name="source">A PolygonAttribute</param>
		public override void Copy( VTPObject source )
		{
			base.Copy( source );
			PolygonAttribute polygon = (PolygonAttribute)source;
			_filled = polygon.Filled;
			_edgeOn = polygon.EdgeOn;
			_backFaceCulling = polygon.BackFaceCulling;
			_offset = polygon.Offset;
			_edge.Copy( polygon.EdgeAttribute );
		}

		///	<summary>
		///	Clone current instance
		///	</summary>
		public override VTPObject Clone()
		{
			PolygonAttribute polygon = new PolygonAttribute();
			polygon.Copy( this );
			return polygon;
		}

		///	<summary>
		///	Save current instance into a binary stream
		///	</summary>
		///	<param name="bw">Target binary stream</param>
		public override void Save( BinaryWriter bw )
		{
			base.Save( bw );
			bw.Write( _filled );
			bw.Write( _edgeOn );
			bw.Write( _backFaceCulling );
			bw.Write( _offset.X );
			bw.Write( _offset.Y );
			_edge.Save( bw );
		}

		///	<summary>
		///	Restore current instance from a binary stream
		///	</summary>
		///	<param name="br">Source binary stream</param>
		public override void Restore( BinaryReader br )
		{
			base.Restore( br );
			_filled = br.ReadBoolean();
			_edgeOn = br.ReadBoolean();
			_backFaceCulling = br.ReadBoolean();
			_offset.X = br.ReadSingle();
			_offset.Y = br.ReadSingle();
			_edge.Restore( br );
		}

		///	<summary>
		///	Whether the faces are filled
		///	</summary>
		[Description( "Whether the polygons are filled" )]
		public bool Filled
		{
			get{ return _filled; }
			set{ _filled = value; }
		}

		///	<summary>
		///	Whether the edges are drawn
		///	</summary>
		[Description( "Whether the edges of the polygons are drawn" )]
		public bool EdgeOn
		{
			get{ return _edgeOn; }
			set{ _edgeOn = value; }
		}

		///	<summary>
		///	Whether faces turned away from the viewer are culled
		///	</summary>
		[Description( "Whether back faces are culled" )]
		public bool BackFaceCulling
		{
			get{ return _backFaceCulling; }
			set{ _backFaceCulling = value; }
		}

		///	<summary>
		///	Attribute of the edges: colour, width and stipple
		///	</summary>
		[Description( "Attribute of the edges" )]
		public LineAttribute EdgeAttribute
		{
			get{ return _edge; }
		}

		///	<summary>
		///	Polygon offset of filled faces: X = factor, Y = units (glPolygonOffset)
		///	</summary>
		[Description( "The polygon offset (factor, units) of filled faces" )]
		public Vector2F Offset
		{
			get{ return _offset; }
			set{ _offset = value; }
		}
	}
}
