// Stand-in for the licence service that the framework's feature manager asks.
// It always refuses: no licence is ever offered.
using System.Collections.Generic;

namespace Stubs.Licensing
{
	/// <summary>
	/// The licence service stand-in.
	/// </summary>
	public static class LicenseService
	{
		/// <summary>
		/// The licences on offer for this machine: none.
		/// </summary>
		public static IEnumerable<string> GetOfferedLicenses()
		{
			return new string[0];
		}
	}
}
