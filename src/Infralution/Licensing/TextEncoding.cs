/*
 * Names the two text encodings: hexadecimal and Base32.
 */
namespace Infralution.Licensing
{
	internal enum TextEncoding
	{
		Hex,
		Base32
	}
}
