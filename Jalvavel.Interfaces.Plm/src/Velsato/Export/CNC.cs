using System;

namespace Jalvavel.Interfaces.Plm.Velsato.Export
{
	/// <summary>
	/// mach.
	/// </summary>
	[Serializable]
	public enum CNC
	{
		/// <summary>
		/// Serializable; Siemens840Di = 0, Fagor = 1, OceanClipper = 2.
		/// </summary>
		Siemens840Di,
		Fagor,
		OceanClipper,
		// Named by the tooling row (Usi) for no machine (another version); own value (chosen).
		None = 3, // chosen
	}
}
