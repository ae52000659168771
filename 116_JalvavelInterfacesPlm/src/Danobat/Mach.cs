using System;

namespace Jalvavel.Interfaces.Plm.Danobat
{
	/// <summary>
	/// Mach
	/// </summary>
	[Serializable]
	public enum Mach
	{
		/// <summary>
		/// Values are positional from UT4 = 0; keep the order if settings store the number.
		/// </summary>
		UT4, T3CH_1, T3CH_2
	}
}
