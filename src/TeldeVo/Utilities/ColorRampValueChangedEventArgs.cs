using System;

namespace TeldeVo.Utilities
{
	///	<summary>
	///	Event data of AttributeValueChangedEventHandler: raised when a value of a colour ramp changes.
	///	</summary>
	public class ColorRampValueChangedEventArgs : EventArgs
	{
		///	<summary>
		///	Create a new instance
		///	</summary>
		public ColorRampValueChangedEventArgs() { }
	}
}
