using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using Core;

namespace TeldeVo.Utilities
{
	///	<summary>
	///	The drawing attribute of an entity: its colour (alpha = transparency). BeginRendering sets the
	///	OpenGL state the attribute stands for and EndRendering puts it back.
	///	</summary>
	[Serializable]
	public class EntityAttribute : VTPObject
	{
		private const int GL_BLEND = 3042;
		private const int GL_SRC_ALPHA = 770;
		private const int GL_ONE_MINUS_SRC_ALPHA = 771;

		///	<summary>
		///	Colour of the entity; its alpha is the entity's transparency
		///	</summary>
		protected Color _color;

		///	<summary>
		///	True while a BeginRendering with a see-through colour has blending switched on
		///	</summary>
		private bool _blending;

		///	<summary>
		///	Create a new instance, white and opaque
		///	</summary>
		public EntityAttribute()
		{
			_color = Color.White;
		}

		///	<summary>
		///	Set the OpenGL state for drawing: the colour (the viewer's picked colour when picked, with the
		///	attribute's alpha) and blending when the colour is see-through.
		///	</summary>
		///	<param name="viewer">The viewer whose context is current</param>
		///	<param name="picked">Whether the entity is drawn as picked</param>
		///	<returns>false when nothing is to be drawn (fully transparent); EndRendering must then not be called</returns>
		public virtual bool BeginRendering( ViewerControl viewer, bool picked )
		{
			if ( _color.A == 0 )
			{
				return false;
			}

			Color color = picked ? viewer.PickedColor : _color;
			OpenGlNativeMethods.glColor4ub( color.R, color.G, color.B, _color.A );

			// See-through colours blend over what is behind and leave the depth buffer untouched.
			_blending = _color.A < 255;
			if ( _blending )
			{
				OpenGlNativeMethods.glEnable( GL_BLEND );
				OpenGlNativeMethods.glBlendFunc( GL_SRC_ALPHA, GL_ONE_MINUS_SRC_ALPHA );
				OpenGlNativeMethods.glDepthMask( false );
			}
			return true;
		}

		///	<summary>
		///	Put back the OpenGL state changed by BeginRendering
		///	</summary>
		///	<param name="viewer">The viewer whose context is current</param>
		public virtual void EndRendering( ViewerControl viewer )
		{
			if ( _blending )
			{
				OpenGlNativeMethods.glDisable( GL_BLEND );
				OpenGlNativeMethods.glDepthMask( true );
				_blending = false;
			}
		}

		///	<summary>
		///	Reset current instance to a white, opaque colour
		///	</summary>
		public override void Clear()
		{
			base.Clear();
			_color = Color.White;
		}

		///	<summary>
		///	Copy the contents of the source attribute to current instance
		///	</summary>
		///	<param name="source">An EntityAttribute</param>
		public override void Copy( VTPObject source )
		{
			base.Copy( source );
			_color = ( (EntityAttribute)source ).Color;
		}

		///	<summary>
		///	Clone current instance
		///	</summary>
		public override VTPObject Clone()
		{
			EntityAttribute att = new EntityAttribute();
			att.Copy( this );
			return att;
		}

		///	<summary>
		///	Save current instance into a binary stream
		///	</summary>
		///	<param name="bw">Target binary stream</param>
		public override void Save( BinaryWriter bw )
		{
			base.Save( bw );
			bw.Write( _color.ToArgb() );
		}

		///	<summary>
		///	Restore current instance from a binary stream
		///	</summary>
		///	<param name="br">Source binary stream</param>
		public override void Restore( BinaryReader br )
		{
			base.Restore( br );
			_color = Color.FromArgb( br.ReadInt32() );
		}

		///	<summary>
		///	Colour of the entity; its alpha is the entity's transparency
		///	</summary>
		[Description( "The color of the entity" )]
		public virtual Color Color
		{
			get{ return _color; }
			set{ _color = value; }
		}
	}
}
