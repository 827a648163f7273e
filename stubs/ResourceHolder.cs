// Stand-in for the product's hidden-string store (Core.ResourceHolder). The product keeps its texts
// behind numbers in a store that is not decoded here; this stand-in returns the number itself as
// decimal text and writes no message in its place.

namespace Core
{
	///	<summary>
	///	Stand-in for the hidden-string store: every id comes back as its decimal text
	///	</summary>
	internal static class ResourceHolder
	{
		///	<summary>
		///	The text of a hidden string: here the id as decimal text
		///	</summary>
		///	<param name="id">Number of the string</param>
		public static string jp( int id )
		{
			return id.ToString();
		}

		///	<summary>
		///	The text of a hidden string: here the id as decimal text
		///	</summary>
		///	<param name="id">Number of the string</param>
		public static string GetString( int id )
		{
			return id.ToString();
		}

		///	<summary>
		///	The text of a hidden string: here the id as decimal text
		///	</summary>
		///	<param name="id">Number of the string</param>
		public static string GetFunctionLetter( int id )
		{
			return id.ToString();
		}
	}
}
