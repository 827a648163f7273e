using System;

namespace TeldeVo
{
	///	<summary>
	///	Arguments of the AttributeChanged event of a VTPObject. The event says only that an attribute changed;
	///	handlers read the new values from the sender.
	///	</summary>
	public class AttributeEventArgs : EventArgs
	{
	}
}
