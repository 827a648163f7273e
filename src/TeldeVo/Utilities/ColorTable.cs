using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using TeldeVo.Entities;
using TeldeVo.Widgets;

namespace TeldeVo.Utilities
{
	///	<summary>
	///	A table of colours, each with a label. In a Legend every entry is drawn as a colour swatch
	///	followed by its label.
	///	</summary>
	[Serializable]
	public class ColorTable : VTPObject, IRenderInWidget2D
	{
		private Color[] _colors;
		private string[] _labels;

		///	<summary>
		///	Create an empty table
		///	</summary>
		public ColorTable()
		{
			_colors = new Color[0];
			_labels = new string[0];
		}

		///	<summary>
		///	Create a table
		///	</summary>
		///	<param name="colors">The colours</param>
		///	<param name="labels">The label of each colour, as many as colours</param>
		public ColorTable( Color[] colors, string[] labels )
		{
			_colors = (Color[])colors.Clone();
			_labels = (string[])labels.Clone();
		}

		///	<summary>
		///	Draw one swatch and label per entry; only a Legend can hold them
		///	</summary>
		///	<param name="viewer">The viewer whose context is current</param>
		///	<param name="widget2D">The Legend holding the entries</param>
		///	<param name="indent">Left margin in indent units; negative means one unit</param>
		public void Render( ViewerControl viewer, Widget2D widget2D, int indent )
		{
			Legend legend = widget2D as Legend;
			if ( legend == null )
			{
				return;
			}
			if ( indent < 0 )
			{
				indent = 1;
			}
			for ( int i = 0; i < _colors.Length; i++ )
			{
				legend.RenderColor( viewer, _colors[i], _labels[i], indent );
			}
		}

		///	<summary>
		///	Empty current instance
		///	</summary>
		public override void Clear()
		{
			base.Clear();
			_colors = new Color[0];
			_labels = new string[0];
		}

		///	<summary>
		///	Copy the entries of the source table to current instance
		///	</summary>
		///	<param name="source">A ColorTable</param>
		public override void Copy( VTPObject source )
		{
			base.Copy( source );
			ColorTable table = (ColorTable)source;
			_colors = (Color[])table._colors.Clone();
			_labels = (string[])table._labels.Clone();
		}

		///	<summary>
		///	Clone current instance
		///	</summary>
		public override VTPObject Clone()
		{
			ColorTable table = new ColorTable();
			table.Copy( this );
			return table;
		}

		///	<summary>
		///	Save current instance into a binary stream
		///	</summary>
		///	<param name="bw">Target binary stream</param>
		public override void Save( BinaryWriter bw )
		{
			base.Save( bw );
			bw.Write( _colors.Length );
			for ( int i = 0; i < _colors.Length; i++ )
			{
				bw.Write( _colors[i].ToArgb() );
				bw.Write( _labels[i] );
			}
		}

		///	<summary>
		///	Restore current instance from a binary stream
		///	</summary>
		///	<param name="br">Source binary stream</param>
		public override void Restore( BinaryReader br )
		{
			base.Restore( br );
			int count = br.ReadInt32();
			_colors = new Color[count];
			_labels = new string[count];
			for ( int i = 0; i < count; i++ )
			{
				_colors[i] = Color.FromArgb( br.ReadInt32() );
				_labels[i] = br.ReadString();
			}
		}
	}
}
