using System;
using System.ComponentModel;
using System.IO;

namespace TeldeVo.Utilities
{
	///	<summary>
	///	A rotation held as a 4x4 matrix in OpenGL (column-major) order, ready for glMultMatrixf
	///	</summary>
	[Serializable]
	public class Rotating : VTPObject
	{
		///	<summary>
		///	The rotation matrix, 16 floats in OpenGL order
		///	</summary>
		protected float[] _matrix;

		///	<summary>
		///	Create the identity rotation
		///	</summary>
		public Rotating()
		{
			_matrix = Identity();
		}

		///	<summary>
		///	A new identity matrix
		///	</summary>
		protected static float[] Identity()
		{
			return new float[] { 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1 };
		}

		///	<summary>
		///	Go back to the identity rotation
		///	</summary>
		public virtual void Reset()
		{
			_matrix = Identity();
		}

		///	<summary>
		///	Reset current instance to the identity rotation
		///	</summary>
		public override void Clear()
		{
			base.Clear();
			_matrix = Identity();
		}

		///	<summary>
		///	Copy the rotation of the source to current instance
		///	</summary>
		///	<param name="source">A Rotating</param>
		public override void Copy( VTPObject source )
		{
			base.Copy( source );
			_matrix = (float[])( (Rotating)source ).MatrixOfRotation.Clone();
		}

		///	<summary>
		///	Clone current instance
		///	</summary>
		public override VTPObject Clone()
		{
			Rotating rotating = new Rotating();
			rotating.Copy( this );
			return rotating;
		}

		///	<summary>
		///	Save current instance into a binary stream
		///	</summary>
		///	<param name="bw">Target binary stream</param>
		public override void Save( BinaryWriter bw )
		{
			base.Save( bw );
			for ( int i = 0; i < 16; i++ )
			{
				bw.Write( _matrix[i] );
			}
		}

		///	<summary>
		///	Restore current instance from a binary stream
		///	</summary>
		///	<param name="br">Source binary stream</param>
		public override void Restore( BinaryReader br )
		{
			base.Restore( br );
			_matrix = new float[16];
			for ( int i = 0; i < 16; i++ )
			{
				_matrix[i] = br.ReadSingle();
			}
		}

		///	<summary>
		///	The rotation matrix, 16 floats in OpenGL (column-major) order
		///	</summary>
		[Browsable( false )]
		public float[] MatrixOfRotation
		{
			get{ return _matrix; }
			set{ _matrix = value; }
		}
	}
}
