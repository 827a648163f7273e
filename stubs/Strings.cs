// Stand-in for the product's hidden-string store (TeldeVo.Utilities.Strings). The product keeps its
// texts behind numbers in a store that is not decoded here; this stand-in returns the number itself
// as decimal text and writes no message in its place.

namespace TeldeVo.Utilities
{
	///	<summary>
	///	Stand-in for the hidden-string store: every id comes back as its decimal text
	///	</summary>
	internal static class Strings
	{
		///	<summary>
		///	The text of a hidden string: here the id as decimal text
		///	</summary>
		///	<param name="id">Number of the string</param>
		public static string Locate( int id )
		{
			return id.ToString();
		}
	}
}
