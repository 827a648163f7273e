using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using Core;
using TeldeVo.Geometry;

namespace TeldeVo.Utilities
{
	///	<summary>
	///	The rotation of a 3D widget: a unit quaternion (x, y, z, w) and the matching matrix. Rotations
	///	accumulate about axes of the widget's own (local) frame.
	///	</summary>
	///	<remarks>
	///	The widgets work out the rotation of a mouse drag themselves (from where the mouse hits a sphere
	///	round the widget) and hand it to Rotate. MouseRotationAlone therefore does not turn on its own,
	///	so a drag is never applied twice.
	///	</remarks>
	[Serializable]
	public class Arcball : Rotating
	{
		///	<summary>
		///	The rotation as a unit quaternion x, y, z, w
		///	</summary>
		private float[] _quaternion;

		///	<summary>
		///	Create the identity rotation
		///	</summary>
		public Arcball()
		{
			_quaternion = new float[] { 0, 0, 0, 1 };
		}

		///	<summary>
		///	Go back to the identity rotation
		///	</summary>
		public override void Reset()
		{
			base.Reset();
			_quaternion = new float[] { 0, 0, 0, 1 };
		}

		///	<summary>
		///	Turn further by an angle about an axis of the local frame (the rotation is applied before the
		///	one already held, as glRotatef after the current matrix would)
		///	</summary>
		///	<param name="degrees">Angle in degrees, counter-clockwise looking down the axis</param>
		///	<param name="axis">The axis; its length does not matter, a zero axis does nothing</param>
		public void Rotate( float degrees, Vector axis )
		{
			double length = Math.Sqrt( axis.X * axis.X + axis.Y * axis.Y + axis.Z * axis.Z );
			if ( length == 0.0 || degrees == 0.0f )
			{
				return;
			}
			double half = degrees * Math.PI / 360.0;
			double s = Math.Sin( half ) / length;
			float[] turn = new float[] { (float)( axis.X * s ), (float)( axis.Y * s ), (float)( axis.Z * s ), (float)Math.Cos( half ) };

			_quaternion = Multiply( _quaternion, turn );
			MatrixMath.SetQuaternion( ref _matrix, _quaternion );
		}

		///	<summary>
		///	Take a dragged mouse position; the rotation is not changed, the widget hands it to Rotate
		///	</summary>
		///	<param name="x">Window x of the mouse</param>
		///	<param name="y">Window y of the mouse</param>
		public void MouseRotationAlone( int x, int y )
		{
		}

		///	<summary>
		///	Hamilton product a * b (b applied first), normalised against rounding drift
		///	</summary>
		private static float[] Multiply( float[] a, float[] b )
		{
			double x = a[3] * b[0] + a[0] * b[3] + a[1] * b[2] - a[2] * b[1];
			double y = a[3] * b[1] - a[0] * b[2] + a[1] * b[3] + a[2] * b[0];
			double z = a[3] * b[2] + a[0] * b[1] - a[1] * b[0] + a[2] * b[3];
			double w = a[3] * b[3] - a[0] * b[0] - a[1] * b[1] - a[2] * b[2];
			double norm = Math.Sqrt( x * x + y * y + z * z + w * w );
			return new float[] { (float)( x / norm ), (float)( y / norm ), (float)( z / norm ), (float)( w / norm ) };
		}

		///	<summary>
		///	Reset current instance to the identity rotation
		///	</summary>
		public override void Clear()
		{
			base.Clear();
			_quaternion = new float[] { 0, 0, 0, 1 };
		}

		///	<summary>
		///	Copy the rotation of the source to current instance
		///	</summary>
		///	<param name="source">An Arcball</param>
		public override void Copy( VTPObject source )
		{
			base.Copy( source );
			_quaternion = (float[])( (Arcball)source ).CurrentRotation.Clone();
		}

		///	<summary>
		///	Clone current instance
		///	</summary>
		public override VTPObject Clone()
		{
			Arcball arcball = new Arcball();
			arcball.Copy( this );
			return arcball;
		}

		///	<summary>
		///	Save current instance into a binary stream
		///	</summary>
		///	<param name="bw">Target binary stream</param>
		public override void Save( BinaryWriter bw )
		{
			base.Save( bw );
			for ( int i = 0; i < 4; i++ )
			{
				bw.Write( _quaternion[i] );
			}
		}

		///	<summary>
		///	Restore current instance from a binary stream
		///	</summary>
		///	<param name="br">Source binary stream</param>
		public override void Restore( BinaryReader br )
		{
			base.Restore( br );
			_quaternion = new float[4];
			for ( int i = 0; i < 4; i++ )
			{
				_quaternion[i] = br.ReadSingle();
			}
		}

		///	<summary>
		///	The rotation as a unit quaternion x, y, z, w. Setting it leaves MatrixOfRotation as it is.
		///	</summary>
		[Browsable( false )]
		public float[] CurrentRotation
		{
			get{ return _quaternion; }
			set{ _quaternion = value; }
		}
	}
}
