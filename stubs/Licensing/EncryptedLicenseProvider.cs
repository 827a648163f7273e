// Stand-in for the licensing library's EncryptedLicenseProvider (Infralution.Licensing), which
// cannot be had here. It always refuses: GetLicense returns null, so LicenseManager.Validate
// throws a LicenseException for every type that names this provider. No key is accepted.
using System;
using System.ComponentModel;

namespace Infralution.Licensing
{
	/// <summary>
	/// Licence provider stand-in that grants no licence.
	/// </summary>
	public class EncryptedLicenseProvider : LicenseProvider
	{
		/// <summary>
		/// Always refuses the request.
		/// </summary>
		/// <returns>null, always</returns>
		public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
		{
			return null;
		}
	}
}
