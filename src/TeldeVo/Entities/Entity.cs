using System;
using System.Collections.Generic;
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
	/// The base class of everything the viewer shows. An entity holds its vertices and the attribute
	/// it is drawn with, draws itself into the current OpenGL context, takes part in colour picking,
	/// cuts itself by a plane and writes itself to DXF.
	/// </summary>
	/// <remarks>
	/// Draw (and RenderWire, which it calls) only sends the geometry in the colour and state already
	/// set by the caller; widgets, the texture and contour passes and the pick passes rely on that.
	/// RenderPoints is the full drawing with the entity's own attribute.
	/// </remarks>
	[Serializable]
	public class Entity : VTPObject
	{
		private const int GL_TEXTURE_1D = 0x0DE0;
		private const int GL_TEXTURE_2D = 0x0DE1;

		/// <summary>Initial size of the arrays that grow while vertices or faces are added.</summary>
		protected const int _defaultCapacity = 16;

		/// <summary>The vertices of current instance. Subclasses may keep spare capacity beyond their count.</summary>
		protected Vector[] _vertices;

		/// <summary>The attribute current instance is drawn with; its colour is the entity's colour.</summary>
		protected EntityAttribute _att;

		private bool _picked;

		private Entity _parent;

		/// <summary>Entities owned by current instance and drawn, initialized and picked with it.</summary>
		private List<Entity> _children = new List<Entity>();

		private bool _extentUpdateRequired;

		/// <summary>Constructor</summary>
		public Entity()
		{
			_att = new EntityAttribute();
		}

		#region Children and state

		/// <summary>
		/// Registers an entity owned by current instance. It is initialized, drawn and picked
		/// together with current instance.
		/// </summary>
		/// <param name="child">The owned entity</param>
		protected void AddChild(Entity child)
		{
			child.Parent = this;
			_children.Add(child);
		}

		/// <summary>Returns the number of parts of current instance.</summary>
		protected internal virtual int GetChildCount()
		{
			return _children.Count;
		}

		/// <summary>Returns whether the extent of current instance has to be computed again.</summary>
		protected internal virtual bool IsExtentUpdateRequired()
		{
			return _extentUpdateRequired;
		}

		/// <summary>Sets whether the extent of current instance has to be computed again.</summary>
		/// <param name="required">True when the extent is stale</param>
		protected internal virtual void SetExtentUpdateRequired(bool required)
		{
			_extentUpdateRequired = required;
		}

		/// <summary>Returns whether current instance is shown with a texture (an image or a contour).</summary>
		protected internal virtual bool IsTextureShown()
		{
			return false;
		}

		/// <summary>
		/// Prepares current instance for drawing in the viewer's context; called once before the
		/// first drawing. The owned entities are initialized too.
		/// </summary>
		/// <param name="viewer">The viewer whose context is current</param>
		public virtual void Initialize(ViewerControl viewer)
		{
			foreach (Entity child in _children)
			{
				child.Initialize(viewer);
			}
		}

		/// <summary>Builds the polygons that draw current instance and lowers the regeneration flag.</summary>
		/// <param name="viewer">The viewer whose context is current</param>
		internal virtual void BuildPolygons(ViewerControl viewer)
		{
			MarkRegenerated(viewer);
		}

		#endregion

		#region Geometry

		/// <summary>Returns the bounding box of the vertices.</summary>
		public virtual Cube GetExtent()
		{
			Cube box = new Cube();
			box.Nothing();
			Vector[] vertices = Vertices;
			if (vertices != null)
			{
				foreach (Vector v in vertices)
				{
					box.ResizeToInclude(v);
				}
			}
			return box;
		}

		/// <summary>Returns the centre of the extent.</summary>
		public virtual Vector GetCenter()
		{
			return GetExtent().Centroid();
		}

		/// <summary>Returns whether no vertex lies behind the plane.</summary>
		/// <param name="origin">A point of the plane</param>
		/// <param name="normal">The normal of the plane, pointing to the front side</param>
		protected bool IsAllFrontSide(Vector origin, Vector normal)
		{
			Vector[] vertices = Vertices;
			if (vertices == null)
			{
				return true;
			}
			foreach (Vector v in vertices)
			{
				if (((v - origin) | normal) < 0)
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>Returns the part of current instance on the front side of a plane: itself when it is all in front, null when nothing is.</summary>
		/// <param name="origin">A point of the plane</param>
		/// <param name="normal">The normal of the plane, pointing to the front side</param>
		public virtual Entity OnPlaneFrontSide(Vector origin, Vector normal)
		{
			if (IsAllFrontSide(origin, normal))
			{
				return this;
			}
			return null;
		}

		/// <summary>Returns the section of current instance with a plane, or null when there is none.</summary>
		/// <param name="origin">A point of the plane</param>
		/// <param name="normal">The normal of the plane</param>
		public virtual Entity OnPlane(Vector origin, Vector normal)
		{
			return null;
		}

		/// <summary>Writes current instance as DXF entities; entities with no DXF kind write nothing.</summary>
		/// <param name="tw">The writer of the ENTITIES section</param>
		public virtual void SaveDXF(TextWriter tw)
		{
		}

		/// <summary>Newell's normal of the polygon v[start .. start+count-1], unit length unless degenerate.</summary>
		protected static Vector PolygonNormal(Vector[] v, int start, int count)
		{
			Vector n = new Vector(0, 0, 0);
			for (int i = 0; i < count; i++)
			{
				Vector a = v[start + i];
				Vector b = v[start + (i + 1) % count];
				n.X += (a.Y - b.Y) * (a.Z + b.Z);
				n.Y += (a.Z - b.Z) * (a.X + b.X);
				n.Z += (a.X - b.X) * (a.Y + b.Y);
			}
			n.Unit();
			return n;
		}

		/// <summary>Where the line through near and far meets a plane; NotValid when it runs parallel to it.</summary>
		protected static Vector IntersectRayPlane(Vector near, Vector far, Vector point, Vector normal)
		{
			Vector direction = far - near;
			float denominator = normal | direction;
			if (denominator == 0)
			{
				return Vector.NotValid;
			}
			float t = (normal | (point - near)) / denominator;
			return near + direction * t;
		}

		/// <summary>The point of segment ab closest to the line through near and far.</summary>
		protected static Vector ClosestPointOnSegment(Vector a, Vector b, Vector near, Vector far)
		{
			Vector d1 = far - near;
			Vector d2 = b - a;
			Vector r = near - a;
			float e = d2 | d2;
			if (e == 0)
			{
				return a;
			}
			float dd = d1 | d1;
			float bb = d1 | d2;
			float c = d1 | r;
			float f = d2 | r;
			float denominator = dd * e - bb * bb;
			// Parallel lines: any point does; the foot of near is taken.
			float s = (denominator == 0) ? 0 : (bb * f - c * e) / denominator;
			float t = (bb * s + f) / e;
			t = Math.Max(0, Math.Min(1, t));
			return a + d2 * t;
		}

		/// <summary>The vertex closest to the line through near and far; NotValid without vertices.</summary>
		protected Vector NearestVertexToRay(Vector near, Vector far)
		{
			Vector[] vertices = Vertices;
			if (vertices == null || vertices.Length == 0)
			{
				return Vector.NotValid;
			}
			Vector direction = far - near;
			direction.Unit();
			Vector best = vertices[0];
			float bestDistance = float.MaxValue;
			foreach (Vector v in vertices)
			{
				float distance = ((v - near) & direction).Mag();
				if (distance < bestDistance)
				{
					bestDistance = distance;
					best = v;
				}
			}
			return best;
		}

		#endregion

		#region Drawing

		/// <summary>
		/// Sends the geometry of current instance and of its owned entities in the colour and state
		/// the caller has set.
		/// </summary>
		/// <param name="viewer">The viewer whose context is current</param>
		internal override void Draw(ViewerControl viewer)
		{
			RenderWire(viewer);
			foreach (Entity child in _children)
			{
				child.Draw(viewer);
			}
		}

		/// <summary>Sends the geometry of current instance alone, without setting colour or state.</summary>
		/// <param name="viewer">The viewer whose context is current</param>
		internal virtual void RenderWire(ViewerControl viewer)
		{
		}

		/// <summary>
		/// Draws current instance with its own attribute (and, for polygon attributes, the edges),
		/// then its owned entities. An entity showing a texture or a contour is drawn through
		/// ITextureable.RenderTexture / IContourable.RenderContour with its texture bound instead.
		/// This is what the viewer calls for every entity it holds.
		/// </summary>
		/// <param name="viewer">The viewer whose context is current</param>
		internal virtual void RenderPoints(ViewerControl viewer)
		{
			if (IsTextureShown())
			{
				RenderTextured(viewer);
				return;
			}

			if (_att.BeginRendering(viewer, Picked))
			{
				RenderWire(viewer);
				_att.EndRendering(viewer);
			}

			// A filled polygon attribute sets up the fill pass only; the edges take a second pass.
			PolygonAttribute polygonAttribute = _att as PolygonAttribute;
			if (polygonAttribute != null && polygonAttribute.Filled && polygonAttribute.EdgeOn
				&& polygonAttribute.EdgeAttribute.BeginRendering(viewer, Picked))
			{
				RenderWire(viewer);
				polygonAttribute.EdgeAttribute.EndRendering(viewer);
			}

			foreach (Entity child in _children)
			{
				child.RenderPoints(viewer);
			}
		}

		/// <summary>
		/// Draws current instance through its texture or contour pass, with the 2D texture or the
		/// colour ramp's 1D texture bound.
		/// </summary>
		/// <param name="viewer">The viewer whose context is current</param>
		protected void RenderTextured(ViewerControl viewer)
		{
			ITextureable textured = this as ITextureable;
			if (textured != null && textured.GetTextureID() != 0)
			{
				OpenGlNativeMethods.glEnable(GL_TEXTURE_2D);
				OpenGlNativeMethods.glBindTexture(GL_TEXTURE_2D, textured.GetTextureID());
				textured.RenderTexture(viewer, textured.GetTextureID());
				OpenGlNativeMethods.glBindTexture(GL_TEXTURE_2D, 0);
				OpenGlNativeMethods.glDisable(GL_TEXTURE_2D);
			}

			IContourable contoured = this as IContourable;
			if (contoured != null && contoured.GetColorRampID() != 0)
			{
				OpenGlNativeMethods.glEnable(GL_TEXTURE_1D);
				OpenGlNativeMethods.glBindTexture(GL_TEXTURE_1D, contoured.GetColorRampID());
				contoured.RenderContour(viewer, contoured.GetColorRampID());
				OpenGlNativeMethods.glBindTexture(GL_TEXTURE_1D, 0);
				OpenGlNativeMethods.glDisable(GL_TEXTURE_1D);
			}
		}

		/// <summary>Draws the points of current instance with the arrays the caller has set.</summary>
		/// <param name="viewer">The viewer whose context is current</param>
		internal virtual void DrawPoints(ViewerControl viewer)
		{
			RenderWire(viewer);
		}

		/// <summary>Sends the geometry only, as Draw does.</summary>
		/// <param name="viewer">The viewer whose context is current</param>
		internal virtual void RenderVertexOnly(ViewerControl viewer)
		{
			Draw(viewer);
		}

		#endregion

		#region Picking

		/// <summary>Draws current instance for colour picking; see RenderPickColor.</summary>
		/// <param name="viewer">The viewer whose context is current</param>
		/// <param name="pickableObjects">The entities drawn so far; the pick colour is the index in it</param>
		internal virtual void RenderForSelection(ViewerControl viewer, List<Entity> pickableObjects)
		{
			RenderPickPass(viewer, pickableObjects);
		}

		/// <summary>Draws current instance under its GL selection name, the index it gets in pickableObjects.</summary>
		/// <param name="viewer">The viewer whose context is current</param>
		/// <param name="pickableObjects">The entities named so far</param>
		internal virtual void AddToPickList(ViewerControl viewer, List<Entity> pickableObjects)
		{
			OpenGlNativeMethods.glLoadName((uint)pickableObjects.Count);
			pickableObjects.Add(this);
			Draw(viewer);
		}

		/// <summary>Draws current instance for colour picking.</summary>
		/// <param name="viewer">The viewer whose context is current</param>
		/// <param name="pickableObjects">The entities drawn so far</param>
		internal virtual void RenderPickPass(ViewerControl viewer, List<Entity> pickableObjects)
		{
			RenderPickColor(viewer, pickableObjects);
		}

		/// <summary>
		/// Draws current instance in the colour that encodes its index in pickableObjects, then adds
		/// it there.
		/// </summary>
		/// <param name="viewer">The viewer whose context is current</param>
		/// <param name="pickableObjects">The entities drawn so far</param>
		internal virtual void RenderPickColor(ViewerControl viewer, List<Entity> pickableObjects)
		{
			// Taken before the Add, so the colour encodes this entity's own index.
			RGBA pickColor = new RGBA(pickableObjects.Count);
			pickableObjects.Add(this);
			OpenGlNativeMethods.glColor4ub(pickColor.R, pickColor.G, pickColor.B, pickColor.A);
			Draw(viewer);
		}

		/// <summary>Draws the parts of current instance in index colours from pickableObjNum on.</summary>
		/// <param name="viewer">The viewer whose context is current</param>
		/// <param name="pickableObjNum">The index of the first part</param>
		/// <returns>The next free index</returns>
		internal virtual int RenderObjectPickColors(ViewerControl viewer, int pickableObjNum)
		{
			Color color = RGBA.GetColorFromIndex(pickableObjNum);
			OpenGlNativeMethods.glColor3ub(color.R, color.G, color.B);
			Draw(viewer);
			return pickableObjNum + 1;
		}

		/// <summary>Returns the vertex closest to the mouse ray.</summary>
		internal virtual Vector PickVertex(ViewerControl vc, Point location, Widget3D widget)
		{
			Vector near, far;
			vc.GetMouseRay(ref location, widget, out near, out far);
			return NearestVertexToRay(near, far);
		}

		/// <summary>Returns the vertex of the given index, NotValid when out of range.</summary>
		internal virtual Vector PickVertexByIndex(ViewerControl vc, Point location, int nameIndex, Widget3D widget)
		{
			Vector[] vertices = Vertices;
			if (vertices != null && nameIndex >= 0 && nameIndex < vertices.Length)
			{
				return vertices[nameIndex];
			}
			return Vector.NotValid;
		}

		/// <summary>Returns the point on an edge under the cursor; entities without edges return NotValid.</summary>
		internal virtual Vector SnapToEdge(ViewerControl viewer, Point ptCursor, int tol, Widget3D outputPick)
		{
			return Vector.NotValid;
		}

		/// <summary>
		/// Returns the point of current instance under the cursor; overrides add lines about the
		/// picked part to info.
		/// </summary>
		/// <param name="viewer">The viewer</param>
		/// <param name="location">The cursor</param>
		/// <param name="nameIndex">The picked part of current instance</param>
		/// <param name="widget">The widget whose frame the point is in, or null</param>
		/// <param name="info">Lines describing the pick</param>
		internal virtual Vector GetPickInfo(ViewerControl viewer, Point location, int nameIndex, Widget3D widget, List<string> info)
		{
			return GetSurfaceIntersection(viewer, location, nameIndex, widget);
		}

		/// <summary>
		/// Returns where the mouse ray meets part index of current instance, in the frame of widget
		/// (world when null); NotValid on a miss. Here: the vertex closest to the ray.
		/// </summary>
		internal virtual Vector GetSurfaceIntersection(ViewerControl viewer, Point location, int index, Widget3D widget)
		{
			Vector near, far;
			viewer.GetMouseRay(ref location, widget, out near, out far);
			return NearestVertexToRay(near, far);
		}

		#endregion

		#region VTPObject

		/// <summary>See VTPObject.Clear</summary>
		public override void Clear()
		{
			base.Clear();
			_extentUpdateRequired = false;
		}

		/// <summary>Copies the vertices and the attribute of source.</summary>
		/// <param name="source">An entity</param>
		public override void Copy(VTPObject source)
		{
			base.Copy(source);
			Entity entity = (Entity)source;
			Vector[] vertices = entity.Vertices;
			if (vertices == null)
			{
				_vertices = null;
			}
			else
			{
				// Through the virtual setter, so subclasses keep their vertex count.
				Vertices = (Vector[])vertices.Clone();
			}
			_att = (EntityAttribute)entity._att.Clone();
		}

		/// <summary>See VTPObject.Clone</summary>
		public override VTPObject Clone()
		{
			Entity entity = new Entity();
			entity.Copy(this);
			return entity;
		}

		/// <summary>Writes the vertices (count first) and the attribute after the base data.</summary>
		public override void Save(BinaryWriter bw)
		{
			base.Save(bw);
			Vector[] vertices = Vertices;
			int count = vertices == null ? 0 : vertices.Length;
			bw.Write(count);
			for (int i = 0; i < count; i++)
			{
				vertices[i].Save(bw);
			}
			_att.Save(bw);
		}

		/// <summary>Reads what Save wrote, in the same order.</summary>
		public override void Restore(BinaryReader br)
		{
			base.Restore(br);
			Vector[] vertices = new Vector[br.ReadInt32()];
			for (int i = 0; i < vertices.Length; i++)
			{
				Vector v = new Vector();
				v.Restore(br);
				vertices[i] = v;
			}
			Vertices = vertices;
			_att.Restore(br);
		}

		#endregion

		#region Properties

		/// <summary>Whether current instance is picked; a picked entity is drawn in the viewer's picked colour.</summary>
		[Browsable(false)]
		public bool Picked
		{
			get { return _picked; }
			set
			{
				_picked = value;
				foreach (Entity child in _children)
				{
					child.Picked = value;
				}
			}
		}

		/// <summary>The entity owning current instance, or null.</summary>
		[Browsable(false)]
		public Entity Parent
		{
			get { return _parent; }
			set { _parent = value; }
		}

		/// <summary>The attribute current instance is drawn with.</summary>
		[Description("The attribute current instance is drawn with")]
		public EntityAttribute Attribute
		{
			get { return _att; }
		}

		/// <summary>The colour of current instance.</summary>
		[Description("The color of current instance")]
		public virtual Color Color
		{
			get { return _att.Color; }
			set
			{
				_att.Color = value;
				_updateRequired = true;
				RegenerateRequired = true;
			}
		}

		/// <summary>The opacity of current instance, the alpha of its colour (0 transparent .. 255 opaque).</summary>
		[Description("The transperancy of current instance. The value is in the range of 0~255")]
		public virtual int Transparency
		{
			get { return _att.Color.A; }
			set
			{
				Color color = _att.Color;
				_att.Color = Color.FromArgb(value, color.R, color.G, color.B);
				_updateRequired = true;
				RegenerateRequired = true;
			}
		}

		/// <summary>The vertices of current instance; the array is the live one, so writing an element moves the vertex.</summary>
		[Browsable(false)]
		public virtual Vector[] Vertices
		{
			get { return _vertices; }
			set
			{
				_vertices = value;
				_updateRequired = true;
				SetExtentUpdateRequired(true);
			}
		}

		#endregion
	}
}
