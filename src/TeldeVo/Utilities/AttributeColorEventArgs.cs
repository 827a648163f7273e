using System;

namespace TeldeVo.Utilities
{
	///	<summary>
	///	Event data of AttributeColorEventHandler: raised when the colour of an attribute changes.
	///	</summary>
	public class AttributeColorEventArgs : EventArgs
	{
		///	<summary>
		///	Create a new instance
		///	</summary>
		public AttributeColorEventArgs() { }
	}
}
