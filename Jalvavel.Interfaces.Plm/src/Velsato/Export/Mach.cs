using System;

namespace Jalvavel.Interfaces.Plm.Velsato.Export
{
	/// <summary>
	/// Machine type.
	/// </summary>
	[Serializable]
	public enum Mach
	{
		/// <summary>
		/// Serializable; AFPS = 0 and TDK = 1.
		/// </summary>
		AFPS,
		TDK
	}
}
