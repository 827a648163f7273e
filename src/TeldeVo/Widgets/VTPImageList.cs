/*
 * Shows a vertical column of square textured thumbnails inside a movable, resizable 2D widget,
 * with a gray scroll bar drawn while the widget is picked. Textures and their quads live in two
 * lists that each Add method and Restore grow together, so index i of one draws with index i of
 * the other. RemoveAt removes entries from each list by texture ID. While the widget is picked,
 * OnMouseMove applies the action chosen on an earlier move if the left button is held: a move, a
 * side or corner resize, or a scroll. Otherwise it hit-tests the pointer to choose the next action
 * and cursor. Save writes only the scroll position and the textures.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TeldeVo.Entities;
using System.Drawing;
using System.Drawing.Imaging;
using System.ComponentModel;
using System.IO;
using System.Runtime.CompilerServices;
using TeldeVo.Geometry;
using TeldeVo.Utilities;
using Core;

namespace TeldeVo.Widgets
{
	public class VTPImageList : Widget2D
	{
		/// <summary>
		/// Draw reads _Textures[i] for the i-th quad, so both lists must keep the same length and
		/// order.
		/// </summary>
		private List<Texture> _Textures;
		private List<PolygonWithTexture> _PolygonWithTextures;
		/// <summary>
		/// Holds the first thumbnail's size and position, recomputed on every Draw.
		/// </summary>
		private RectangleF _ItemExtent;
		/// <summary>
		/// Holds the scroll bar rectangle from the last Draw made while picked. OnMouseMove uses
		/// its size for hit-testing and for limiting scrolling.
		/// </summary>
		private RectangleF _LinkExtent;
		/// <summary>
		/// Holds the bar's offset from the widget top in widget units. It resets to zero whenever a
		/// drag changes the height.
		/// </summary>
		private float _scrollingPosition;

		public VTPImageList()
		{
			this._Textures = new List<Texture>();
			this._PolygonWithTextures = new List<PolygonWithTexture>();
			this._ItemExtent = new RectangleF();
			this._LinkExtent = new RectangleF();
			this._scrollingPosition = 0f;
		}

		/// <summary>
		/// The whole layout is recomputed from the current extent on each draw, so a resize needs
		/// no other update.
		/// </summary>
		internal override void Draw(ViewerControl viewer)
		{
            base.Draw(viewer);
            if (!this.Visible)
            {
                return;
            }
            // Culling is turned off so quads draw whatever their winding, and texturing is on only
            // for the thumbnail loop.
            OpenGlNativeMethods.glDisable(OpenGlNativeMethods.GL_CULL_FACE);
            OpenGlNativeMethods.glPolygonMode(OpenGlNativeMethods.GL_FRONT_AND_BACK, OpenGlNativeMethods.GL_FILL);
            OpenGlNativeMethods.glEnable(OpenGlNativeMethods.GL_TEXTURE_2D);
            // White leaves texture colors unchanged under OpenGL's default modulate texture
            // environment.
            OpenGlNativeMethods.glColor3ub(255, 255, 255);
            int index = 0;
            // Each thumbnail is a square two-thirds of the widget width, centered horizontally,
            // with a gap of a quarter of its side between items. For example, width 300 gives
            // 200-unit squares at x 50 with a 50-unit gap.
            this._ItemExtent.Width = this._extent.Width / 1.5f;
            this._ItemExtent.Height = this._ItemExtent.Width;
            float gap = this._ItemExtent.Height / 4f;
            this._ItemExtent.X = (this._extent.Width - this._ItemExtent.Width) / 2f;
            // Local Y grows upward, so the first item's bottom lies one item plus one gap below
            // the widget top.
            this._ItemExtent.Y = this._extent.Height - this._ItemExtent.Height - gap;
            // Maps bar travel to content travel as position times total content height over widget
            // height. With 4 items of 250 (200 plus a 50 gap) in a 400-high widget, a bar position
            // of 100 shifts the items up by 100 × 1000 / 400 = 250, which is one item.
            float offset = this._scrollingPosition * this._PolygonWithTextures.Count * (this._ItemExtent.Height + gap) / this._extent.Height;
            foreach (PolygonWithTexture polygon in this._PolygonWithTextures)
            {
                // Item i drops by i × (side + gap) and rises by the offset. Vertices go top-left,
                // bottom-left, bottom-right, top-right.
                polygon.Vertices[0] = new Vector(this._ItemExtent.X, this._ItemExtent.Y + this._ItemExtent.Height - index * (this._ItemExtent.Height + gap) + offset, (float)this.Layer);
                polygon.Vertices[1] = new Vector(this._ItemExtent.X, this._ItemExtent.Y - index * (this._ItemExtent.Height + gap) + offset, (float)this.Layer);
                polygon.Vertices[2] = new Vector(this._ItemExtent.X + this._ItemExtent.Width, this._ItemExtent.Y - index * (this._ItemExtent.Height + gap) + offset, (float)this.Layer);
                polygon.Vertices[3] = new Vector(this._ItemExtent.X + this._ItemExtent.Width, this._ItemExtent.Y + this._ItemExtent.Height - index * (this._ItemExtent.Height + gap) + offset, (float)this.Layer);
                OpenGlNativeMethods.glBindTexture(OpenGlNativeMethods.GL_TEXTURE_2D, this._Textures[index].ID);
                polygon.RenderTexture(viewer, this._Textures[index].ID);
                index++;
            }
            OpenGlNativeMethods.glDisable(OpenGlNativeMethods.GL_TEXTURE_2D);
            if (base.Picked)
            {
                // The stacked height of all items, gaps included.
                float contentHeight = index * (this._ItemExtent.Height + gap);
                this._LinkExtent.Width = this._ItemExtent.X / 2f;
                // Bar length is widget height scaled by visible over total content height. With no
                // items contentHeight is zero, so the division yields infinity and the following
                // clamp sets the bar to the full height.
                this._LinkExtent.Height = this._extent.Height * this._extent.Height / contentHeight;
                // For example, widget 400 and content 1000 give a 160-unit bar. Content 250 gives
                // 640, which exceeds it, so the bar becomes 400.
                if (this._LinkExtent.Height > contentHeight)
                {
                    this._LinkExtent.Height = this._extent.Height;
                }
                // The bar sits against the right edge, half as wide as the thumbnails' left
                // margin, and moves down from the top by the scroll position.
                this._LinkExtent.X = this._extent.Width - this._LinkExtent.Width;
                this._LinkExtent.Y = this._extent.Height - this._LinkExtent.Height - this._scrollingPosition;
                Quad quad = new Quad();
                quad.Vertices[0] = new Vector(this._LinkExtent.X, this._LinkExtent.Y, (float)this.Layer);
                quad.Vertices[1] = new Vector(this._LinkExtent.X + this._LinkExtent.Width, this._LinkExtent.Y, (float)this.Layer);
                quad.Vertices[2] = new Vector(this._LinkExtent.X + this._LinkExtent.Width, this._LinkExtent.Y + this._LinkExtent.Height, (float)this.Layer);
                quad.Vertices[3] = new Vector(this._LinkExtent.X, this._LinkExtent.Y + this._LinkExtent.Height, (float)this.Layer);
                quad.Color = Color.Gray;
                OpenGlNativeMethods.glColor3ub(Color.Gray.R, Color.Gray.G, Color.Gray.B);
                quad.Draw(viewer);
            }
        }

		/// <summary>
		/// Each Add method returns the texture ID, which is also the key RemoveAt takes.
		/// </summary>
		public uint AddImage(Bitmap bitmap)
		{
			Texture texture = new Texture();
			texture.LoadTextureFrom(bitmap);
			this._Textures.Add(texture);
			QuadWithTexture quadWithTexture = new QuadWithTexture();
			this._PolygonWithTextures.Add(quadWithTexture);
			quadWithTexture.SetTextureID(texture.ID);
			return texture.ID;
		}

		/// <summary>
		/// Takes a texture that is already loaded and pairs a new quad with it, without loading
		/// anything.
		/// </summary>
		public uint AddTexture(Texture texture)
		{
			this._Textures.Add(texture);
			QuadWithTexture quadWithTexture = new QuadWithTexture();
			this._PolygonWithTextures.Add(quadWithTexture);
			quadWithTexture.SetTextureID(texture.ID);
			return texture.ID;
		}

		/// <summary>
		/// The argument is a texture ID, not a position. Every texture and every quad with that ID
		/// is removed. The loops run backwards so that RemoveAt does not skip the element that
		/// shifts down.
		/// </summary>
		public void RemoveAt(uint index)
		{
			for (int i = this._Textures.Count - 1; i >= 0; i--)
			{
				if (this._Textures[i].ID == index)
				{
					this._Textures.RemoveAt(i);
				}
			}
			for (int i = this._PolygonWithTextures.Count - 1; i >= 0; i--)
			{
				if (this._PolygonWithTextures[i].GetTextureID() == index)
				{
					this._PolygonWithTextures.RemoveAt(i);
				}
			}
		}

		public uint AddImageFrom(string filename)
		{
			Texture texture = new Texture();
			texture.LoadTextureFrom(filename);
			this._Textures.Add(texture);
			QuadWithTexture quadWithTexture = new QuadWithTexture();
			this._PolygonWithTextures.Add(quadWithTexture);
			quadWithTexture.SetTextureID(texture.ID);
			return texture.ID;
		}

		public override void OnMouseMove(Point start, MouseEventArgs e, ViewerControl viewer)
		{
			// Nothing happens unless the widget is picked. With no pending action, every viewer
			// selection is cleared; otherwise the viewer's own action is set to None.
			if (!base.Picked)
			{
				return;
			}
			if (this._action == Widget2D.actionType.None)
			{
				viewer.unselectAll();
			}
			else
			{
				viewer.Manipulate(ViewerControl.actionType.None);
			}
			if (e.Button == MouseButtons.Left)
			{
				// The candidates start as the current values, so a case that does not touch a
				// value leaves it unchanged. Most out-of-range steps fall back to the old value
				// instead of stopping at the limit.
				float x = this._extent.X;
				// bottom is the bottom edge in GL coordinates (origin bottom-left), while _extent.Y
				// is measured from the top; mouse Y grows downward, which is why vertical deltas
				// are negated.
				float bottom = viewer.Height - this._extent.Height - this._extent.Y;
				float width = this._extent.Width;
				float height = this._extent.Height;
                float scrolling = this._scrollingPosition;

				switch (this._action)
				{
				case Widget2D.actionType.Move:
					// x follows the pointer delta, and bottom follows the negated Y delta. For
					// example, a delta of (+20, +10) from x 100 and bottom 50 gives x 120 and
					// bottom 40. Left and bottom clamp at zero, while going past the right or top
					// viewer edge keeps the old position.
					x = (float)(this._extent.X + (e.X - start.X));
					bottom = viewer.Height - this._extent.Height - this._extent.Y + (-(float)e.Y + (float)start.Y);
					if (x < 0f)
					{
						x = 0f;
					}
					if (bottom < 0f)
					{
						bottom = 0f;
					}
					if (x + this._extent.Width > viewer.Width)
					{
						x = this._extent.X;
					}
					if (bottom + this._extent.Height > viewer.Height)
					{
						bottom = viewer.Height - this._extent.Height - this._extent.Y;
					}
					break;
				case Widget2D.actionType.VScroll:
					// Moving the pointer down raises the position by the same number of units. A
					// step that would push the bar past the widget's bottom is dropped, and
					// negative values clamp to 0.
					scrolling = this._scrollingPosition + e.Y - start.Y;
					if (scrolling + this._LinkExtent.Height > this._extent.Height)
					{
						scrolling = this._scrollingPosition;
					}
					if (scrolling < 0f)
					{
						scrolling = 0f;
					}
					break;
				case Widget2D.actionType.SideExtend:
					// Side 1 is the left edge and side 2 the right edge. Side 3 moves the top with
					// the bottom fixed, and side 4 moves the bottom with the top fixed.
					switch (this._side)
					{
					// x and width change by opposite amounts, so the right edge stays put. If x
					// would go below 0, the widget stretches to the viewer's left edge instead.
					case 1:
						x = (float)(this._extent.X + (e.X - start.X));
						width = (float)(this._extent.Width - (e.X - start.X));
						if (x < 0f)
						{
							x = 0f;
							width = this._extent.Width + this._extent.X;
						}
						// viewer.Width / 10 uses integer division, so 1005 gives 100. Any width
						// below it is rejected and the old edge is kept.
						if (width < viewer.Width / 10)
						{
							x = this._extent.X;
							width = this._extent.Width;
						}
						break;
					case 2:
						width = (float)(this._extent.Width + (e.X - start.X));
						if (width < viewer.Width / 10)
						{
							width = this._extent.Width;
						}
						if (this._extent.X + width > viewer.Width)
						{
							width = this._extent.Width;
						}
						break;
					case 3:
						height = (float)(this._extent.Height - (e.Y - start.Y));
						if (height < viewer.Height / 10)
						{
							height = this._extent.Height;
						}
						// Rejects a height that would push the top above the viewer, meaning
						// bottom plus the new height must not exceed the viewer height.
						if (viewer.Height - this._extent.Height - this._extent.Y + height > viewer.Height)
						{
							height = this._extent.Height;
						}
						break;
					case 4:
						bottom = viewer.Height - this._extent.Height - this._extent.Y - (e.Y - start.Y);
						height = (float)(this._extent.Height + (e.Y - start.Y));
						if (bottom < 0f)
						{
							bottom = 0f;
							height = this._extent.Height;
						}
						if (height < viewer.Height / 10)
						{
							bottom = viewer.Height - this._extent.Height - this._extent.Y;
							height = this._extent.Height;
						}
						break;
					}
					break;
				case Widget2D.actionType.CornerExtend:
					// Corner 1 combines the left and bottom edge rules, 2 the left and top, 3 the
					// right and top, and 4 the right and bottom. Each axis is checked on its own,
					// so one can be rejected while the other still moves.
					switch (this._side)
					{
					case 1:
						x = (float)(this._extent.X + (e.X - start.X));
						width = (float)(this._extent.Width - (e.X - start.X));
						bottom = viewer.Height - this._extent.Height - this._extent.Y - (e.Y - start.Y);
						height = (float)(this._extent.Height + (e.Y - start.Y));
						if (x < 0f)
						{
							x = 0f;
							width = this._extent.Width + this._extent.X;
						}
						if (width < viewer.Width / 10)
						{
							x = this._extent.X;
							width = this._extent.Width;
						}
						if (bottom < 0f)
						{
							bottom = 0f;
							height = this._extent.Height;
						}
						if (height < viewer.Height / 10)
						{
							bottom = viewer.Height - this._extent.Height - this._extent.Y;
							height = this._extent.Height;
						}
						break;
					case 2:
						x = (float)(this._extent.X + (e.X - start.X));
						width = (float)(this._extent.Width - (e.X - start.X));
						height = (float)(this._extent.Height - (e.Y - start.Y));
						if (x < 0f)
						{
							x = 0f;
							width = this._extent.Width + this._extent.X;
						}
						if (width < viewer.Width / 10)
						{
							x = this._extent.X;
							width = this._extent.Width;
						}
						if (height < viewer.Height / 10)
						{
							height = this._extent.Height;
						}
						if (viewer.Height - this._extent.Height - this._extent.Y + height > viewer.Height)
						{
							height = this._extent.Height;
						}
						break;
					case 3:
						width = (float)(this._extent.Width + (e.X - start.X));
						height = (float)(this._extent.Height - (e.Y - start.Y));
						if (width < viewer.Width / 10)
						{
							width = this._extent.Width;
						}
						if (this._extent.X + width > viewer.Width)
						{
							width = this._extent.Width;
						}
						if (height < viewer.Height / 10)
						{
							height = this._extent.Height;
						}
						if (viewer.Height - this._extent.Height - this._extent.Y + height > viewer.Height)
						{
							height = this._extent.Height;
						}
						break;
					case 4:
						width = (float)(this._extent.Width + (e.X - start.X));
						bottom = viewer.Height - this._extent.Height - this._extent.Y + (-(float)e.Y + (float)start.Y);
						height = (float)(this._extent.Height - (-(float)e.Y + (float)start.Y));
						if (width < viewer.Width / 10)
						{
							width = this._extent.Width;
						}
						if (this._extent.X + width > viewer.Width)
						{
							width = this._extent.Width;
						}
						if (bottom < 0f)
						{
							bottom = 0f;
							height = this._extent.Height;
						}
						if (height < viewer.Height / 10)
						{
							bottom = viewer.Height - this._extent.Height - this._extent.Y;
							height = this._extent.Height;
						}
						break;
					}
					break;
				}
                // Any change in height resets scrolling, because both the bar length and the
                // offset mapping depend on the height.
                this._scrollingPosition = scrolling;
                if (this._extent.Height != height)
                {
                    this._scrollingPosition = 0f;
                }
                this._extent.X = x;
                // Converts the bottom edge back to the top-based _extent.Y. For example, viewer
                // 600, height 200 and bottom 40 give Y 360.
                this._extent.Y = viewer.Height - height - bottom;
                this._extent.Width = width;
                this._extent.Height = height;
                // Stores the extent as fractions of the viewer, with Y measured from the bottom
                // edge. For example, x 150 in a 600-wide viewer gives 0.25.
                this._sizeRatio.X = this._extent.X / viewer.Width;
                this._sizeRatio.Y = (float)(viewer.Height - this._extent.Height - this._extent.Y) / viewer.Height;
                this._sizeRatio.Width = this._extent.Width / viewer.Width;
                this._sizeRatio.Height = this._extent.Height / viewer.Height;
                return;
			}
			// Each region check runs in turn and a later match overrides an earlier one. Priority
			// therefore rises from the interior move, through the edges and corners, to the scroll
			// bar. Y is compared in bottom-up coordinates as viewer height minus e.Y.
			viewer.Cursor = Cursors.Arrow;
			this._action = Widget2D.actionType.None;
			// The interior is the widget minus the bar width, with a _marksize band at top and
			// bottom. Its left bound reaches into the left band, but the side-1 check that follows
			// takes over there.
			if (e.X > this._extent.X - this._marksize)
			{
				if (e.X < this._extent.X + this._extent.Width - this._LinkExtent.Width)
				{
					if ((viewer.Height - e.Y) > viewer.Height - this._extent.Height - this._extent.Y + this._marksize)
					{
						if ((viewer.Height - e.Y) < viewer.Height - this._extent.Height - this._extent.Y + this._extent.Height - this._marksize)
						{
							this._action = Widget2D.actionType.Move;
							viewer.Cursor = Cursors.Hand;
						}
					}
				}
			}
			if (e.X > this._extent.X - this._marksize)
			{
				if (e.X < this._extent.X + this._marksize)
				{
					if ((viewer.Height - e.Y) > viewer.Height - this._extent.Height - this._extent.Y + this._marksize)
					{
						if ((viewer.Height - e.Y) < viewer.Height - this._extent.Height - this._extent.Y + this._extent.Height - this._marksize)
						{
							this._action = Widget2D.actionType.SideExtend;
							viewer.Cursor = Cursors.VSplit;
							this._side = 1;
						}
					}
				}
			}
			// The right-edge band lies just outside the widget, from its right edge to _marksize
			// beyond it, and spans the full height plus both bands.
			if (e.X > this._extent.X + this._extent.Width)
			{
				if (e.X < this._extent.X + this._extent.Width + this._marksize)
				{
					if ((viewer.Height - e.Y) > viewer.Height - this._extent.Height - this._extent.Y - this._marksize)
					{
						if ((viewer.Height - e.Y) < viewer.Height - this._extent.Height - this._extent.Y + this._extent.Height + this._marksize)
						{
							this._action = Widget2D.actionType.SideExtend;
							viewer.Cursor = Cursors.VSplit;
							this._side = 2;
						}
					}
				}
			}
			if (e.X > this._extent.X + this._marksize)
			{
				if (e.X < this._extent.X + this._extent.Width - this._marksize)
				{
					if ((viewer.Height - e.Y) > viewer.Height - this._extent.Height - this._extent.Y + this._extent.Height - this._marksize)
					{
						if ((viewer.Height - e.Y) < viewer.Height - this._extent.Height - this._extent.Y + this._extent.Height + this._marksize)
						{
							this._action = Widget2D.actionType.SideExtend;
							viewer.Cursor = Cursors.HSplit;
							this._side = 3;
						}
					}
				}
			}
			if (e.X > this._extent.X + this._marksize)
			{
				if (e.X < this._extent.X + this._extent.Width - this._marksize)
				{
					if ((viewer.Height - e.Y) > viewer.Height - this._extent.Height - this._extent.Y - this._marksize)
					{
						if ((viewer.Height - e.Y) < viewer.Height - this._extent.Height - this._extent.Y + this._marksize)
						{
							this._action = Widget2D.actionType.SideExtend;
							viewer.Cursor = Cursors.HSplit;
							this._side = 4;
						}
					}
				}
			}
			if (e.X > this._extent.X - this._marksize)
			{
				if (e.X < this._extent.X + this._marksize)
				{
					if ((viewer.Height - e.Y) < viewer.Height - this._extent.Height - this._extent.Y + this._marksize)
					{
						if ((viewer.Height - e.Y) > viewer.Height - this._extent.Height - this._extent.Y - this._marksize)
						{
							this._action = Widget2D.actionType.CornerExtend;
							viewer.Cursor = Cursors.SizeNESW;
							this._side = 1;
						}
					}
				}
			}
			if (e.X > this._extent.X - this._marksize)
			{
				if (e.X < this._extent.X + this._marksize)
				{
					if ((viewer.Height - e.Y) > viewer.Height - this._extent.Height - this._extent.Y + this._extent.Height - this._marksize)
					{
						if ((viewer.Height - e.Y) < viewer.Height - this._extent.Height - this._extent.Y + this._extent.Height + this._marksize)
						{
							this._action = Widget2D.actionType.CornerExtend;
							viewer.Cursor = Cursors.SizeNWSE;
							this._side = 2;
						}
					}
				}
			}
			if (e.X > this._extent.X + this._extent.Width - this._marksize)
			{
				if (e.X < this._extent.X + this._extent.Width + this._marksize)
				{
					if ((viewer.Height - e.Y) > viewer.Height - this._extent.Height - this._extent.Y + this._extent.Height - this._marksize)
					{
						if ((viewer.Height - e.Y) < viewer.Height - this._extent.Height - this._extent.Y + this._extent.Height + this._marksize)
						{
							this._action = Widget2D.actionType.CornerExtend;
							viewer.Cursor = Cursors.SizeNESW;
							this._side = 3;
						}
					}
				}
			}
			if (e.X > this._extent.X + this._extent.Width - this._marksize)
			{
				if (e.X < this._extent.X + this._extent.Width + this._marksize)
				{
					if ((viewer.Height - e.Y) > viewer.Height - this._extent.Height - this._extent.Y - this._marksize)
					{
						if ((viewer.Height - e.Y) < viewer.Height - this._extent.Height - this._extent.Y + this._marksize)
						{
							this._action = Widget2D.actionType.CornerExtend;
							viewer.Cursor = Cursors.SizeNWSE;
							this._side = 4;
						}
					}
				}
			}
			// Covers the right strip of bar width between the bar's top and bottom as Draw placed
			// them. Before any picked Draw the bar width is zero, so this region is empty.
			if (e.X > this._extent.X + this._extent.Width - this._LinkExtent.Width)
			{
				if (e.X < this._extent.X + this._extent.Width)
				{
					if ((viewer.Height - e.Y) > viewer.Height - this._extent.Height - this._extent.Y + this._extent.Height - this._LinkExtent.Height - this._scrollingPosition)
					{
						if ((viewer.Height - e.Y) < viewer.Height - this._extent.Height - this._extent.Y + this._extent.Height - this._scrollingPosition)
						{
							this._action = Widget2D.actionType.VScroll;
							viewer.Cursor = Cursors.SizeNS;
							this._side = 5;
						}
					}
				}
			}
			// A match sets Picked. The action chosen here is the one the next move with the left
			// button held applies.
			if (this._action != Widget2D.actionType.None)
			{
				this.Picked = true;
			}
		}

		public override void OnMouseUp(MouseEventArgs e, ViewerControl viewer)
		{
			base.OnMouseUp(e, viewer);
		}

		/// <summary>
		/// Quads and extents are not written; Draw recomputes the extents, and Restore creates one
		/// quad per texture.
		/// </summary>
		public override void Save(BinaryWriter bw)
        {
            base.Save(bw);
            bw.Write(this._scrollingPosition);
            bw.Write(this._Textures.Count);
            foreach (Texture texture in this._Textures)
            {
                texture.Save(bw);
            }
        }

		public override void Restore(BinaryReader br)
		{
			// Appends to the existing lists and pairs a fresh quad with each restored texture, in
			// the same way as the Add methods.
			base.Restore(br);
			this._scrollingPosition = br.ReadSingle();
			int count = br.ReadInt32();
			for (int i = 0; i < count; i++)
			{
				Texture texture = new Texture();
				texture.Restore(br);
				this._Textures.Add(texture);
				QuadWithTexture quadWithTexture = new QuadWithTexture();
				this._PolygonWithTextures.Add(quadWithTexture);
				quadWithTexture.SetTextureID(texture.ID);
			}
		}

		[Browsable(false)]
		public List<Texture> Textures
		{
			get
			{
				return this._Textures;
			}
		}
	}
}
