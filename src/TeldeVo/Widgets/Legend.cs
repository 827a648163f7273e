/*
 * Lays out a vertical list of entries inside a 2D widget by moving a running mark that the base
 * widget keeps through GetMark and IncreaseMark. Each entry and its indent sit at the same index
 * of two parallel lists, and -1 is stored when no indent is given. Draw hands each entry its
 * indent and adds the spacing after it. RenderText, RenderColor and RenderLine are public drawing
 * helpers that each advance the mark by the height they use. Save and Restore write the entries by
 * type name, followed by the indents and the spacing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using TeldeVo.Utilities;
using TeldeVo.Entities;
using System.Reflection;
using System.IO;
using TeldeVo.Geometry;
using Core;

namespace TeldeVo.Widgets
{
	[Serializable]
	public class Legend : Widget2D
	{
		/// <summary>
		/// Every Add and Remove changes both lists together, so index i of _kids pairs with index i
		/// of _indents. Draw and Save rely on this pairing.
		/// </summary>
		private List<VTPObject> _kids;

		private List<int> _indents;

		/// <summary>
		/// This style is cloned by RenderText and measured by RenderLine. SetFont either replaces
		/// it or changes its font and color in place.
		/// </summary>
		private TextEntity _current;

		private int _spacing;

		public Legend()
		{
			this._current = new TextEntity();
			this._indents = new List<int>();
			this._kids = new List<VTPObject>();
			this._spacing = 6;
		}

		public void SetFont(TextEntity text)
		{
			this._current = text;
		}

		public void SetFont(Font font, Color color)
		{
			this._current.Font = font;
			this._current.Color = color;
		}

		/// <summary>
		/// Objects that do not implement IRenderInWidget2D are dropped silently, because Draw casts
		/// every entry to that interface.
		/// </summary>
		public void Add(VTPObject obj, int indent)
		{
			if (obj is IRenderInWidget2D)
			{
				this._kids.Add(obj);
				this._indents.Add(indent);
			}
		}

		public void Add(VTPObject obj)
		{
			if (obj is IRenderInWidget2D)
			{
				this._kids.Add(obj);
				this._indents.Add(-1);
			}
		}

		public void Add(string text, Font font, Color color, int indent)
		{
            TextEntity textEntity = new TextEntity(font, color, text);
            this._kids.Add(textEntity);
            this._indents.Add(indent);
		}

		public void Add(ColorRamp colorRamp, int indent)
		{
			this._kids.Add(colorRamp);
			this._indents.Add(indent);
		}

		public void Add(ColorTable colorTable, int indent)
		{
			this._kids.Add(colorTable);
			this._indents.Add(indent);
		}

		public void Add(string text, Font font, Color color)
		{
            TextEntity textEntity = new TextEntity(font, color, text);
            this._kids.Add(textEntity);
            this._indents.Add(-1);
		}

		public void Add(string text)
		{
			TextEntity textEntity = new TextEntity(new Font(FontFamily.GenericSerif, 64f, FontStyle.Regular), Color.Black, text);
			this._kids.Add(textEntity);
			this._indents.Add(-1);
		}

		public void Add(ColorRamp colorRamp)
		{
			this._kids.Add(colorRamp);
			this._indents.Add(-1);
		}

		public void Add(ColorTable colorTable)
		{
			this._kids.Add(colorTable);
			this._indents.Add(-1);
		}

		public void Add(LineAttribute line)
		{
			this._kids.Add(line);
			this._indents.Add(-1);
		}

		/// <summary>
		/// The index is found before the removal so that the matching indent goes as well. With
		/// duplicate entries, Remove and IndexOf both act on the first occurrence.
		/// </summary>
		public void Remove(VTPObject item)
		{
			if (this._kids.Contains(item))
			{
                int index = this._kids.IndexOf(item);
				this._kids.Remove(item);
                this._indents.RemoveAt(index);
			}
		}

		public int[] GetIndents()
		{
			return this._indents.ToArray();
		}

		public void RenderColor(ViewerControl viewer, Color color, string text, int indent)
		{
			// Draws the text three indent steps in, then fills a swatch from indent to indent+2
			// steps between the marks taken before and after the text, with the top pulled back by
			// the leading. For example, indent 1 and a step of 10 put the text at x 40 and the
			// swatch at 10 to 30. Nothing is filled when the mark after the text is negative.
			int top = this.GetMark();
			FontMetrics fontMetrics = this.RenderText(viewer, text, indent + 3);
			top -= fontMetrics.Leading;
			int bottom = this.GetMark();
			if (bottom < 0)
			{
				return;
			}
			OpenGlNativeMethods.glColor3ub(color.R, color.G, color.B);
            OpenGlNativeMethods.glPolygonMode(OpenGlNativeMethods.GL_FRONT, OpenGlNativeMethods.GL_FILL);
            OpenGlNativeMethods.glDisable(OpenGlNativeMethods.GL_CULL_FACE);
            OpenGlNativeMethods.glPolygonMode(OpenGlNativeMethods.GL_FRONT_AND_BACK, OpenGlNativeMethods.GL_FILL);
            OpenGlNativeMethods.glDisable(OpenGlNativeMethods.GL_POLYGON_OFFSET_FILL);
            int endIndent = indent + 2;
			OpenGlNativeMethods.glBegin(OpenGlNativeMethods.GL_POLYGON);
			OpenGlNativeMethods.glVertex3f(this.GetIndent() * indent, top, (float)this.Layer);
			OpenGlNativeMethods.glVertex3f(this.GetIndent() * endIndent, top, (float)this.Layer);
			OpenGlNativeMethods.glVertex3f(this.GetIndent() * endIndent, bottom, (float)this.Layer);
			OpenGlNativeMethods.glVertex3f(this.GetIndent() * indent, bottom, (float)this.Layer);
			OpenGlNativeMethods.glEnd();
        }

		private void doLineSeparator(ViewerControl viewer, int style)
		{
			// The height is split in half around a line that spans the widget with a one-step
			// margin on each side. Integer division loses one unit on odd heights: 17 advances 8
			// and then 8.
			this.IncreaseMark(style / 2);
			Vector start = new Vector(this.GetIndent(), this.GetMark(), 0f);
			Vector end = new Vector((float)(this._extent.Width - this.GetIndent()), this.GetMark(), 0f);
			OpenGlNativeMethods.glBegin(OpenGlNativeMethods.GL_LINES);
			OpenGlNativeMethods.glVertex3f(start.X, start.Y, (float)this.Layer);
			OpenGlNativeMethods.glVertex3f(end.X, end.Y, (float)this.Layer);
			OpenGlNativeMethods.glEnd();
			this.IncreaseMark(style / 2);
		}

		public void RenderLine(ViewerControl viewer)
		{
			// The separator height equals the measured height of the current style's text at that
			// style's font for the widget size.
			SizeF size = new SizeF(1f, 5f);
			Font font = this._current.GetFont(this._extent.Size);
			FontMetrics fontMetrics = new FontMetrics(font);
			size = fontMetrics.SizeOf(this._current.Text);
			this.doLineSeparator(viewer, (int)size.Height);
		}

		public FontMetrics RenderText(ViewerControl viewer, string text, int indent)
		{
			TextEntity textEntity = (TextEntity)this._current.Clone();
			Font font = textEntity.GetFont(this.GetSize());
			int left = indent * this.GetIndent();
			FontMetrics fontMetrics = new FontMetrics(font);
			// Shrinks the font one point at a time until the text fits in the width right of the
			// left offset, stopping at 1 point. With width 200, left 40 and text 170 wide, it
			// steps down until the measured width is at most 160.
			while (true)
			{
				SizeF size = this.GetSize();
				if (size.Width - left - fontMetrics.SizeOf(text).Width < 0.0 && font.SizeInPoints > 1.0)
				{
					Font smaller = new Font(font.FontFamily, font.SizeInPoints - 1f, font.Style);
					// Only the fonts made here are released; the first one is the text style's own.
					if (font != textEntity.Font)
					{
						font.Dispose();
					}
					font = smaller;
					fontMetrics = new FontMetrics(font);
					continue;
				}
				break;
			}
			// Visibility is decided before the mark moves: the line is drawn only when the mark
			// minus the line spacing is not negative. The mark advances either way, so later
			// entries keep their places.
			bool visible = this.GetMark() - fontMetrics.LineSpacing >= 0;
			// Text is drawn at the mark after leading and ascent are added, and the descent is
			// added after drawing.
			this.IncreaseMark(fontMetrics.Leading + fontMetrics.Ascent);
			OpenGlNativeMethods.glColor3ub(textEntity.Color.R, textEntity.Color.G, textEntity.Color.B);
			if (visible)
			{
				viewer.DrawText(new Vector(left, this.GetMark(), (float)this.Layer), text, font, true);
			}
			if (font != textEntity.Font)
			{
				font.Dispose();
			}
			this.IncreaseMark(fontMetrics.Descent);
            return fontMetrics;
        }

		internal override void Draw(ViewerControl viewer)
		{
			base.Draw(viewer);
			if (!this.Visible)
			{
				return;
			}
			this.IncreaseMark(10);
			int index = 0;
			foreach (VTPObject kid in this._kids)
			{
				// Every entry must implement IRenderInWidget2D or this cast throws. The Add
				// overloads with typed parameters and SetItemAt do not check this.
				IRenderInWidget2D renderInWidget2D = (IRenderInWidget2D)kid;
				renderInWidget2D.Render(viewer, this, this._indents[index]);
				this.IncreaseMark(this._spacing);
				index++;
			}
		}

		/// <summary>
		/// Out-of-range indexes are ignored, and the indent at that index stays unchanged.
		/// </summary>
		public void SetItemAt(int index, VTPObject item)
		{
			if (index >= 0 && index < this._kids.Count)
			{
				this._kids[index] = item;
			}
		}

		public override void Clear()
		{
			base.Clear();
			this._kids.Clear();
			this._indents.Clear();
		}

		/// <summary>
		/// Appends clones of the source entries and its indents without clearing the current lists,
		/// so copying into a populated legend keeps its old entries ahead of the new ones.
		/// </summary>
		public override void Copy(VTPObject source)
		{
			base.Copy(source);
			Legend legend = (Legend)source;
			foreach (VTPObject kid in legend.Items)
			{
				this._kids.Add(kid.Clone());
			}
			int[] indents = legend.GetIndents();
			for (int i = 0; i < indents.Length; i++)
			{
				this._indents.Add(indents[i]);
			}
			this._spacing = legend.Spacing;
		}

		public override VTPObject Clone()
		{
			Legend legend = new Legend();
			legend.Copy(this);
			return legend;
		}

		/// <summary>
		/// Writes, in order, the base data, the entry count, each entry's full type name followed
		/// by its own saved data, the indent count and indents, and then the spacing. Restore reads
		/// the same order.
		/// </summary>
		public override void Save(BinaryWriter bw)
		{
			base.Save(bw);
			bw.Write(this._kids.Count);
			foreach (VTPObject kid in this._kids)
			{
                bw.Write(kid.GetType().FullName);
                kid.Save(bw);
			}
			bw.Write(this._indents.Count);
			foreach (int indent in this._indents)
			{
				bw.Write(indent);
			}
			bw.Write(this._spacing);
		}

		public override void Restore(BinaryReader br)
		{
			base.Restore(br);
			int count = br.ReadInt32();
			// Entry types are looked up only in the TeldeVo assembly; a name that does not
			// resolve gives a null type and CreateInstance throws.
			Assembly assembly = Assembly.Load("TeldeVo");
			// Restored entries and indents are appended to the lists already present.
			for (int i = 0; i < count; i++)
			{
				string typeName = br.ReadString();
				Type type = assembly.GetType(typeName);
				VTPObject kid = (VTPObject)Activator.CreateInstance(type);
				kid.Restore(br);
				this._kids.Add(kid);
			}
			count = br.ReadInt32();
			for (int i = 0; i < count; i++)
			{
				this._indents.Add(br.ReadInt32());
			}
			this._spacing = br.ReadInt32();
		}

		public int Spacing
		{
			get
			{
				return this._spacing;
			}
			set
			{
				this._spacing = value;
			}
		}

		[Description("The array of added items")]
		public VTPObject[] Items
		{
			get
			{
				return this._kids.ToArray();
			}
		}
	}
}
