using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using TeldeVo.Geometry;
using TeldeVo.Widgets;

namespace TeldeVo.Entities
{
	/// <summary>
	/// A text with its font and colour. In the scene it is drawn at its one vertex; in a legend it
	/// is one line of the legend.
	/// </summary>
	[Serializable]
	public class TextEntity : Entity, IRenderInWidget2D
	{
		private Font _font;
		private string _text;

		/// <summary>Constructor: an empty text in 12 point serif, black.</summary>
		public TextEntity()
			: this(new Font(FontFamily.GenericSerif, 12f, FontStyle.Regular), Color.Black, string.Empty)
		{
		}

		/// <summary>Constructor</summary>
		/// <param name="font">The font</param>
		/// <param name="color">The colour</param>
		/// <param name="text">The text</param>
		public TextEntity(Font font, Color color, string text)
		{
			_vertices = new Vector[1];
			_font = font;
			_text = text;
			_att.Color = color;
		}

		/// <summary>The font for a reference area, e.g. a widget or the viewport. It keeps its own size: Legend shrinks text that does not fit its width.</summary>
		/// <param name="reference">The size of the area the text is shown in</param>
		public Font GetFont(SizeF reference)
		{
			return _font;
		}

		/// <summary>Draws the text at its vertex in the current colour.</summary>
		internal override void RenderWire(ViewerControl viewer)
		{
			viewer.DrawText(_vertices[0], _text, _font, true);
		}

		/// <summary>Draws the text as the next line of a legend, which takes this entity's font and colour.</summary>
		/// <param name="viewer">The viewer whose context is current</param>
		/// <param name="widget2D">The legend</param>
		/// <param name="indent">The indent of the line in indent units</param>
		public void Render(ViewerControl viewer, Widget2D widget2D, int indent)
		{
			Legend legend = widget2D as Legend;
			if (legend != null)
			{
				legend.SetFont(this);
				legend.RenderText(viewer, _text, indent);
			}
		}

		/// <summary>See Entity.Copy</summary>
		public override void Copy(VTPObject source)
		{
			base.Copy(source);
			TextEntity text = (TextEntity)source;
			_font = text.Font;
			_text = text.Text;
		}

		/// <summary>See Entity.Clone</summary>
		public override VTPObject Clone()
		{
			TextEntity text = new TextEntity();
			text.Copy(this);
			return text;
		}

		/// <summary>Writes the font (family, size in points, style) and the text after the entity data.</summary>
		public override void Save(BinaryWriter bw)
		{
			base.Save(bw);
			bw.Write(_font.FontFamily.Name);
			bw.Write(_font.SizeInPoints);
			bw.Write((int)_font.Style);
			bw.Write(_text);
		}

		/// <summary>Reads what Save wrote.</summary>
		public override void Restore(BinaryReader br)
		{
			base.Restore(br);
			string family = br.ReadString();
			float size = br.ReadSingle();
			FontStyle style = (FontStyle)br.ReadInt32();
			_font = new Font(family, size, style);
			_text = br.ReadString();
		}

		/// <summary>The font of the text.</summary>
		[Description("The font of the text")]
		public Font Font
		{
			get { return _font; }
			set { _font = value; }
		}

		/// <summary>The text.</summary>
		[Description("The text")]
		public string Text
		{
			get { return _text; }
		}
	}
}
