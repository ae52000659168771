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
		UT4, T3CH_1, T3CH_2,

		// Other-version machine names that the export's tooling rows (Sous2), manual setup screen (ThreeAxis) and options
		// screen (N, the machine with no cutting page) compare the options' machine with; own values after the stored ones.
		Sous2, ThreeAxis, N
	}
}
