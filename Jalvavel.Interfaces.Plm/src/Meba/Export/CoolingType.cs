using System;

namespace Jalvavel.Interfaces.Plm.Meba.Export
{
	/// <summary>
	/// Cooling type.
	/// </summary>
	[Serializable]
	public enum CoolingType
	{
		/// <summary>
		/// Off.
		/// </summary>
		Off,
		/// <summary>
		/// Cooling.
		/// </summary>
		Cooling,
		/// <summary>
		/// Sprayer.
		/// </summary>
		Sprayer,
	}
}
