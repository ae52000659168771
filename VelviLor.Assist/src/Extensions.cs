/*
 * Collects the lock code of each revocation request entry into a new list.
 */
using System.Collections.Generic;
using System.Linq;

namespace VelviLor.Assist
{
	static class Extensions
	{
		/// <summary>
		/// Entry order and duplicates are kept.
		/// </summary>
		static internal List<string> LockCodeList(this RevocationRequestFile revocationRequestFile)
			=> revocationRequestFile.Entries.Select(cl => cl.LockCode).ToList();
	}
}
