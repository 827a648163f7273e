using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using Core;
using TeldeVo.Geometry;
using TeldeVo.Utilities;
using TeldeVo.Widgets;

namespace TeldeVo.Entities
{
	/// <summary>
	/// A sphere given by its centre and radius, drawn as a GLU quadric with a polygon attribute.
	/// </summary>
	[Serializable]
	public class Sphere : Entity
	{
		private const uint GLU_SMOOTH = 100000;
		private const int Slices = 32;
		private const int Stacks = 16;

		/// <summary>One quadric serves every sphere; it lives as long as the process.</summary>
		private static IntPtr _quadric = IntPtr.Zero;

		private Vector _center;
		private float _radius;

		/// <summary>Constructor: the unit sphere at the origin.</summary>
		public Sphere()
		{
			_center = new Vector(0, 0, 0);
			_radius = 1;
			_att = new PolygonAttribute();
		}

		/// <summary>Constructor: the unit sphere at the origin in the given colour.</summary>
		/// <param name="color">The colour of the sphere</param>
		public Sphere(Color color)
			: this()
		{
			_att.Color = color;
		}

		/// <summary>Constructor</summary>
		/// <param name="center">The centre</param>
		/// <param name="radius">The radius</param>
		public Sphere(Vector center, float radius)
			: this()
		{
			_center = center;
			_radius = radius;
		}

		/// <summary>Sends the sphere, with normals and texture coordinates, in the current colour and state.</summary>
		internal override void RenderWire(ViewerControl viewer)
		{
			if (_quadric == IntPtr.Zero)
			{
				_quadric = GluNative.GluNewQuadric();
				if (_quadric == IntPtr.Zero)
					return;
				GluNative.GluQuadricNormals(_quadric, GLU_SMOOTH);
				GluNative.GluQuadricTexture(_quadric, 1);
			}
			OpenGlNativeMethods.glPushMatrix();
			OpenGlNativeMethods.glTranslatef(_center.X, _center.Y, _center.Z);
			GluNative.GluSphere(_quadric, _radius, Slices, Stacks);
			OpenGlNativeMethods.glPopMatrix();
		}

		/// <summary>The bounding box of the sphere.</summary>
		public override Cube GetExtent()
		{
			return new Cube(_center.X - _radius, _center.X + _radius, _center.Y - _radius, _center.Y + _radius,
				_center.Z - _radius, _center.Z + _radius);
		}

		/// <summary>Where the mouse ray first meets the sphere; NotValid on a miss.</summary>
		internal override Vector GetSurfaceIntersection(ViewerControl viewer, Point location, int index, Widget3D widget)
		{
			Vector near, far;
			viewer.GetMouseRay(ref location, widget, out near, out far);
			Vector direction = far - near;
			direction.Unit();
			Vector toNear = near - _center;
			float b = toNear | direction;
			float c = (toNear | toNear) - _radius * _radius;
			float discriminant = b * b - c;
			if (discriminant < 0)
				return Vector.NotValid;
			float root = (float)Math.Sqrt(discriminant);
			// The nearer hit in front of near; the farther one when near is inside the sphere.
			float t = -b - root;
			if (t < 0)
				t = -b + root;
			return near + direction * t;
		}

		/// <summary>Itself unless the whole sphere lies behind the plane.</summary>
		public override Entity OnPlaneFrontSide(Vector origin, Vector normal)
		{
			Vector unit = normal;
			unit.Unit();
			if (((_center - origin) | unit) < -_radius)
				return null;
			return this;
		}

		/// <summary>See Entity.Copy</summary>
		public override void Copy(VTPObject source)
		{
			base.Copy(source);
			Sphere sphere = (Sphere)source;
			_center = sphere._center;
			_radius = sphere._radius;
		}

		/// <summary>See Entity.Clone</summary>
		public override VTPObject Clone()
		{
			Sphere sphere = new Sphere();
			sphere.Copy(this);
			return sphere;
		}

		/// <summary>Writes centre and radius after the entity data.</summary>
		public override void Save(BinaryWriter bw)
		{
			base.Save(bw);
			_center.Save(bw);
			bw.Write(_radius);
		}

		/// <summary>Reads what Save wrote.</summary>
		public override void Restore(BinaryReader br)
		{
			base.Restore(br);
			_center.Restore(br);
			_radius = br.ReadSingle();
		}
	}
}
