using System;
using System.ComponentModel;
using System.IO;
using Core;

namespace TeldeVo.Utilities
{
	///	<summary>
	///	Drawing attribute of points: colour and point size
	///	</summary>
	[Serializable]
	public class PointAttribute : EntityAttribute
	{
		private int _size;

		///	<summary>
		///	Create a point attribute of one pixel
		///	</summary>
		public PointAttribute()
		{
			_size = 1;
		}

		///	<summary>
		///	Set the colour and the point size
		///	</summary>
		///	<param name="viewer">The viewer whose context is current</param>
		///	<param name="picked">Whether the points are drawn as picked</param>
		///	<returns>false when nothing is to be drawn</returns>
		public override bool BeginRendering( ViewerControl viewer, bool picked )
		{
			if ( !base.BeginRendering( viewer, picked ) )
			{
				return false;
			}
			OpenGlNativeMethods.glPointSize( _size );
			return true;
		}

		///	<summary>
		///	Put back the OpenGL state changed by BeginRendering
		///	</summary>
		///	<param name="viewer">The viewer whose context is current</param>
		public override void EndRendering( ViewerControl viewer )
		{
			OpenGlNativeMethods.glPointSize( 1.0f );
			base.EndRendering( viewer );
		}

		///	<summary>
		///	Reset current instance to white points of one pixel
		///	</summary>
		public override void Clear()
		{
			base.Clear();
			_size = 1;
		}

		///	<summary>
		///	Copy the contents of the source attribute to current instance
		///	</summary>
		///	<param name="source">A PointAttribute</param>
		public override void Copy( VTPObject source )
		{
			base.Copy( source );
			_size = ( (PointAttribute)source ).Size;
		}

		///	<summary>
		///	Clone current instance
		///	</summary>
		public override VTPObject Clone()
		{
			PointAttribute point = new PointAttribute();
			point.Copy( this );
			return point;
		}

		///	<summary>
		///	Save current instance into a binary stream
		///	</summary>
		///	<param name="bw">Target binary stream</param>
		public override void Save( BinaryWriter bw )
		{
			base.Save( bw );
			bw.Write( _size );
		}

		///	<summary>
		///	Restore current instance from a binary stream
		///	</summary>
		///	<param name="br">Source binary stream</param>
		public override void Restore( BinaryReader br )
		{
			base.Restore( br );
			_size = br.ReadInt32();
		}

		///	<summary>
		///	Point size in pixels (glPointSize)
		///	</summary>
		[Description( "The size of the points" )]
		public int Size
		{
			get{ return _size; }
			set{ _size = value; }
		}
	}
}
